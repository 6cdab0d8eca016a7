/// <summary>
/// 动态读取图集
/// </summary>
using System.Collections.Generic;
using System;

/// <summary>
/// Singleton that loads atlas prefabs one at a time from a FIFO queue and assigns each atlas to the
/// sprites waiting for it. The chain is LoadAtlas, then the async OnLoadComplete, then
/// UpdateUIAtlas, which calls LoadAtlas again for the next queued name until the queue is empty.
/// </summary>
class UIDyAtlas {
	/// <summary>
	/// True only while an asynchronous prefab load is in flight; LoadAtlas returns early while it
	/// is set.
	/// </summary>
	private bool bLoad = false;
    private Dictionary<Enum_PrefabName, UIAtlas> mapAtlas = new Dictionary<Enum_PrefabName, UIAtlas>();
    /// <summary>
    /// Sprites registered for each atlas; entries stay after loading so DeactiveAtlas can detach
    /// them later.
    /// </summary>
    private Dictionary<Enum_PrefabName, List<LoadDyObjInfo>> objDict = new Dictionary<Enum_PrefabName, List<LoadDyObjInfo>>();

    #region 新加载相关
    public List<Enum_PrefabName> loadAtlas = new List<Enum_PrefabName>();
    /// <summary>
    /// Holds one callback per atlas, and a later registration replaces the earlier one.
    /// </summary>
    private Dictionary<Enum_PrefabName, OnDyAtlasComplete> loadCompleteDict = new Dictionary<Enum_PrefabName, OnDyAtlasComplete>();
    /// <summary>
    /// The atlas currently being processed; it is UI_UNKNOW when idle, which also makes
    /// OnLoadComplete ignore a stray call.
    /// </summary>
    private Enum_PrefabName loadAtlasName = Enum_PrefabName.UI_UNKNOW;
    private static UIDyAtlas _instance = null;
    #endregion
    public UIDyAtlas()
    { }

    public void UpdateLoadingBg(UISprite bgSpr)
    {
        UIAtlas atlas = Mgr.UI.Root.GetAtlas("newUIsource_BG2");
        if (atlas == null)
            return;
        bgSpr.atlas = atlas;
        bgSpr.spriteName = "SceneLoading";
    }

    public void DeactiveAtlas(Enum_PrefabName atlasName, UISprite objSpr = null, bool bGC = true)
    {
        UIAtlas atlas;
        mapAtlas.TryGetValue(atlasName, out atlas);
        // This local shadows the field and means the atlas is already cached, not that a load is
        // running.
        bool bLoad = atlas != null;
        List<LoadDyObjInfo> lstObj;
        objDict.TryGetValue(atlasName, out lstObj);
        // With no sprite list, the given sprite is cleared, both entries are dropped and the
        // prefab is unloaded only if it was cached.
        if (lstObj == null)
        {
            if (objSpr != null)
                objSpr.atlas = null;
            atlas = null;
            if (mapAtlas.ContainsKey(atlasName))
                mapAtlas.Remove(atlasName);
            if (objDict.ContainsKey(atlasName))
                objDict.Remove(atlasName);

            if (bLoad)
            {
                UIPrefabPool.Instance().UnLoadUIPrefab(atlasName, true);
            }
            return;
        }
        // With a sprite list and a given sprite, only that sprite is detached; the atlas stays
        // cached and its list is kept.
        if (objSpr != null)
        {
            objSpr.atlas = null;
        }
        else
        {
            for (int i = 0; i < lstObj.Count; i++)
            {
                lstObj[i].objSpr.atlas = null;
            }
            atlas = null;
            lstObj = null;
            if (mapAtlas.ContainsKey(atlasName))
                mapAtlas.Remove(atlasName);
            if (objDict.ContainsKey(atlasName))
                objDict.Remove(atlasName);

            if (bLoad)
            {
                UIPrefabPool.Instance().UnLoadUIPrefab(atlasName, true);
            }
        }
    }

    public void LoadAtlasAb(Enum_PrefabName atlasName, OnDyAtlasComplete callback = null)
    {
        UIAtlas atlas;
        mapAtlas.TryGetValue(atlasName, out atlas);
        // If the atlas is already cached, the method returns at once and the callback is neither
        // stored nor called.
        if (atlas == null)
        {
            if (callback != null)
            {
                loadCompleteDict[atlasName] = callback;
            }
            // Each name is queued only once, even if it is requested repeatedly.
            if (loadAtlas.IndexOf(atlasName) == -1)
            {
                loadAtlas.Add(atlasName);
            }
            if(!bLoad)
	            LoadAtlas();
        }
    }

