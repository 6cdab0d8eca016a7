/*
 * Drives a scripted boss-entrance cutscene that is advanced by a timeline value t. StoryLineCamera
 * swaps the player's model camera for a cloned cutscene camera. Each Update(t) call toggles fog,
 * grayscale and other camera effects by time window, plays queued camera animations and shows or
 * animates an overlay image. CMonsterList holds one monster's timed data and builds its model and
 * effects. The music and shake managers follow the same pattern: entries are added with start
 * times, started or applied once t passes them, and removed after their window through a second
 * list, because a collection cannot be changed while it is being enumerated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySystemConf;

/// <summary>
/// 剧情镜头类.
/// </summary>
public class StoryLineCamera
{
    BetterMain mscpBetterMain = null;               // 主脚本对象
    GameObject mgoMonBorn = null;                   // 出身镜头对象
    GameObject mgoCamAnim = null;                   // 动画对象
    GameObject mgoCam = null;                       // 摄像机对象
    GlobalFog mscpGlbFog = null;                    // 全局雾效果
    /// <summary>
    /// Set by DoCamAnim when at least one queued animation has started on the current call, so the
    /// deferred deletion pass runs only then.
    /// </summary>
    bool mbNeedDel = false;    
    List<GameObject> mfxEff = new List<GameObject>();   // 特效对象
    Dictionary<string, List<NoParamScript>> mdicNoParamScp = new Dictionary<string, List<NoParamScript>>();  // 无参数脚本列表
    /// <summary>
    /// Keyed by start time, so a second fog entry with the same start time is ignored and the first
    /// one wins.
    /// </summary>
    Dictionary<float, CScriptControll> mdicGlobalFog = new Dictionary<float, CScriptControll>();            // 全局雾脚本状态
    /// <summary>
    /// Keyed by start time; values are clip names on the CameraAni child's Animation component.
    /// </summary>
    Dictionary<float, string> mdicCamAnim = new Dictionary<float, string>();                                // 镜头动画列表
    Color mOriCol;                                                  // 摄像机原始背景颜色
    /// <summary>
    /// Filled by DoCamAnim and emptied only by RemoveAll; removing a key that is already gone has
    /// no effect.
    /// </summary>
    List<float> mlNeedDelList = new List<float>();                  // 待删除的镜头动画列表
    GrayScaleEff mGrayscaleEff = new GrayScaleEff();                // 灰度效果容器
    GameObject mgoCamPic = null;                                    // 蒙羞图片对象
    /// <summary>
    /// Each entry fires once, on the first DoCamPicCtl call after its start time, and is then
    /// removed.
    /// </summary>
    List<CamPic> mCamPic = new List<CamPic>();                      // 镜头与震动图片控制列表
    /// <summary>
    /// Reused buffer that lets DoCamPicCtl remove fired entries after its enumeration of mCamPic
    /// has finished.
    /// </summary>
    List<CamPic> mDelCamPic = new List<CamPic>();                   // 待删除的列表cache

    #region UNITY

    /// <summary>
    /// 获取出生特效对象.
    /// </summary>
    public GameObject MonBorn
    {
        get
        {
            return mgoMonBorn;
        }
    }

    /// <summary>
    /// 创建出身镜头
    /// </summary>
	public void Create(string camerAnim,float x,float t,int aimPic=0)
    {
        // Builds the cutscene camera from the pooled BossBornCamera prefab and the
        // "GameController" object's cm3d model. It clones FX_ effects and matches the background
        // colour, then hides cm3d and starts camerAnim once. If the prefab or BetterMain cannot be
        // found, nothing else is set up, and the camera fields stay null.
        GameObject goMain = GameObject.FindGameObjectWithTag("GameController");
        mscpBetterMain = goMain.GetComponent<BetterMain>();

        // 由于本脚本在 GameObject激活时才被创建
        // 只要本脚本已被创建 则说明 mgoMonBorn 必被创建
        // 但 假设 mgoMonBorn 为null 则 说明资源加载失败  则做后续处理
        mgoMonBorn = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.BossBornCamera, null);

        // All later setup depends on these three objects; if any is missing, mgoCam stays null and
        // the methods that read it without a check will throw.
        if (null != mgoMonBorn && null != goMain && null != mscpBetterMain)
        {
            GameObject goPlayModel = goMain.GetComponent<BetterCreaterBase>().cm3d;

            // GetComponentsInChildren includes the root transform, so cm3d is cloned too if its
            // own name starts with "FX_".
            Transform[] PlayerModelTransform = goPlayModel.GetComponentsInChildren<Transform>();    
            for (int i = 0; i < PlayerModelTransform.Length; ++i)
            {
                Transform tr = PlayerModelTransform[i];
                // 将 以 FX_ 开头的人物特效对象 克隆到镜头中
                if (tr.name.Length >= 3 && "FX_" == tr.name.Substring(0, 3))
                {
                    // Clones are collected in mfxEff so that SetCamEffFollow can move them each
                    // frame, and they go away with mgoMonBorn when it is destroyed.
                    GameObject goClone = GameObject.Instantiate(tr.gameObject) as GameObject;
                    if (null != goClone)
                    {
                        // The position is set while the clone has no parent. Assigning
                        // transform.parent afterwards keeps that world position.
                        goClone.transform.localPosition = Vector3.zero;
                        goClone.transform.parent = mgoMonBorn.transform;
                        mfxEff.Add(goClone);
                    }
                }
            }

            // FindChild throws if the child is missing, so the prefab must contain "CameraAni" and
            // "3dcamera_BossBorn".
            mgoCamAnim = mgoMonBorn.transform.FindChild("CameraAni").transform.gameObject;
            MonsterBornCameraAnim scpTmp = mgoCamAnim.GetComponent<MonsterBornCameraAnim>();
            if (scpTmp != null)
            {
                scpTmp.m_fCameraPosx = x;
            }
            mgoCam = mgoMonBorn.transform.FindChild("3dcamera_BossBorn").gameObject;
            mgoCam.camera.backgroundColor = goPlayModel.camera.backgroundColor;         // 背景色设置成跟主摄像机一样
            // Saved so that ResetCamBgColor can restore this colour after SetCamBgColor has
            // changed it.
            mOriCol = goPlayModel.camera.backgroundColor;
            if (aimPic != 0)
            {
                // The overlay image loads asynchronously. Until OnYinjiResLoaded runs, mgoCamPic
                // is null, and DoCamPicCtl drops any entries that come due in the meantime.
                Game.ResourceManager.Instance.AddTaskLoad("UI_Gunskill_yinji", OnYinjiResLoaded);

            }
                
            // Only cm3d is deactivated, and nothing in this class reactivates it.
            mgoMonBorn.SetActive(true);
            goPlayModel.SetActive(false);

            // The Animation indexer returns null for an unknown clip name, so a bad name skips
            // playback instead of failing.
            if (mgoCamAnim.animation[camerAnim])
            {
                mgoCamAnim.animation[camerAnim].wrapMode = WrapMode.Once;
                mgoCamAnim.animation.Play(camerAnim, PlayMode.StopAll);
            }

            // Looked up by type name; this may be null, and SetScriptsState checks for that before
            // touching fog.
            mscpGlbFog = (GlobalFog)mgoCam.GetComponent("GlobalFog");        // 根据攻城战的SCENE配置表提供的全局雾效数据 脚本数据经过此函数赋值            
        }
    }

    /// <summary>
    /// 当蒙羞资源加载完毕
    /// 实例化蒙羞图片
    /// </summary>
    /// <param name="obj">蒙羞资源加载完毕ObJect</param>
    void OnYinjiResLoaded(UnityEngine.Object obj)
    {
        // Gives up quietly on a failed load, which leaves mgoCamPic null and the camera-image
        // controls inactive.
        if (null == obj || this == null)
            return;

        //设带蒙羞实例对象
        mgoCamPic = GameObject.Instantiate(obj) as GameObject;

        // Parented under the 2D UI camera with unit scale so that it draws as UI. It starts hidden
        // until a CLOSEAIM entry activates it.
        mgoCamPic.transform.parent = GUIRoot.Instance.ui_2D_Camera.transform;
        mgoCamPic.transform.localScale = new Vector3(1, 1, 1);
        mgoCamPic.SetActive(false);
    }

    /// <summary>
    /// 获取摄像机本地旋转
    /// </summary>
    /// <returns>摄像机本地旋转</returns>
    public Quaternion GetCamRot()
    {
        // Returns the world rotation of the cutscene camera and needs a successful Create first,
        // because mgoCam is otherwise null.
        return mgoCam.transform.rotation;
    }

    /// <summary>
    /// 设置摄像机背景颜色
    /// </summary>
    /// <param name="col">摄像机背景需要设置的颜色值</param>
    public void SetCamBgColor(Color col)
    {
        mgoCam.camera.backgroundColor = col;
    }

    /// <summary>
    /// 重置摄像机背景颜色
    /// </summary>
    public void ResetCamBgColor()
    {
        // Guarded so that it is safe to call when Create failed or before Create has run.
        if (mgoCam)
            mgoCam.camera.backgroundColor = mOriCol;
    }

    /// <summary>
    /// 添加参数脚本效果
    /// </summary>
    /// <param name="name">参数脚本名</param>
    /// <param name="t">显示开始时间</param>
    /// <param name="durTm">持续时间</param>
    public void AddNoParamScpShow(string name, float t, float durTm)
    {
        // Entries are grouped by script name. SetScriptsState turns on the first entry's script
        // while any entry in the group has a window that contains t.
        NoParamScript np = new NoParamScript(mgoCam, name, t, durTm);
        if (!mdicNoParamScp.ContainsKey(name))
        {
            List<NoParamScript> tmp = new List<NoParamScript>();
            tmp.Add(np);
            mdicNoParamScp.Add(name, tmp);
        }
        else if (!mdicNoParamScp[name].Contains(np))
        {
            mdicNoParamScp[name].Add(np);
        }
    }

    /// <summary>
    /// 添加镜头与震动图片的行为控制
    /// </summary>
    /// <param name="t">控制开始时间</param>
    /// <param name="state">0 关闭动画 1显示动画 2循环震动动画</param>
    public void AddCamPicCtl(float t, int state)
    {
        CamPic cp; cp = new CamPic();

        cp.startTm = t;
        cp.state = state;

        // CamPic equality is whatever its own type defines. A fresh instance is built here, so the
        // check only skips entries that compare equal by value.
        if (!mCamPic.Contains(cp))
        {
            mCamPic.Add(cp);
        }
    }
    
    /// <summary>
    /// 删除镜头与震动图片的行为控制
    /// </summary>
    /// <param name="cp">图片控制容器cp</param>
    public void DelCamPicCtl(CamPic cp)
    {
        if (mCamPic.Contains(cp))
        {
            mCamPic.Remove(cp);
        }
    }

    /// <summary>
    /// 添加全局雾脚本效果
    /// </summary>
    /// <param name="t">显示开始时间</param>
    /// <param name="durTm">持续时间</param>
    public void AddGlobalFogShow(float t, float durTm, float distance, float density, float scale, float height)
    {
        // Stores the fog parameters; they are applied only once, on the first SetScriptsState call
        // whose t falls inside this window.
        if (!mdicGlobalFog.ContainsKey(t))
        {
            mdicGlobalFog.Add(t, new CScriptControll(durTm, distance, density, scale, height));
        }
    }

    /// <summary>
    /// 添加灰度效果Rampoffset的偏移
    /// </summary>
    /// <param name="t">开始时间</param>
    /// <param name="durTm">持续时间</param>
    /// <param name="offset">偏移量</param>
    public void AddGrayscaleOffset(float t, float durTm, float offset)
    {
        // Only one grayscale window exists at a time, so a later call replaces the earlier one.
        // The ramp offset is written at once, not when the window opens.
        NoParamScript np = new NoParamScript(mgoCam, "GrayscaleEffect", t, durTm);
        mGrayscaleEff.np = np;
        mGrayscaleEff.grayscaleEff = (GrayscaleEffect)mgoCam.GetComponent("GrayscaleEffect");
        mGrayscaleEff.grayscaleEff.rampOffset = offset;
        
    }

    /// <summary>
    /// 设置需要更新的脚本的状态
    /// </summary>
    /// <param name="t">time轴的时间点</param>
    public void SetScriptsState(float t)
    {
        // Becomes true if any fog window contains t on this call.
        bool fogOn = false;
        foreach (KeyValuePair<float, CScriptControll> s in mdicGlobalFog)
        {
            if (mscpGlbFog)
            {
                // Both bounds are exclusive. For a start of 2.0 and a duration of 1.5, fog is on
                // for t between 2.0 and 3.5, but not at exactly 2.0 or 3.5.
                if (t > s.Key && t < s.Key + s.Value.DurTm)
                {
                    // FirstCall is never set back, so the parameters are pushed only on the first
                    // frame of a window. If windows overlap, the one that opened last sets the
                    // values.
                    if (s.Value.FirstCall)
                    {
                        mscpGlbFog.startDistance = s.Value.Distance;
                        mscpGlbFog.globalDensity = s.Value.Density;
                        mscpGlbFog.heightScale = s.Value.Scale;
                        mscpGlbFog.height = s.Value.Height;

                        mscpGlbFog.enabled = true;
                        s.Value.FirstCall = false;
                    }
                    fogOn = true;
                }
            }
        }
        // With no fog entries at all, the fog component keeps whatever enabled state it had.
        // Otherwise it is on only while some window is active.
        if (mscpGlbFog && mdicGlobalFog.Count != 0)
            mscpGlbFog.enabled = fogOn;

       
        // 更新无参数脚本
        foreach (KeyValuePair<string, List<NoParamScript>> script in mdicNoParamScp)
        {
            // Works out the union of the windows of all entries that share this name.
            bool isShow = false;
            foreach (NoParamScript s in script.Value)
            {
                if (t > s.showTm && t < s.showTm + s.durTm) 
                {
                    isShow = true;
                }
            }

            if (script.Value.Count != 0)
            {
                // Only the first entry's script is toggled, so all entries with the same name
                // share one component.
                script.Value[0].Scp.enabled = isShow;
            }
        }

        // 更新灰度效果Rampoffset的偏移
        if(mGrayscaleEff.grayscaleEff
            && t > mGrayscaleEff.np.showTm)
        {
            // The outer check means that before the start time this leaves the component's enabled
            // state untouched; after the window ends, the component is switched off.
            bool isShow = t  > mGrayscaleEff.np.showTm && t  < mGrayscaleEff.np.showTm + mGrayscaleEff.np.durTm;
            mGrayscaleEff.grayscaleEff.enabled = isShow;
        }
    }

    /// <summary>
    /// 特效跟随摄像机运动
    /// </summary>
    public void SetCamEffFollow()
    {
        if (mfxEff.Count != 0 && null != mgoCam)
        {
            foreach (GameObject fx in mfxEff)
            {
                // Copies the camera's local position into each effect's local position, so the
                // effects track the camera as it moves under its parent.
                Vector3 v = mgoCam.transform.localPosition;
                fx.transform.localPosition = v;
            }
        }
    }

    /// <summary>
    /// 添加镜头动画
    /// </summary>
    /// <param name="t">开始时间</param>
    public void AddCamerAnim(float t, string anim)
    {
        // A second animation with the same start time is ignored.
        if (!mdicCamAnim.ContainsKey(t))
        {
            mdicCamAnim.Add(t, anim);
        }
    }

    /// <summary>
    /// 执行镜头动画
    /// 镜头动画外部会将整体动画划分为二段 此处的镜头动画是最后一段
    /// 防止镜头动画完毕后继续循环播放 此处会删除动画
    /// 设立 bNeedDel 的目的在于防止 在foreach过程中进行移除列表内元素的操作
    /// </summary>
    /// <param name="t">执行时间</param>
    public void DoCamAnim(float t)
    {
        // The early return avoids the enumeration and the deletion pass once every queued
        // animation has played.
        if (mdicCamAnim.Count == 0)
            return;

        // Each entry that has passed plays with StopAll. If several pass on the same call, the one
        // enumerated last is the one left playing.
        foreach (KeyValuePair<float, string> ca in mdicCamAnim)
        {
            if (t > ca.Key)
            {
                PlayAnim(ca.Value);

                mbNeedDel = true;
                // Deletion is deferred because removing from a Dictionary during foreach throws
                // InvalidOperationException.
                mlNeedDelList.Add(ca.Key);
            }
        }
        // Removing the entries means that each animation starts only once, instead of restarting
        // on every later call.
        if (mbNeedDel)
        {
            foreach (float l in mlNeedDelList)
            {
                DelCamAnim(l);
            }
            mbNeedDel = false;
        }
    }

    /// <summary>
    /// 播放镜头动画
    /// </summary>
    /// <param name="anim">动画</param>
    public void PlayAnim(string anim)
    {
        // WrapMode.Once keeps the camera from looping the clip after it ends, and StopAll cancels
        // whatever clip was running before.
        if (mgoCamAnim.animation[anim])
        {
            mgoCamAnim.animation[anim].wrapMode = WrapMode.Once;
            mgoCamAnim.animation.Play(anim, PlayMode.StopAll);
        }
    }

     /// <summary>
     /// 蒙羞图片角度旋转
     /// </summary>
    public void RotCamPic()
    {
        if (null == mgoCamPic)
            return;

        // Every UITweener under the image is restarted from its beginning. With ignoreTimeScale
        // false they follow Time.timeScale, so a game slowdown slows them too.
        UITweener[] UIComponents = mgoCamPic.GetComponentsInChildren<UITweener>();
        foreach(UITweener com in UIComponents)
        {
            com.ignoreTimeScale = false;
            com.ResetToBeginning();
            com.PlayForward();
        }
    }

    /// <summary>
    /// 镜头动画与震动的图片行为动作
    /// </summary>
    /// <param name="t">控制时间</param>
    public void DoCamPicCtl(float t)
    {
        // Entries fire when startTm < t, strictly, and then drop out of the list.
        foreach(CamPic cp in mCamPic)
        {
            if(cp.startTm < t)
            {
                if(mgoCamPic)
                {
                    // The enum names do not match the effect: OPENAIM hides the image, CLOSEAIM
                    // shows it and restarts its tweens, and ROTAIM only restarts the tweens.
                    switch((CamPicAim)cp.state)
                    {
                        case CamPicAim.OPENAIM:
                            {
                                mgoCamPic.SetActive(false);
                                break;
                            }
                        case CamPicAim.CLOSEAIM:
                            {
                                mgoCamPic.SetActive(true);
                                RotCamPic();
                                break;
                            }
                        case CamPicAim.ROTAIM:
                            {
                                RotCamPic();
                                break;
                            }                   
                    }
                }
                // This is queued even when the image is not loaded yet, so an entry that comes due
                // before loading never fires.
                mDelCamPic.Add(cp);
            }
        }

        // 执行完毕的动作全部都移除
        foreach(CamPic cp in mDelCamPic)
        {
            DelCamPicCtl(cp);
        }

        // Cleared so that fired entries are not removed a second time on the next call.
        mDelCamPic.Clear();
    }

    /// <summary>
    /// 删除镜头动画
    /// </summary>
    /// <param name="t">镜头动画列表的相关时间</param>
    public void DelCamAnim(float t)
    {
        mdicCamAnim.Remove(t);
    }

    /// <summary>
    /// 将出生特效对象完全移除
    /// </summary>
    public void RemoveAll()
    {
        // Clears every queued timeline so that later Update calls do nothing until new entries are
        // added.
        mdicCamAnim.Clear();
        mfxEff.Clear();
        
        // Destroys the cloned camera rig along with the FX clones parented under it. The mfxEff
        // references are cleared first so that SetCamEffFollow cannot touch them.
        GameObject.Destroy(mgoMonBorn);

        mbNeedDel = false;
        mlNeedDelList.Clear();
        mdicNoParamScp.Clear();
        mdicGlobalFog.Clear();

        // 蒙羞图片与震动图片的行为控制删除
        mCamPic.Clear();
        // mgoCamPic is nulled so that RotCamPic and DoCamPicCtl skip it after it has been
        // destroyed.
        GameObject.Destroy(mgoCamPic);
        mgoCamPic = null;
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Update(float t)
    {
        // The order matters within a frame. Effects and follow positions are updated before new
        // camera animations start, and image actions come last.
        SetScriptsState(t);     // 将主摄像机的后处理脚本 拷贝效果给 出身镜头的摄像机上
        SetCamEffFollow();      // 特效跟随摄像机
        DoCamAnim(t);           // 执行出身镜头摄像机动画
        DoCamPicCtl(t);         // 执行镜头动画与震动的图片行为动作
    }

    #endregion
}

/// <summary>
/// 怪物出生等待类
/// </summary>
public class CameraDelay
{
    /// <summary>
    /// Plain holder of the delay settings; the class itself reads none of these values.
    /// </summary>
    float mTime = 0f;                       // 播放时间
    float mScale = 0f;                      // 播放时间的速度
    float mDurTm = 0f;                      // 持续时间
    float mRestoreTm = 0f;                  // 恢复时间
    float mEnterTm = 0f;                    // 进入时间

    public CameraDelay() {}

    /// <summary>
    /// The constructor takes enterTm before durTm, which differs from the field order, so
    /// positional callers must match the parameter order.
    /// </summary>
    public CameraDelay(float time, float scale, float enterTm, float durTm, float restoreTm)
    {
        DelayTime = time;
        DelayScale = scale;
        DelayDurTm = durTm;
        DelayRestoreTm = restoreTm;
        DelayEnterTm = enterTm;
    }

    public float DelayTime
    {
        get
        {
            return mTime;
        }
        set
        {
            mTime = value;
        }
    }

    public float DelayScale
    {
        get
        {
            return mScale;
        }
        set
        {
            mScale = value;
        }
    }

    public float DelayDurTm
    {
        get
        {
            return mDurTm;
        }
        set
        {
            mDurTm = value;
        }
    }

    public float DelayRestoreTm
    {
        get
        {
            return mRestoreTm;
        }
        set
        {
            mRestoreTm = value;
        }
    }

    public float DelayEnterTm
    {
        get
        {
            return mEnterTm;
        }
        set
        {
            mEnterTm = value;
        }
    }
}

/// <summary>
/// 怪物移动行为类.
/// </summary>
public class CMonsterRotation
{
	/// <summary>
	/// Resets every property; lookRot starts as the identity rotation.
	/// </summary>
	public CMonsterRotation() 
	{
		moveTime = 0;
		targetRot = Vector3.zero;
		FirstTime = false;
		lookRot = Quaternion.identity;
	}
	/// <summary>
	/// This overload leaves FirstTime false and lookRot as default(Quaternion), which is all zeros
	/// and not the identity.
	/// </summary>
	public CMonsterRotation(float t,Vector3 v)
	{
		moveTime = t;
		targetRot = v;
	}
	public float moveTime { get; set; }
	public Vector3 targetRot  { get; set; }
	public bool FirstTime { get; set; }
	public Quaternion lookRot { get; set; }
}


/// <summary>
/// 怪物列表类.
/// </summary>
public class CMonsterList
{
	#region Parameter, Data members
	/// <summary>
	/// Holds one monster's cutscene data; its timeline collections are keyed by start time.
	/// </summary>
	public int m_iUniqueID;
	public float m_delayBornTm;
	public int m_iMonsterID;
	public GameObject m_goMonster = null;
	public string m_sCurEffectName;
	public Vector3 m_sCurEffRot;
	public Vector3 m_sCurEffPos;
	public Vector3 m_vBornPos;
	public Vector3 m_vRotatePos = new Vector3(0,0,0);
    public float m_MonsterBornScale;			// 此怪物的出生镜头模型的缩放系数
	public string m_defaultAnim;
    //此场景中怪物开场动画指定的任务ID
    public uint m_iTaskID = 0;
    public string m_sUnitName;
	/// <summary>
	/// For effects, moves, music and rotations, a second entry with an existing time key is ignored
	/// and the first one stays.
	/// </summary>
	private Dictionary<float,CEffect> m_EffectList = new Dictionary<float,CEffect>();
	private Dictionary<float,CMonsterMove> m_MvTgList = new Dictionary<float,CMonsterMove>();

	private Dictionary<float,string> m_MusicList = new Dictionary<float,string>();
	private List<CMonsterAnim>  m_AnimList = new List<CMonsterAnim>();
	private Dictionary<float,CMonsterRotation>  m_RotList = new Dictionary<float, CMonsterRotation>();
	public CMonsterList(){}
	#endregion

	#region Methods

	/// <summary>
	/// The getters return the live collections, so callers that change them change this monster's
	/// data directly.
	/// </summary>
	public Dictionary<float,CEffect> GetEffect()
	{
		return m_EffectList;
	}
	public Dictionary<float,CMonsterMove> GetMvTg()
	{
		return m_MvTgList;
	}
	public Dictionary<float,string> GetMusic()
	{
		return m_MusicList;
	}
	public  List<CMonsterAnim> GetAnim()
	{
		return m_AnimList;
	}
	public  Dictionary<float,CMonsterRotation> GetRot()
	{
		return m_RotList;
	}
	public void AddEffect(float t,CEffect s)
	{
		if(!m_EffectList.ContainsKey(t))
			m_EffectList.Add(t,s);
	}
	public void AddMVTg(float t,CMonsterMove v)
	{
		if(!m_MvTgList.ContainsKey(t))
			m_MvTgList.Add(t,v);
	}
	public void AddMusic(float t,string s)
	{
		if(!m_MusicList.ContainsKey(t))
			m_MusicList.Add(t,s);
	}
	/// <summary>
	/// Animations are kept in a list deduplicated by Contains, so the time argument plays no part
	/// in storage or lookup.
	/// </summary>
	public  void AddAnim(float t,CMonsterAnim C)
	{
		if(!m_AnimList.Contains(C))
			m_AnimList.Add(C);
	}
	public void AddRot(float t,CMonsterRotation C)
	{
		if(!m_RotList.ContainsKey(t))
			m_RotList.Add(t,C);
	}
	public void DelEffect(float t)
	{
		if(m_EffectList.ContainsKey(t))
			m_EffectList.Remove(t);
	}
	public void DelMVTg(float t)
	{
		if(m_MvTgList.ContainsKey(t))
			m_MvTgList.Remove(t);
	}
	public void DelMusic(float t)
	{
		if(m_MusicList.ContainsKey(t))
			m_MusicList.Remove(t);
	}
	public void DelAnim(CMonsterAnim  C)
	{
		if(m_AnimList.Contains(C))
			m_AnimList.Remove(C);
	}
	public void DelAllAnim()
	{
		m_AnimList.Clear();
	}
	public void DelRot(float t)
	{
		if(m_RotList.ContainsKey(t))
			m_RotList.Remove(t);
	}				
	/// <summary>
	/// Spawns an effect prefab on the monster and stops early when the prefab, the monster or its
	/// PartoceSystemManager is missing. It positions the effect from the manager's position
	/// definition and m_sCurEffPos, and sets its rotation from m_sCurEffRot.
	/// </summary>
	public void SetEffect(UnityEngine.Object obj)
	{
		if(null == obj || null == m_goMonster)
			return ;

		// The instance is first placed at the monster's position, which is where it stays if the
		// monster has no ObjectOption.
		GameObject goEff = GameObject.Instantiate(obj, m_goMonster.transform.position, Quaternion.identity) as GameObject;
		if(! goEff)
			{
				ILog.Debug("Load Model " + obj.name + " failed!");
				return ;
			}
        PartoceSystemManager pSysMgr = goEff.GetComponent<PartoceSystemManager>();
        if (pSysMgr == null)
            return;
        PosEff ePos = pSysMgr.EffPosSet;

		ObjectOption opt = m_goMonster.GetComponent<ObjectOption>();
		if(null != opt)
		{
            // PosDef2Transform maps the effect's position setting to a transform on the monster;
            // the offset below is applied relative to that transform.
            Transform TransferNode = opt.PosDef2Transform(ePos);
            if (pSysMgr.isFollow)
            {
                goEff.transform.parent = m_goMonster.transform;
            }
            // If isFollow and isFollowBip are both set, this later parenting wins. The effect then
            // hangs under a "bindeff" node attached to the mapped transform.
            if (pSysMgr.isFollowBip)
            {
                GameObject goNullNode = new GameObject("bindeff");
                goEff.transform.parent = goNullNode.transform;
                goNullNode.transform.parent = TransferNode;
                goNullNode.transform.position = TransferNode.position;
            }
            // This is a world-space offset. For example, a node at (1,2,3) with m_sCurEffPos
            // (0,0.5,0) places the effect at (1,2.5,3).
            goEff.transform.position = new Vector3(TransferNode.position.x + m_sCurEffPos.x, TransferNode.position.y + m_sCurEffPos.y, TransferNode.position.z + m_sCurEffPos.z);
           
		}

		// A zero vector means no rotation was configured, so the effect copies the monster's
		// rotation; any other value is used as absolute Euler angles.
		if(Vector3.zero == m_sCurEffRot)
			goEff.transform.rotation = m_goMonster.transform.rotation;
		else goEff.transform.eulerAngles = m_sCurEffRot;

		// 加入某层
		int iLayer = LayerMask.NameToLayer("BossBornCamera");
		// Moves the effect to the BossBornCamera layer, the same layer that CreateModel gives the
		// monster.
		ComFunc.ChangeLayer(goEff, false, iLayer);
	}

	/// <summary>
	/// 创建模型，只负责生成模型，不负责播放动作
	/// </summary>
	public void CreateModel(UnityEngine.Object obj)
	{
		// Runs only while no model exists, so repeated calls keep the first instance.
		if(m_goMonster == null)
		{
			// A config lookup error clears the storyline's action flag and returns. A null prefab
			// only logs, and leaves that flag unchanged.
			CData_Monster_Element tmpElem = CData_Monster.GetInstance().GetValue_ByID( m_iMonsterID );
			if( tmpElem.GetError() == true )
			{
				CLuaFightStoryLine.GetInstance().SetHaveAction = false;
				return;
			}

			CData_MonsterModle_Element tmpModelElem = CData_MonsterModle.GetInstance().GetValue_ByModleID( tmpElem.m_ModleID );
			if( tmpModelElem.GetError() == true )
			{
				CLuaFightStoryLine.GetInstance().SetHaveAction = false;
				return;
			}
			
			if(null == obj)
			{
				ILog.Debug("Load Model " + tmpModelElem.m_UnitName + " failed!");
				return ;
			}
			
			// The instance gets no parent, so the later localPosition assignment equals the world
			// position m_vBornPos.
			m_goMonster = GameObject.Instantiate(obj, m_vBornPos, Quaternion.identity) as GameObject;
			
			//屏蔽EmenyTeamAI组件.
			EmenyTeamAI EmenyTeamAIScript = m_goMonster.GetComponent<EmenyTeamAI>();
			// The AI script is disabled so that the cutscene copy does not act on its own.
			if ( EmenyTeamAIScript != null) {
				EmenyTeamAIScript.enabled = false;
			}
			
			// 加入某层
			int iLayer = LayerMask.NameToLayer("BossBornCamera");
			ComFunc.ChangeLayer(m_goMonster, false, iLayer);
			
			// 按比例缩放,x,y,z相同比例缩放
			float x = m_goMonster.transform.localScale.x * m_MonsterBornScale;
			float y = m_goMonster.transform.localScale.y * m_MonsterBornScale;
			float z = m_goMonster.transform.localScale.z * m_MonsterBornScale;
			m_goMonster.transform.localScale = new Vector3(x, y, z);
			m_goMonster.transform.localPosition = m_vBornPos;
			//没怪物xml中指定的局部旋转都为零旋转
			m_goMonster.transform.localRotation = new Quaternion(0, 0, 0, 0);
			// This overrides the line above it, so only the Y component of m_vRotatePos affects
			// the final rotation.
			m_goMonster.transform.eulerAngles = new Vector3(0, m_vRotatePos.y, 0);
			
			// 会中拿到怪物之后，直接设置其default为指定的Anim
			// m_defaultAnim默认为空，从编辑器上面已经配置这个
			if(m_goMonster.animation)
			{
				// Clips set here loop; a missing clip name leaves the model without a default
				// animation.
				if(m_goMonster.animation[m_defaultAnim])
				{
					m_goMonster.animation[m_defaultAnim].wrapMode = WrapMode.Loop;
					m_goMonster.animation.Play(m_defaultAnim);
				}
			}
		}
	}
	#endregion	
}
/// <summary>
/// StoryLineMusic类
/// </summary>
public class StoryLineMusic
{
    /// <summary>
    /// Plain data for one timed sound; Played is flipped by StoryLineMusicMgr so that each entry
    /// starts only once.
    /// </summary>
    string msMusic;
    float mfDurTm;
    bool mbLoop;
    bool mbPlayed;
    bool mbStopBgMusic;
    float mfVolume;
    float mfShowTime;

    public StoryLineMusic(string music, float durTm, bool loop, bool bStopBgMusic, float volume, float t)
    {
        MusicName = music;
        DurTm = durTm;
        Loop = loop;
        mbPlayed = false;
        StopBgMusic = bStopBgMusic;
        Volume = volume;
        ShowTime = t;
    }

    public string MusicName
    {
        get 
        {
            return msMusic;
        }
        set
        {
            msMusic = value;
        }
    }

    public float DurTm
    {
        get 
        {
            return mfDurTm;
        }
        set
        {
            mfDurTm = value;
        }
    }

    public bool Loop
    {
        get
        {
            return mbLoop;
        }
        set
        {
            mbLoop = value;
        }
    }

    public bool Played
    {
        get
        {
            return mbPlayed;
        }
        set
        {
            mbPlayed = value;
        }
    }

    public bool StopBgMusic
    {
        get
        {
            return mbStopBgMusic;
        }
        set
        {
            mbStopBgMusic = value;
        }
    }

    public float Volume
    {
        get
        {
            return mfVolume;
        }
        set
        {
            mfVolume = value;
        }
    }

    public float ShowTime
    {
        get
        {
            return mfShowTime;
        }
        set
        {
            mfShowTime = value;
        }
    }

}

/// <summary>
/// 剧情镜头音乐管理类
/// </summary>
public class StoryLineMusicMgr
{
    /// <summary>
    /// Entries compare by reference, so AddMusic deduplicates only the same instance.
    /// </summary>
    List<StoryLineMusic> mMusic;
    /// <summary>
    /// Tracks only looping sounds started directly through MusicPlayer, because only those need to
    /// be destroyed explicitly.
    /// </summary>
    Dictionary<StoryLineMusic, GameObject> mgoNeedDelMusic;
    List<StoryLineMusic> mDelMusic;

    public StoryLineMusicMgr()
    {
        mMusic = new List<StoryLineMusic>();
        mgoNeedDelMusic = new Dictionary<StoryLineMusic, GameObject>();
        mDelMusic = new List<StoryLineMusic>();
    }

    public void AddMusic(StoryLineMusic music)
    {
        if (!mMusic.Contains(music))
        {
            mMusic.Add(music);
        }
    }

    public void RemoveMusic(StoryLineMusic music)
    {
        if (mMusic.Contains(music))
        {
            mMusic.Remove(music);
        }
    }

    /// <summary>
    /// Ignores a second object for a sound that is already tracked.
    /// </summary>
    public void AddNeedDelMusic(StoryLineMusic music, GameObject go)
    {
        if (!mgoNeedDelMusic.ContainsKey(music))
        {
            mgoNeedDelMusic.Add(music, go);
        }
    }

    /// <summary>
    /// Destroys the tracked sound object before forgetting it; untracked sounds are left alone.
    /// </summary>
    public void RemoveNeedDelMusic(StoryLineMusic music)
    {
        if (mgoNeedDelMusic.ContainsKey(music))
        {
            MusicPlayer.DestoryMusic(mgoNeedDelMusic[music]);
            mgoNeedDelMusic.Remove(music);
        }
    }

    /// <summary>
    /// Destroys every tracked looping sound, then empties all three collections.
    /// </summary>
    public void RemoveAll()
    {
        foreach (KeyValuePair<StoryLineMusic, GameObject> pair in mgoNeedDelMusic)
        {
            MusicPlayer.DestoryMusic(pair.Value);
        }

        mgoNeedDelMusic.Clear();
        mDelMusic.Clear();
        mMusic.Clear();
    }

    /// <summary>
    /// For ShowTime 3 and DurTm 5, the sound starts on the first call with t &gt; 3 and is removed
    /// on the first call with t &gt; 8. If t jumps past 8 in one step, it starts and is removed on
    /// the same call.
    /// </summary>
    public void Update(float t)
    {
        if (mMusic.Count == 0)
            return;

        foreach (StoryLineMusic music in mMusic)
        {
            if (t >  music.ShowTime)
            {
                if (!music.Played)
                {
                    // Sounds flagged StopBgMusic go through the scene loader, and their objects
                    // are not tracked here, so RemoveNeedDelMusic has nothing to destroy for them.
                    if (music.StopBgMusic)
                    {
                        UISceneLoading.Instance.StoryLineMusicTime(music.MusicName, music.Loop, true);
                    }
                    else
                    {
                        GameObject go;
                        go = MusicPlayer.StartPlayMusic(music.MusicName, music.Loop, music.Volume, true);
                        if (music.Loop)
                        {
                            // Only looping sounds are recorded. Played guards this Add, which
                            // would otherwise throw on a duplicate key.
                            mgoNeedDelMusic.Add(music, go);
                        }
                    }
                    music.Played = true;
                }

                if (t > music.DurTm + music.ShowTime)
                {
                    mDelMusic.Add(music);
                }
            }
        }

        // Removal is deferred because changing mMusic inside its own foreach would throw.
        foreach(StoryLineMusic music in mDelMusic)
        {
            RemoveNeedDelMusic(music);
            mMusic.Remove(music);
        }

        mDelMusic.Clear();

    }
}

/// <summary>
/// StoryLineShake类
/// </summary>
public class StoryLineShake
{
    /// <summary>
    /// mValve is the peak amplitude, mspeed scales how fast one pulse runs, and mDelay is the rest
    /// time between pulses.
    /// </summary>
    float mStartTm;
    float mValve;
    float mdurTm;
    float mDelay;
    float mCurShakeTm;
    float mspeed;
    float mcurDelay;

    /// <summary>
    /// mCurShakeTm and mcurDelay start at zero, so the first pulse begins as soon as the start time
    /// passes.
    /// </summary>
    public StoryLineShake(float startTm, float valve, float durTm, float delay, float speed)
    {
        mStartTm = startTm;
        mValve = valve;
        mdurTm = durTm;
        mDelay = delay;
        mspeed = speed;

    }

    /// <summary>
    /// The end bound is exclusive: a shake starting at 2 with a duration of 3 expires on the first
    /// call with t &gt; 5.
    /// </summary>
    public bool IsNeedToRemove(float t)
    {
        return t > (mdurTm + mStartTm);
    }

    public void Update(float STtm,GameObject shakeObj, Vector3 oriPos)
    {
        // Start and end follow the timeline value, but pulse progress uses Time.deltaTime, so
        // pulse speed depends on frame time and not on t.
        if (STtm > mStartTm)
        {
            // One pulse runs while mCurShakeTm goes from 0 to 1; with a speed of 0 it never
            // advances, and the offset stays at zero.
            if (1 > mCurShakeTm)
            {
                mCurShakeTm += Time.deltaTime*mspeed;
                // The vertical offset is sin(progress) times an amplitude that decays linearly. At
                // progress 0.5 with valve 2, this gives about 0.479 × 1 = 0.479. Mathf.Lerp
                // clamps, so an overshoot past 1 gives zero.
                shakeObj.transform.position = oriPos + new Vector3(0, Mathf.Sin(mCurShakeTm), 0) * Mathf.Lerp(mValve, 0, mCurShakeTm);
            }           
            else
            {
                // Between pulses the object rests at its original position until the delay has
                // built up.
                mcurDelay +=Time.deltaTime;
                // Resetting both counters starts another pulse, so pulses repeat every delay
                // period until the shake expires.
                if( mcurDelay >=mDelay)
                {
                    mcurDelay = 0;
                    mCurShakeTm = 0;
                }
                shakeObj.transform.position = oriPos;
            }
        }

        // Runs every call, including after expiry, so the shaken object is restored to its
        // original position once the shake's window has passed.
        if (IsNeedToRemove(STtm))
        {
            shakeObj.transform.position = oriPos;
        }
    }
}

/// <summary>
/// StoryLineShakeMgr类
/// </summary>
public class StoryLineShakeMgr
{
    /// <summary>
    /// Several active shakes each write an absolute position relative to mOriPos, so the one that
    /// runs last in the list decides the position for that frame.
    /// </summary>
    List<StoryLineShake> mlShake;
    List<StoryLineShake> mlDelShake;
    Vector3 mOriPos;
    GameObject mShakeObj;

    public StoryLineShakeMgr()
    {
        mlShake = new List<StoryLineShake>();
        mlDelShake = new List<StoryLineShake>();

    }

    /// <summary>
    /// The rest position is captured here; call this before any shake runs, or the rest point will
    /// include a shake offset.
    /// </summary>
    public void SetGameObject(GameObject go)
    {
        mShakeObj = go;
        if (mShakeObj)
        {
            mOriPos = mShakeObj.transform.position;
        }
    }

    public void AddShake(float startTm, float valve, float durTm, float delay, float speed)
    {
        StoryLineShake sls = new StoryLineShake(startTm, valve, durTm, delay, speed);
        // StoryLineShake does not override equality, so a fresh instance is never found, and every
        // call adds an entry.
        if (!mlShake.Contains(sls))
        {
            mlShake.Add(sls);
        }
    }

    public void RemoveShake(StoryLineShake sls)
    {
        if (mlShake.Contains(sls))
        {
            mlShake.Remove(sls);
        }
    }

    public void RemoveAll()
    {
        mlShake.RemoveRange(0,mlShake.Count);
    }

    public void Update(float t)
    {
        // Without a target object, nothing updates, and no expired shake is removed.
        if (!mShakeObj)
            return;

        foreach (StoryLineShake sls in mlShake)
        {
            sls.Update(t, mShakeObj, mOriPos);
            // Expiry is checked after the shake's own Update, so its final call has already
            // restored the rest position.
            if (sls.IsNeedToRemove(t))
            {
                mlDelShake.Add(sls);
            }
        }

        // Removal is deferred because changing mlShake inside the foreach above would throw.
        foreach (StoryLineShake sls in mlDelShake)
        {
            if (mlShake.Contains(sls))
            {
                mlShake.Remove(sls);
            }
        }

        mlDelShake.Clear();

    }

}
