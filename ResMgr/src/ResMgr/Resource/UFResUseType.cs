namespace ResMgr.Resource
{
    /// <summary>
    /// What a resource is used for; picks the pool that keeps it (UFResource.ReqResource).
    /// </summary>
    public enum UFResUseType
    {
        Normal,
        Prefab_Object,
        Prefab_UI,
        Prefab_Document,
        Prefab_Texture,
        Prefab_Audio,
        Prefab_PersistantArt,
        Prefab_GeneralArt,
        Prefab_EffDepend,
    }
}
