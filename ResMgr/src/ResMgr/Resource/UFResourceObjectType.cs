namespace ResMgr.Resource
{
    /// <summary>
    /// The kind of asset a request delivers; decides what the callback receives.
    /// </summary>
    public enum UFResourceObjectType
    {
        GameObject,
        Texture,
        Text,
        Audio,
        Bytes,
    }
}
