/// <summary>
/// One good won in a hero draw: the item ID and count, and whether it is a hero card (item ID above
/// 1000) and a hero not yet owned.
/// </summary>
public class GoodsInfo
{
    public int proId;
    public int propNum;
    public bool isHero;
    public bool isNewHero;
}
