/*
 * Keeps one floating health bar per battle unit. A lazily created singleton pops HpBarShow
 * components from a fixed-size pool, creating new ones from the UI prefab pool when it is empty,
 * and maps each HeroProperty to its bar. After InitShow, each bar follows its unit's head box and
 * faces the blood camera in LateUpdate, then fades. DeleteUI pushes a bar back onto the pool, or
 * destroys it when the pool is full; freeAll destroys every pooled and assigned bar. ShowOrHideHP
 * moves visible bars far away and later brings the same bars back.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 血量管理脚本
/// </summary>
public class MonsterHpBar
{
    static MonsterHpBar _script = null;
    /// <summary>
    /// Bars currently assigned, keyed by unit; each unit holds at most one.
    /// </summary>
    public Dictionary<HeroProperty, HpBarShow> m_allHPbar = new Dictionary<HeroProperty, HpBarShow>();
    /// <summary>
    /// Used as a stack: slots 0 to m_usPooSize-1 hold idle bars, and m_usPooSize is the top.
    /// </summary>
    private HpBarShow[] m_aryPool = null;
    private ushort m_usPooSize = 0;
    private GameObject go;
    /// <summary>
    /// Layer id resolved once, when the singleton is constructed.
    /// </summary>
    private int nLayer = LayerMask.NameToLayer("hurtEffect");
    /// <summary>
    /// Bars moved away by the latest hide call, restored by the next show call.
    /// </summary>
    private List<HpBarShow> _curShowHpPool = new List<HpBarShow>();
    public MonsterHpBar()
    {

    }

    public static MonsterHpBar Instance()
    {
        if (_script == null)
        {
            _script = new MonsterHpBar();
        }
        return _script;
    }
    //初始化显示血条.
    public void InitShow(HeroProperty target)
    {
        //新手教程没有血条..
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            return;
        }
        // The current boss gets no bar here; a boss id of 0 means no boss is set.
        int bossId = Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN).bossId;
        if (bossId != 0 && target.heroID == bossId)
        {
            return;
        }
        HpBarShow hp = absGetHeroHpBar(target);
        if (null == hp)
        {
            return;
        }
        hp.Init(target);
    }
    //预实例化
    public void preInstance(ushort num)
    {
        // Bars that fail to create are skipped, so m_usPooSize can end below num.
        m_usPooSize = 0;
        m_aryPool = new HpBarShow[num];
        for (ushort i = 0; i < num; i++)
        {
            HpBarShow br = newHPBar();
            if (null != br)
            {
                br.gameObject.SetActive(false);
                m_aryPool[m_usPooSize++] = br;
            }
        }
    }
    //创建血条
    private HpBarShow newHPBar()
    {
        // Parented to the UI root; absGetHeroHpBar re-parents it under the unit.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HPBar, Mgr.UI.Root.gameObject);
        if (null == go)
        {
            return null;
        }
        return go.AddComponent<HpBarShow>();
    }

    //获取血条
    private HpBarShow absGetHeroHpBar(HeroProperty pro)
    {
        if (null == pro)
        {
            return null;
        }
        // A unit that already has a bar gets the same one; only new assignments touch the pool.
        if (m_allHPbar.ContainsKey(pro))
        {
            return m_allHPbar[pro];
        }
        HpBarShow hb = null;
        if (m_usPooSize > 0 && null != m_aryPool)
        {
            // Pops the top of the pool; when the pool is empty a new bar is created below.
            hb = m_aryPool[m_usPooSize - 1];
            m_usPooSize--;
        }
        if (null == hb)
        {
            hb = newHPBar();
        }
        if (null != hb)
        {
            // The bar is parented to the unit's HP root, taken from m_aiFter or else from a
            // BaseUnitAI on the unit.
            BaseUnitAI ai = pro.m_aiFter;
            if (null == ai)
            {
                ai = pro.GetComponent<BaseUnitAI>();
            }
            hb.transform.parent = ai.m_HpRoot.transform;

            if (!hb.gameObject.activeSelf)
            {
                hb.gameObject.SetActive(true);
            }
        }
        // Layer is applied to the bar and all its children only when it differs, so recycled bars
        // skip the walk.
        if (hb.gameObject.layer != nLayer)
        {
            hb.gameObject.layer = nLayer;
            Transform[] tfs = hb.GetComponentsInChildren<Transform>(true);
            foreach (Transform i in tfs)
            {
                i.gameObject.layer = nLayer;
            }
        }
        m_allHPbar.Add(pro, hb);
        return hb;
    }
    private void detachHeroHpBar(HeroProperty pro)
    {
        if (null == pro)
        {
            return;
        }
        if (m_allHPbar.ContainsKey(pro))
        {
            HpBarShow hb = m_allHPbar[pro];
            if (null != hb)
            {
                // Returning a bar: clear its target, hide it and move it back under the UI root,
                // then push it onto the pool if there is room, otherwise destroy it.
                hb.detatch();
                hb.gameObject.SetActive(false);
                hb.transform.parent = Mgr.UI.Root.gameObject.transform;
                if (null != m_aryPool && m_usPooSize < m_aryPool.Length)
                {
                    m_aryPool[m_usPooSize] = hb;
                    m_usPooSize++;
                }
                else
                {
                    GameObject.DestroyImmediate(hb.gameObject);
                }
                m_allHPbar.Remove(pro);
            }
        }
    }
    public void freeAll()
    {
        if (null != m_aryPool)
        {
            // Only slots below m_usPooSize hold idle bars.
            for (ushort i = 0; i < m_usPooSize; i++)
            {
                if (null != m_aryPool[i])
                {
                    GameObject.DestroyImmediate(m_aryPool[i].gameObject);
                    m_aryPool[i] = null;
                }
            }
        }
        m_aryPool = null;
        m_usPooSize = 0;
        foreach (KeyValuePair<HeroProperty, HpBarShow> i in m_allHPbar)
        {
            if (null != i.Value)
            {
                GameObject.DestroyImmediate(i.Value.gameObject);
            }
        }
        m_allHPbar.Clear();
    }
    public void DeleteUI(HeroProperty target)
    {
        detachHeroHpBar(target);
    }

    public void ShowOrHideHP(bool active)
    {
        Vector3 v = Vector3.zero;
        // Hiding clears the remembered list, then moves each bar with UI info that isn't already
        // away to y = 10000 locally and stops its updates. Showing returns those bars to the local
        // origin and restarts updates.
        if (!active)
        {
            _curShowHpPool.Clear();
            v = new Vector3(0.0f, 10000.0f, 0.0f);
            foreach (KeyValuePair<HeroProperty, HpBarShow> i in m_allHPbar)
            {
                if (i.Value.m_UIInfo != null)
                {
                    if (i.Value.transform.localPosition != v)
                    {
                        i.Value.transform.localPosition = v;
                        i.Value.m_beRefresh = false;
                        _curShowHpPool.Add(i.Value);
                    }
                }
            }
        }
        else
        {
            foreach (HpBarShow i in _curShowHpPool)
            {
                if (null != i)
                {
                    if (i.transform.localPosition != v)
                    {
                        i.m_beRefresh = true;
                        i.transform.localPosition = v;
                    }
                }
            }


        }
    }
}

/// <summary>
/// 挂脚本的预设,主要用于显示血条
/// </summary>
public class HpBarShow : MonoBehaviour
{
    /// <summary>
    /// Seconds a bar stays fully visible after Init before fading.
    /// </summary>
    private const float keepTime = 3;   //持续时间.

    /// <summary>
    /// Anchor the bar follows, looked up through the unit's ObjectOption.
    /// </summary>
    public Transform m_headBox;
    public HeroProperty m_target;
    /// <summary>
    /// UI的一些信息
    /// </summary>
    public UI_HPBarUI m_UIInfo;
    /// <summary>
    /// Gates RefreshBar in LateUpdate; Init sets it, and detatch and the fade clear it.
    /// </summary>
    public bool m_beRefresh;

    private float _curKeep;
    private Transform m_Camera;

    /// <summary>
    /// Alpha drops by deltaTime / fadeout per frame, so from 1 it reaches 0 after about 0.7 s of
    /// frames.
    /// </summary>
    private float fadeout = 0.7f;
    private float _curAlpha = 1f;
    public void Init(HeroProperty target)
    {
        // m_UIInfo is fetched once; later inits of a pooled bar reuse it.
        if (!m_UIInfo)
        {
            Create(target);
        }
        attach(target);

        m_beRefresh = true;
        _curKeep = 0;

        _curAlpha = 1f;
        ChangeAlpha(_curAlpha);

        // Fill is curHP divided by maxHp.
        m_UIInfo.m_HPBar.value = m_target.curHP / m_target.maxHp;

        RoleStates state = target.GetComponent<RoleStates>();
        int isPlayer = state.isplayer ? 1 : 0;
        // The sprite name ends in 0 for non-players and 1 for players.
        m_UIInfo.m_Foreground_HPBar.spriteName = "battleblood_yy_1000" + isPlayer;

        SetHPBarColor();
    }

    /// <summary>
    /// 根据属于判定底色.
    /// </summary>
    private void SetHPBarColor()
    {
        //判定等级和角色等级的差值
        int mosterLv = (int)m_target.heroLevel;
        // Players show their name and own level; monsters take their level from the monster table
        // and show a name only for bosses. The level label colour depends on the gap to the role
        // level: within 10 either way, role more than 10 above, or unit more than 10 above. For
        // example, role 30 against unit 45 takes the third colour.
        string showName = string.Empty;
        if (m_target.monsterType == 0) //玩家
        {
            showName = m_target.heroName;
        }
        else
        {
            CData_Monster_Element monsterAttr = CData_Monster.GetInstance().GetValue_ByID(m_target.heroID);

            if (!monsterAttr.GetError())
            {
                mosterLv = monsterAttr.m_Level;

                //type 为BOSS的设置名字
                if (monsterAttr.m_MonsterType == (int)MonsterType.Boss)
                {
                    showName = m_target.heroName;
                }
            }
        }

        //等级名字赋值
        m_UIInfo.m_Label_name.text = showName;

        //差值平局值
        if (Mathf.Abs(UnitySystemConf.SystemData.m_ucLevel - mosterLv) <= 10)
        {
            Color mycolor = new Color(1f, 0.8862745f, 0.64705884f);
            m_UIInfo.m_Label_lv.color = mycolor;
        }
        else if (UnitySystemConf.SystemData.m_ucLevel - mosterLv > 10)
        {
            Color mycolor = new Color(0.6784314f, 1,0.4941177f);
            m_UIInfo.m_Label_lv.color = mycolor;
        }
        else if (mosterLv - UnitySystemConf.SystemData.m_ucLevel > 10)
        {
            Color mycolor = new Color(1, 0.1764706f, 0.1764706f);
            m_UIInfo.m_Label_lv.color = mycolor;
        }

        m_UIInfo.m_Label_lv.text = mosterLv.ToString();
    }

    private void Create(HeroProperty target)
    {
        //boold Image
        m_UIInfo = GetComponent<UI_HPBarUI>();
    }

    public void resetHeadbox()
    {
        if (null == m_target)
        {
            return;
        }
        // Without m_aiFter the head box keeps its previous value.
        BaseUnitAI ai = m_target.m_aiFter;
        if (null != ai)
        {
            ObjectOption option = ai.getOOption();
            if (null == option)
            {
                return;
            }
            m_headBox = option.headbox;
        }
    }

    public void attach(HeroProperty target)
    {
        // The head box is looked up only when the target changes.
        if (m_target != target)
        {
            m_target = target;
            resetHeadbox();
        }
    }
    public void detatch()
    {
        m_target = null;
        m_headBox = null;
        m_beRefresh = false;
    }
    //刷新血条..位置，朝向及数值..
    public void RefreshBar()
    {
        // A missing head box is retried every frame; until one is found the bar neither moves nor
        // fades.
        if (null == m_headBox)
        {
            resetHeadbox();
            if (null == m_headBox)
            {
                return;
            }
        }
        transform.position = m_headBox.position;

        //每次找寻inst只是为了让这个类与战斗main无直接关系
        if (!m_Camera)
        {
            // The camera is searched for each frame until found, then cached.
            if (null != BetterMain.s_BattleInst)
            {
                GameObject cam = BetterMain.s_BattleInst.blood_camar;
                if (cam != null)
                {
                    m_Camera = cam.transform;
                }
            }
        }
        if (m_Camera)
        {
            transform.rotation = m_Camera.rotation;
        }

        //渐隐.
        if (_curKeep < keepTime)
        {
            // The first keepTime seconds only accumulate time; after that the alpha drops each
            // frame.
            _curKeep += Time.deltaTime;
        }
        else
        {
            float rest = fadeout;
            rest -= Time.deltaTime;
            _curAlpha -= Time.deltaTime / fadeout;
            ChangeAlpha(_curAlpha);
            if (rest <= 0)
            {
                m_beRefresh = false;
            }
        }    
    }


    private void ChangeAlpha(float val)
    {
        m_UIInfo.m_Background_HPBar.alpha = val;
        m_UIInfo.m_Foreground_HPBar.alpha = val;
        m_UIInfo.m_Label_lv.alpha = val;
        m_UIInfo.m_Label_name.alpha = val;
    }
    void LateUpdate()
    {
        // LateUpdate runs after units move in Update, so the bar uses the head box's final
        // position for the frame.
        if (m_beRefresh)
        {
            RefreshBar();
        }
    }
}
