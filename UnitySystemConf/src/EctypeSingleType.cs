/// <summary>
/// The argument the hunter home is opened with: 1 from the menus, 2 back from its battle.
/// </summary>
public enum EctypeSingleType
{
    EctypeType_Hunter = 2,
}
