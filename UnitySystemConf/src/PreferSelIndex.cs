/// <summary>
/// Shop IDs the shop screen opens on (FRAME_SHOP's argument); 6 is the demon hunters' shop.
/// </summary>
public enum PreferSelIndex
{
    HUNTEREXAM = 6,
}
