namespace ResMgr.Resource
{
    /// <summary>
    /// Load state of a UFResourceObject.
    /// </summary>
    public enum Status
    {
        Invalid,
        Loading,
        Decompress,
        Valid,
        Failed,
    }
}
