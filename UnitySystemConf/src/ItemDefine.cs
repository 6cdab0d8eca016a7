/// <summary>
/// Item IDs of the currencies (as in BagMgr.AddMoney).
/// </summary>
public enum ItemDefine
{
    ITEM_DIAMOND = 50,
}
