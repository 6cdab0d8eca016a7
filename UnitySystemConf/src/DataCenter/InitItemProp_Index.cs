namespace DataCenter
{
    /// <summary>
    /// Item ids of the rewards that a stage grants as plain amounts.
    /// </summary>
    public enum InitItemProp_Index
    {
        Diamond = 50,
        Coin = 51,
        Expedition = 53,
        Medal = 55,
        PlayerExp = 57,
    }
}
