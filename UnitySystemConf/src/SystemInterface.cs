/// <summary>
/// The game-wide state holder's contract (SystemGlobal); it asks for nothing.
/// </summary>
interface SystemInterface
{
}
