/// <summary>
/// Active IDs of the ActiveDouble table: 1 dark hunting, 2 spring hunting, 3 hunter home, 4 PVP.
/// </summary>
public enum ActiveDouble_ActiveType
{
    ActiveDouble_ActiveType_FriendCopy = 5,
}
