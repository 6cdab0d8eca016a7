/// <summary>
/// Head types of the PlayerHead table, as the union screens name them: 2 is the frame.
/// </summary>
public enum PlayerHeadType
{
    EPhead_Head = 1,
    EPhead_ActiveFrame = 2,
}