    /// 动态读取的公共方法
    /// objSpr读取对象，atlasName图集名字，sprName默认和动态图集的名字相同
    public void SetAtlas(UISprite objSpr, Enum_PrefabName atlasName, string sprName = "", OnDyAtlasComplete callback = null)
    {
        // The callback is stored before the cache check, so for a cached atlas LoadComplete below
        // calls it within this same call.
        if (callback != null)
        {
            loadCompleteDict[atlasName] = callback;
        }

        UIAtlas atlas;
        mapAtlas.TryGetValue(atlasName, out atlas);
        List<LoadDyObjInfo> lstObj = null;
        if (atlas == null)
        {
            if (!objDict.ContainsKey(atlasName))
            {
                lstObj = new List<LoadDyObjInfo>();
                objDict.Add(atlasName, lstObj);
            }
            else
            {
                objDict.TryGetValue(atlasName, out lstObj);
                // If the key is present but its list is null, a new list is made and stored by the
                // assignment below.
                if (lstObj == null)
                {
                    lstObj = new List<LoadDyObjInfo>();
                }
            }
            lstObj.Add(LoadDyObjInfo.ParseData(objSpr, sprName));
            objDict[atlasName] = lstObj;
            if (loadAtlas.IndexOf(atlasName) == -1)
            {
                loadAtlas.Add(atlasName);
            }
            if(!bLoad)
	            LoadAtlas();
        }
        else
        {
            objDict.TryGetValue(atlasName, out lstObj);
            if (lstObj == null)
            {
                lstObj = new List<LoadDyObjInfo>();
                objDict.Add(atlasName, lstObj);
            }
            // In the cached branch the sprite is recorded only if the atlas is not still queued.
            if (loadAtlas.IndexOf(atlasName) == -1)
            {
                lstObj.Add(LoadDyObjInfo.ParseData(objSpr, sprName));
            }
            objSpr.atlas = atlas;
            // An empty sprName keeps the sprite's current spriteName.
            if (sprName != string.Empty)
            {
                objSpr.spriteName = sprName;
            }
            LoadComplete(atlasName);
        }
    }

    /// 读取图集
    private void LoadAtlas()
    {
        if(loadAtlas.Count == 0)
        {
            LoadAllComplete();
            return;
        }
        if(bLoad)   return;
        // Takes the head of the queue. For example, with queue [A, B], A cached and B not, A is
        // applied synchronously through UpdateUIAtlas, which calls back here and starts the async
        // load of B.
        loadAtlasName = loadAtlas[0];
        loadAtlas.RemoveAt(0);

	    UIAtlas atlas;
	    mapAtlas.TryGetValue(loadAtlasName, out atlas);
	
	    if(atlas != null)
	    {
		    UpdateUIAtlas(atlas);
	    }
	    else
	    {
	    	// Set before the request so calls that arrive during the load only enqueue and do not
	    	// start a second load.
	    	bLoad = true;
	        // 异步
	        UIPrefabPool.Instance().LoadUIPrefab(loadAtlasName, OnLoadComplete);
	    }
	}
	
	/// Prefab资源下载完毕
	private void OnLoadComplete(UnityEngine.GameObject obj)
	{
		if(loadAtlasName == Enum_PrefabName.UI_UNKNOW)	return;
		
		// A failed load clears the loading flag and moves on to the next queued atlas.
		bLoad = false;
		if(obj == null)
		{
			loadAtlasName = Enum_PrefabName.UI_UNKNOW;
			LoadAtlas();
			return;
		}

	    UIAtlas atlas = obj.GetComponent<UIAtlas>();

	    // Caching the atlas here sends later SetAtlas and LoadAtlasAb calls for this name down the
	    // synchronous path.
	    mapAtlas.Add(loadAtlasName, atlas);
	    
	    UpdateUIAtlas(atlas);
	}
	
	/// 添加图集数据
	private void UpdateUIAtlas(UIAtlas atlas)
	{
	    List<LoadDyObjInfo> lstObj;
	    // Looks up sprites by loadAtlasName; when none are registered, only the callback fires
	    // before the queue moves on.
	    objDict.TryGetValue(loadAtlasName, out lstObj);
        if(lstObj == null)
        {
            LoadComplete(loadAtlasName);
            loadAtlasName = Enum_PrefabName.UI_UNKNOW;
            LoadAtlas();
            return;
        }
        // 赋图集
	    for(int i = 0; i < lstObj.Count; i ++)
	    {
	        lstObj[i].objSpr.atlas = atlas;
	        // A null or empty name leaves the sprite's spriteName unchanged.
	        if (lstObj[i].sprName != string.Empty && lstObj[i].sprName != null)
	        {
	            lstObj[i].objSpr.spriteName = lstObj[i].sprName;
	        }
	    }
        LoadComplete(loadAtlasName);
	    // Cleared before LoadAtlas so the next queued name can become current.
	    loadAtlasName = Enum_PrefabName.UI_UNKNOW;

	    LoadAtlas();
	}

    public static UIDyAtlas Instance {
		get {
			if(_instance == null)
			{
				_instance = new UIDyAtlas();
			}
			return _instance;
		}
	}

    //图片加载完成回调
    private void LoadComplete(Enum_PrefabName atlasName)
    {
        if (loadCompleteDict.ContainsKey(atlasName))
        {
            OnDyAtlasComplete callback;
            loadCompleteDict.TryGetValue(atlasName, out callback);
            // Removed before invoking, so each callback runs at most once, and a callback
            // registered inside it for the same atlas is kept.
            loadCompleteDict.Remove(atlasName);
            if (callback == null)   return;
            callback();
        }
    }
    //全部图片加载完成回调
    private void LoadAllComplete()
    {
        loadAtlasName = Enum_PrefabName.UI_UNKNOW;
    }
}

/// <summary>
/// Pairs a sprite with the sprite name to apply once its atlas is available.
/// </summary>
class LoadDyObjInfo
{
    public string sprName;
    public UISprite objSpr;
    public static LoadDyObjInfo ParseData(UISprite objSpr, string sprName = "")
    {
        LoadDyObjInfo info = new LoadDyObjInfo();
        info.objSpr = objSpr;
        info.sprName = sprName;
        return info;
    }
}
