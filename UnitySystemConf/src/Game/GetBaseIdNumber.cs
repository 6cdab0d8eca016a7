namespace Game
{
    /// <summary>
    /// Message-table ids of the share texts.
    /// </summary>
    public static class GetBaseIdNumber
    {
        public enum EShareType
        {
            eShareType_PvpPoint = 30007,
        }
    }
}
