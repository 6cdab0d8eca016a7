/// <summary>
/// One reward to show: an item ID and its count.
/// </summary>
public struct stReward
{
    public int nItemID;
    public int nNum;
}
