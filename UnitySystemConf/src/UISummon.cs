/*
 * Drives the summon panel, which has two views: a list of every pet group and a detail view for
 * one pet. InitView builds the list entries once from pet config. ActiveComplete then restores
 * whichever view beSummonInfoView selects. The list view shows level, experience and a rotating
 * model for owned pets, and a darkened model with a lock overlay for the rest. The detail view,
 * rebuilt by RefreshShow, shows required heroes, materials, halo bonuses, skill text, a model and
 * an effect. Models and effects load asynchronously through ResourceManager callbacks, are stored
 * in the m_SummonModel and m_SummonEffect dictionaries keyed by pet ID, and are destroyed on view
 * switches and in DeActive. CallSummon sends an open request, and CallSummonSucceed plays feedback
 * and refreshes the view after half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game;
//----------UI召唤------------
class UISummon : UIBasePanel
{
    /// <summary>
    /// Found on FrameObj in InitView; nearly every method dereferences it, so InitView must run
    /// before any view is shown.
    /// </summary>
    public UI_SummonUI m_UIInfo = null;
    /// <summary>
    /// Config row of the pet shown in the detail view, set by RefreshShow. The async callbacks
    /// CreateSummonModel and CreateSummonEffect read it when they fire, not when they were
    /// requested, so switching pets before a load completes attaches the result to the newer pet.
    /// </summary>
    public CData_Pet_Element m_CurSummonInfo = null;
    /// <summary>
    /// Count of the current pet's required heroes that the player owns; RefreshShow resets it to 0
    /// and counts them again on each call.
    /// </summary>
    int m_curHeroCount = 0;
    /// <summary>
    /// Background effect instance; RefreshShow requests its load only while this is still null.
    /// </summary>
    GameObject effectBg = null;
    /// <summary>
    /// Hold time compared against m_curPressTime in RefreshShowTip. It is private and never
    /// assigned in this class, so it stays 0 and the tip opens on the first Update after the press.
    /// </summary>
    float m_pressTime;
    float m_curPressTime;
    bool m_beShowTip;
    /// <summary>
    /// True while the detail view is shown; InitSummon sets it, and ShowSummonList and CloseView
    /// clear it. ActiveComplete reads it to decide which view to rebuild.
    /// </summary>
    bool beSummonInfoView = false;
    /// <summary>
    /// Pet ID of the last list entry clicked. RefreshSummon leaves it unchanged when the clicked
    /// object matches no entry, which is how RefreshSummon(null) redisplays the previous pet.
    /// </summary>
    int targetId = 0;
    /// <summary>
    /// Slot anchors for required-hero heads; RefreshShow parents the head for the i-th entry of
    /// m_NeedHero to the i-th slot.
    /// </summary>
    Transform[] _heroHeadPos = null;
    /// <summary>
    /// Sound object from CallSummonSucceed; it is destroyed before a replacement is started and
    /// again in DestorySummonEffect.
    /// </summary>
    GameObject _callSummonMusic = null;
    GameObject _canCallObj = null;
    List<SummonButton> m_SummonButton = new List<SummonButton>();

    /// <summary>
    /// One entry per pet group, created in InitView in the enumeration order of the pet config
    /// dictionary.
    /// </summary>
    List<SummonListInfo> m_summonList = new List<SummonListInfo>();
    /// <summary>
    /// Pool of required-hero head widgets reused across pets. It grows to the largest m_NeedHero
    /// length seen, and heads past the current pet's count are hidden.
    /// </summary>
    List<HeroHead> m_heroHead = new List<HeroHead>();

    /// <summary>
    /// Pool of material slots, one per ID/count pair in m_Material; ShowCallInfo grows it and hides
    /// unused slots.
    /// </summary>
    List<MaterialInfo> m_material = new List<MaterialInfo>();

    /// <summary>
    /// Instantiated models keyed by pet ID. List models and the detail model share this dictionary,
    /// so each view switch first calls DestorySummonModel to empty it.
    /// </summary>
    Dictionary<int, SummonModel> m_SummonModel = new Dictionary<int, SummonModel>();

    /// <summary>
    /// Instantiated detail-view effects keyed by pet ID; CreateModel hides the effects of other
    /// pets, and DestorySummonEffect destroys them all.
    /// </summary>
    Dictionary<int, GameObject> m_SummonEffect = new Dictionary<int, GameObject>();

    /// <summary>
    /// Pairs a model instance with the material read from its first render object at creation.
    /// SetActiveShader builds the locked look from a copy of this stored material, so the original
    /// can be restored later.
    /// </summary>
    class SummonModel
    {
        public GameObject m_model;
        public Material m_Material;
    }
    /// <summary>
    /// A required-hero head with its quality labels and their container. The first head takes the
    /// panel's own labels and moves them under its icon. Later heads are clones and locate their
    /// labels by child name.
    /// </summary>
    class HeroHead
    {
        public GameObject m_headIcon;

        public UILabel m_QuaLv;
        public UILabel m_QuaLv2;
        public GameObject m_QuaObj;
    }

    /// <summary>
    /// Pooled rows for halo attribute bonuses, indexed by the pair index into m_EnumAttr.
    /// </summary>
    List<AddPro> m_addPro = new List<AddPro>();

    /// <summary>
    /// Resource names loaded through ResourceManager.AddTaskLoad: the effect played on a successful
    /// call, the background effect, the call sound played through MusicPlayer, and the effect on
    /// the call button when calling is possible.
    /// </summary>
    string m_callEffect = "pet_getsuccess";
    string m_callEffect2 = "pet_getsuccess_star";
    string _callSummon = "Sounds/UI/herojinjie";
    string _canCallEffect = "SummonCanActive";

    public UISummon(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;       
    }


    /// <summary>
    /// Guide lookup: id must be a decimal integer string, and int.Parse throws on anything else
    /// once the list is non-empty. It returns the UI_SummonUI component on the list entry whose pet
    /// ID equals id, and falls back to the base lookup when no entry matches.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        for (int i = 0; i < m_summonList.Count; ++i)
        {
            SummonListInfo item = m_summonList[i];
            //找到图标
            if (item.m_ID == int.Parse(id))
            {
                UI_SummonUI obj = item.gameObject.GetComponent<UI_SummonUI>();
                return  (Component)obj;
            }
        }
        return base.GetGuideComponent(id, name);
    }


    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Applies the summon atlas first so the view about to be rebuilt uses it. It then redraws
    /// either the list or, when beSummonInfoView is still set, the previously selected pet through
    /// RefreshSummon(null).
    /// </summary>
    protected override void ActiveComplete() 
    {

        
        LoadAtlas();
        
        base.ActiveComplete();

        if (!beSummonInfoView)
        {
            ShowSummonList();
        }
        else
        {
            RefreshSummon(null);
        }

        // Hides any success cue text left over from an earlier call.
        showPetGetCue(false);
	}



    /// <summary>
    /// Gives back the atlas only if the panel was active. It then destroys every model, effect,
    /// sound and button effect held in the dictionaries and fields before the base teardown, and
    /// finally asks the UI manager to collect memory.
    /// </summary>
    public override void DeActive()
    {
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Summon);
        }
        DestorySummonModel();

        DestorySummonEffect();

        base.DeActive();

        Mgr.UI.GCMemory();
    }

    /// <summary>
    /// One-time setup: wires the button, drag, click and press handlers, builds the list entries,
    /// and converts the help text. Handlers are assigned with =, so each replaces any earlier
    /// listener on the same object.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_SummonUI>();
        SetScreenAdapt();
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = CloseView;
        UIEventListener.Get(m_UIInfo.m_Button_Close2).onClick = BacktoListView;

        UIEventListener.Get(m_UIInfo.m_Button_Summon).onClick = CallSummon;

        UIEventListener.Get(m_UIInfo.m_Label_ObserveModel.gameObject).onDrag = RotateModel;
        UIEventListener.Get(m_UIInfo.m_Label_ObserveModel.gameObject).onClick = ClickModel;

        UIEventListener.Get(m_UIInfo.m_Button_SummonLevelup).onClick = OpenSummonSkillUpView;

        UIEventListener.Get(m_UIInfo.m_Sprite_SummonSkillIcon.gameObject).onPress = ShowSkillTip;
        // Both objects are moved by -800 on local z with +=, so the shift adds up if this code
        // ever runs twice on the same instance.
        m_UIInfo.m_BuffAtt.transform.localPosition += new Vector3(0, 0, -800);
        m_UIInfo.m_GameObject_Help.transform.localPosition += new Vector3(0, 0, -800);
        UIEventListener.Get(m_UIInfo.m_Button_Help).onClick = ShowHelp;
        UIEventListener.Get(m_UIInfo.m_Button_CloseHelp).onClick = CloseHelp;

        // Pet config is grouped in nested dictionaries. The loop below takes only the first row of
        // each inner dictionary, so there is exactly one list entry per outer group.
        Dictionary<int, Dictionary<int, CData_Pet_Element>> allPets = CData_Pet.GetInstance().GetAll();

        _heroHeadPos = new Transform[]
        {
            m_UIInfo.m_Sprite_HeroHeadBG1.transform, 
            m_UIInfo.m_Sprite_HeroHeadBG2.transform,
            m_UIInfo.m_Sprite_HeroHeadBG3.transform,
            m_UIInfo.m_Sprite_HeroHeadBG4.transform,
            m_UIInfo.m_Sprite_HeroHeadBG5.transform,
            m_UIInfo.m_Sprite_HeroHeadBG6.transform
        };
        int count = 0;
        foreach (var list in allPets.Values)
        {
            foreach (var element in list.Values)
            {
                SummonListInfo item;
                GameObject go;
                // The first entry is the template m_Summon1 itself, given a SummonListInfo whose
                // fields point at the panel's widgets. Later entries are NGUITools.AddChild clones
                // of that template and carry the component as copied. The template must therefore
                // be set up before the first clone is made.
                if (count==0)
                {
                    go = m_UIInfo.m_Summon1;
                    item = go.AddComponent<SummonListInfo>();
                    item.m_button = m_UIInfo.m_Button_Summon1;
                    item.m_name = m_UIInfo.m_Label_Summon1;
                    item.m_headIcon = m_UIInfo.m_Background_Summon1;
                    item.m_select = m_UIInfo.m_Background_Summonselect;
                    item.m_LockView = m_UIInfo.m_GameObject_LockSummon;
                    item.m_ExpObj = m_UIInfo.m_GameObject_SummonExp;
                    item.m_EXPbar = m_UIInfo.m_SummonExp;
                    item.m_summonLv = m_UIInfo.m_Label_SummonLv;
                    item.m_curExp = m_UIInfo.m_Label_SummonExp;
                    item.m_buffObj = m_UIInfo.m_GameObject_SummonLBuff;
                    item.m_needExp = m_UIInfo.m_Label_SummonNextExp;
                    item.m_skillLv = m_UIInfo.m_Label_LBuffLv;
                    item.m_modelPos = m_UIInfo.m_GameObject_ModelPos;
                    item.m_RedPoint = m_UIInfo.m_Sprite_RedPoint;
                }
                else
                {
                    go = NGUITools.AddChild(m_UIInfo.m_SummonListPanel, m_UIInfo.m_Summon1);
                }
                // Re-fetched in both branches so the fields below are written through the
                // component actually on go.
                item = go.GetComponent<SummonListInfo>();
                item.m_ID = element.m_PetID;
                item.m_name.text = element.m_Name;
                item.m_headIcon.spriteName = element.m_PetHeadPic;
                // Entries are laid out 325 units apart starting at x = -375, e.g. counts 0, 1 and
                // 2 give -375, -50 and 275.
                go.transform.localPosition = new Vector3(-375 + 325 * count, 0, 0);
                m_summonList.Add(item);
                ++count;
                // Stops after the first row of this inner dictionary; see above.
                break;
            }
                
        }
        string tips = m_UIInfo.m_Label_HelpDec.text;
        // Line breaks are stored as the two characters "/n" in the label text and turned into real
        // newlines here; RefreshShow does the same for pet descriptions.
        tips = tips.Replace(@"/n", "\n");
        m_UIInfo.m_Label_HelpDec.text = tips;

    }

    /// <summary>
    /// Set once the original positions below have been captured. Every later SetScreenAdapt call
    /// offsets from these originals rather than from already shifted positions, so repeated calls
    /// do not drift.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    Vector3 m_Anchor_LeftVec3;
    Vector3 m_Anchor_RightVec3;
    Vector3 m_Anchor_BottomLeftVec3;
    Vector3 m_GameObject_SummonTopVec3;
    Vector3 m_GameObject_SummonButtonVec3;
	/// <summary>
	/// Does nothing before InitView or when the adapter uses camera FOV without full screen.
	/// Otherwise it shifts elements by the adapter deltas: title and top bar up by DeltaY, left
	/// anchor by +DeltaX, right anchor by -DeltaX, bottom-left by +DeltaX and -DeltaY, and the call
	/// button down by DeltaY. For example, with DeltaX 20, a left anchor at x -400 moves to -380
	/// and a right anchor at 400 moves to 380.
	/// </summary>
	public override void SetScreenAdapt()
	{
		if(m_UIInfo == null)
			return;
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
		if(!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
			return;
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
            m_Anchor_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_Anchor_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
            m_Anchor_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_GameObject_SummonTopVec3 = m_UIInfo.m_GameObject_SummonTop.transform.localPosition;
            m_GameObject_SummonButtonVec3 = m_UIInfo.m_GameObject_SummonButton.transform.localPosition;
        }
        Vector3 curVec3 = m_TopTitleVec3;
        float x = curVec3.x;
        float y = curVec3.y + adapt.m_fAdaptDeltaY;
        float z = curVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

        curVec3 = m_Anchor_LeftVec3;
        x = curVec3.x + adapt.m_fAdaptDeltaX;
        y = curVec3.y;
        z = curVec3.z;
        m_UIInfo.m_Anchor_Left.transform.localPosition = new Vector3(x, y, z);

        curVec3 = m_Anchor_RightVec3;
        x = curVec3.x - adapt.m_fAdaptDeltaX;
        y = curVec3.y;
        z = curVec3.z;
        m_UIInfo.m_Anchor_Right.transform.localPosition = new Vector3(x, y, z);

        curVec3 = m_Anchor_BottomLeftVec3;
        x = curVec3.x + adapt.m_fAdaptDeltaX;
        y = curVec3.y - adapt.m_fAdaptDeltaY;
        z = curVec3.z;
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = new Vector3(x, y, z);

        curVec3 = m_GameObject_SummonTopVec3;
        x = curVec3.x;
        y = curVec3.y + adapt.m_fAdaptDeltaY;
        z = curVec3.z;
        m_UIInfo.m_GameObject_SummonTop.transform.localPosition = new Vector3(x, y, z);

        curVec3 = m_GameObject_SummonButtonVec3;
        x = curVec3.x;
        y = curVec3.y - adapt.m_fAdaptDeltaY;
        z = curVec3.z;
        m_UIInfo.m_GameObject_SummonButton.transform.localPosition = new Vector3(x, y, z);
	}

    /// <summary>
    /// Shows the pet whose ID StaticMethod.GetCurPetID returns, or pet 1 when that returns 0.
    /// </summary>
    void ShowSummonView()
    {
        int moveToSummon = 0;
        if (StaticMethod.GetCurPetID() == 0)
        {
            moveToSummon = 1;
        }
        else
        {
            moveToSummon = StaticMethod.GetCurPetID();
        }
        RefreshShow(moveToSummon);
    }

    /// <summary>
    /// Assigns the summon atlas to each of these sprites; DeActive releases the atlas again.
    /// </summary>
    void LoadAtlas()
    {
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line0, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line1, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line2, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line3, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line4, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line5, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line6, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line7, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Front, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Middle, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Behind, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_DrogBox, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_StarPic, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_bg1, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_bg4, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Lineb, Enum_PrefabName.UI_Atlas_Summon);
    }

    /// <summary>
    /// Passes the shown pet's ID to the level-up frame, so RefreshShow must have set
    /// m_CurSummonInfo first.
    /// </summary>
    void OpenSummonSkillUpView(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SUMMONLEVELUP, m_CurSummonInfo.m_PetID, true);
    }

    /// <summary>
    /// Switches to the list layout and destroys detail models, since both views share
    /// m_SummonModel. Each entry is then redrawn. Pets present in LeadSummon's m_SummonInfo count
    /// as owned: they show level, experience and buff and open ShowSummon. The others show a lock
    /// overlay and open ShowLockSummon.
    /// </summary>
    void ShowSummonList()
    {
        beSummonInfoView = false;
        if (m_UIInfo.m_GameObject_Help.activeSelf)
        {
            m_UIInfo.m_GameObject_Help.SetActive(false);
        }
        if (m_UIInfo.m_Anchor_Left.activeSelf)
        {
            m_UIInfo.m_Anchor_Left.SetActive(false);
        }
        if (m_UIInfo.m_Anchor_Right.activeSelf)
        {
            m_UIInfo.m_Anchor_Right.SetActive(false);
        }
        if (m_UIInfo.m_Anchor_BottomLeft.activeSelf)
        {
            m_UIInfo.m_Anchor_BottomLeft.SetActive(false);
        }
        if (m_UIInfo.m_GameObject_TopTitle2.activeSelf)
        {
            m_UIInfo.m_GameObject_TopTitle2.SetActive(false);
        }
        if (!m_UIInfo.m_GameObject_TopTitle1.activeSelf)
        {
            m_UIInfo.m_GameObject_TopTitle1.SetActive(true);
        }
        if (!m_UIInfo.m_Anchor_Center.activeSelf)
        {
            m_UIInfo.m_Anchor_Center.SetActive(true);
        }
        

        DestorySummonModel();


        foreach (var item in m_summonList)
        {
            bool isActive = LeadSummon.Instance().m_SummonInfo.ContainsKey(item.m_ID);
            // Toggles the lock overlay only when its state is wrong, i.e. when it is visible for
            // an owned pet or hidden for an unowned one.
            if (item.m_LockView.activeSelf == isActive)
            {
                item.m_LockView.SetActive(!isActive);
            }
            if (item.m_buffObj.activeSelf != isActive)
            {
                item.m_buffObj.SetActive(isActive);
            }
            if (item.m_ExpObj.activeSelf != isActive)
            {
                item.m_ExpObj.SetActive(isActive);
            }
            if (isActive)
            {
                  // Also creates the list model, because beSummonInfoView was cleared above.
                  RefreshSummonList(item);
                  UIEventListener.Get(item.m_button).onClick = ShowSummon;
            }
            else
            {
                // Unowned pets still get a model; SetActiveShader gives it the dark outlined look.
                CreateListSummonModel(item);
                UIEventListener.Get(item.m_button).onClick = ShowLockSummon;
            }
                RefresgRedList(item);
        }
        
    }

    /// <summary>
    /// Destroys every stored model and empties the dictionary, so a later lookup by pet ID always
    /// reloads.
    /// </summary>
    void DestorySummonModel()
    {
        foreach (var item in m_SummonModel)
        {
            Destroy(item.Value.m_model);
        }
        m_SummonModel.Clear();
    }

    void DestorySummonEffect()
    {
        foreach (var item in m_SummonEffect)
        {
            Destroy(item.Value);
        }
        m_SummonEffect.Clear();

        if (_callSummonMusic)
        {
            Destroy(_callSummonMusic);
            _callSummonMusic = null;
        }

        if (_canCallObj)
        {
            Destroy(_canCallObj);
            _canCallObj = null;
        }

    }

    /// <summary>
    /// Shows the entry's red point exactly when StaticMethod.BeRedSummonByID reports the pet; the
    /// value is only written when it changes.
    /// </summary>
    void RefresgRedList(SummonListInfo petInfo)
    {
        bool BeRed = StaticMethod.BeRedSummonByID(petInfo.m_ID);
        if (petInfo.m_RedPoint.enabled != BeRed)
        {
            petInfo.m_RedPoint.enabled = BeRed;
        }
    }

    /// <summary>
    /// Refreshes the list entry with this pet ID; it does nothing when no entry has it.
    /// </summary>
    public void RefreshSummonList(int summonId)
    {
        foreach (var item in m_summonList)
        {
            if (item.m_ID == summonId)
            {
                RefreshSummonList(item);
                break;
            }
        }
    }

    /// <summary>
    /// Requires the pet in m_SummonInfo, since the dictionary indexer throws for a missing key.
    /// Progress is measured from the current level's threshold. For example, at level 3 with
    /// threshold 200, a level-4 threshold of 350 and 260 exp, the labels show 60 and 150 and the
    /// bar is 0.4.
    /// </summary>
    void RefreshSummonList(SummonListInfo item)
    {
        CCSMsgResponsePetInfo.PetInfo value = LeadSummon.Instance().m_SummonInfo[item.m_ID];
        item.m_summonLv.text = value.m_ucPetLevel.ToString();


        CData_PetExp_Element curPetExp = CData_PetExp.GetInstance().GetValue_ByPetLv(value.m_ucPetLevel);
        CData_PetExp_Element max = CData_PetExp.GetInstance().GetValue_ByPetLv(value.m_ucPetLevel+1);
        // At the highest level no next row exists, so the current row is used for both thresholds
        // and totalExp becomes 0.
        if (max.GetError())
        {
            max = CData_PetExp.GetInstance().GetValue_ByPetLv(value.m_ucPetLevel);
        }

        float curExp = value.m_uiPetExp - curPetExp.m_PetExp;
        int totalExp = max.m_PetExp - curPetExp.m_PetExp;

        item.m_curExp.text = curExp.ToString();
        item.m_needExp.text =totalExp.ToString();
        item.m_EXPbar.value = curExp / (float)totalExp;

        CData_Pet_Element petInfo = LeadSummon.Instance().Pet(item.m_ID);
        // The denominator here is the fixed value 30, while ShowSummonInfo reads its cap from
        // PetHaloMaxLevel.
        item.m_skillLv.text = "(" + petInfo.m_AttLv + "/30)";

        if (!beSummonInfoView)
        {
            CreateListSummonModel(item);
        }
    }

    /// <summary>
    /// Maps each list entry to the name of its model resource, computed once per entry. The load
    /// callback finds the entry by comparing the loaded object's name with these values, so the
    /// first entry with a matching name wins.
    /// </summary>
    Dictionary<SummonListInfo, string> _petModelPool = new Dictionary<SummonListInfo, string>();

    /// <summary>
    /// Resolves the model from the pet's hero skill: monster ID = m_SummonSkill - 1 + level, with
    /// level 1 for unowned pets. For example, a skill value of 5000 gives monster 5000 at level 1
    /// and 5002 at level 3. The name is cached, so a later level change does not change which list
    /// model is loaded.
    /// </summary>
    void CreateListSummonModel(SummonListInfo item)
    {
        if (!_petModelPool.ContainsKey(item))
        {
            int curSummonLv = 1;
            CData_Pet_Element petInfo = LeadSummon.Instance().Pet(item.m_ID);
            CData_Skill_Element skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(petInfo.m_AddHeroSkill);
            if (LeadSummon.Instance().m_SummonInfo.ContainsKey(item.m_ID))
            {
                CCSMsgResponsePetInfo.PetInfo curPetCsvInfo = LeadSummon.Instance().m_SummonInfo[item.m_ID];
                if (LeadSummon.Instance().m_SummonInfo.ContainsKey(item.m_ID))
                {
                    curSummonLv = curPetCsvInfo.m_ucPetLevel;
                }
            }
            CData_Monster_Element skillsummonInfo = CData_Monster.GetInstance().GetValue_ByID(skillInfo.m_SummonSkill - 1 + curSummonLv);
            CData_MonsterModle_Element monsterInfo = CData_MonsterModle.GetInstance().GetValue_ByModleID(skillsummonInfo.m_ModleID);

            _petModelPool.Add(item, monsterInfo.m_UnitName);
        }
        // A load is requested on every call, even when the name is cached; the callback replaces
        // any model already stored for that pet.
        ResourceManager.Instance.AddTaskLoad(_petModelPool[item], CreateListSummonModel);
    }

    /// <summary>
    /// Load callback for list models; it logs a warning and returns when the load produced no
    /// object.
    /// </summary>
    void CreateListSummonModel(UnityEngine.Object obj)
    {
        if (!obj)
        {
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }

        SummonListInfo item = null;
        foreach (var sl in _petModelPool)
        {
            if (obj.name == sl.Value)
            {
                item = sl.Key;
                break;
            }
        }

        CData_Pet_Element petInfo = LeadSummon.Instance().Pet(item.m_ID);
              
        GameObject summon = Instantiate(obj) as GameObject;
        summon.name = obj.name;
        // Every child is put on the GameUI layer so the model renders with the interface.
        foreach (var item2 in summon.GetComponentsInChildren<Transform>())
        {
            item2.gameObject.layer = (int)GameLayer.GameUI;
        }
        // List models use 82% of the configured scale, e.g. m_ModelScale 1.5 gives 1.23.
        summon.transform.localScale = Vector3.one * petInfo.m_ModelScale * 0.82f;
        summon.transform.parent = item.m_modelPos.transform;
        summon.transform.localPosition = Vector3.zero;
        summon.transform.localRotation = Quaternion.Euler(new Vector3(0, petInfo.m_ModelAngle, 0));
        summon.transform.animation.Play("fight_idle");
        summon.transform.animation.wrapMode = WrapMode.Loop;
        // Adjusts render order relative to the entry's name label so the model and the label draw
        // in a fixed order.
        ChangeRenderQueue.SetGoBeforeTarget(summon, item.m_name);
        int id = item.m_ID;
        SummonModel model = new SummonModel();
        model.m_model = summon;
        model.m_Material = summon.GetComponent<ObjectOption>().renderObject[0].renderer.material;
        // Destroys the older instance for the same pet so repeated loads leave only the newest
        // model.
        if (m_SummonModel.ContainsKey(id))
        {
            Destroy(m_SummonModel[id].m_model);
        }
        m_SummonModel[id] = model;
        // Applies the normal or locked material according to whether the pet is active.
        SetActiveShader(id);
        foreach (var item2 in m_SummonButton)
        {
            if (item2.m_ID != id)
            {
                item2.m_button.GetComponent<UIButton>().isEnabled = true;
                item2.m_select.enabled = false;
            }
        }
    }

    /// <summary>
    /// ShowSummon and ShowLockSummon differ only in the flag passed to InitSummon, which selects
    /// the owned or locked detail widgets. RefreshSummon then finds the pet from the clicked
    /// button.
    /// </summary>
    void ShowSummon(GameObject go = null)
    {
        InitSummon(true);
        RefreshSummon(go);
    }

    /// <summary>
    /// Maps a list button to its pet ID and rebuilds the detail view. When go matches nothing, the
    /// previous targetId is used, and a targetId of 0 does nothing.
    /// </summary>
    void RefreshSummon(GameObject go)
    {
        foreach (var item in m_summonList)
        {
            if (item.m_button == go)
            {
                targetId = item.m_ID;
                break;
            }
        }
        if (targetId != 0)
        {
            RefreshShow(targetId);
        }
    }



    void ShowLockSummon(GameObject go = null)
    {
        InitSummon(false);
        RefreshSummon(go);
    }

    /// <summary>
    /// Switches the layout to the detail view, shows the owned or locked variant of each widget,
    /// and destroys the list models so they do not stay in m_SummonModel.
    /// </summary>
    void InitSummon(bool beActive)
    {
        beSummonInfoView = true;

        if (m_UIInfo.m_GameObject_TopTitle1.activeSelf)
        {
            m_UIInfo.m_GameObject_TopTitle1.SetActive(false);
        }
        if (m_UIInfo.m_Anchor_Center.activeSelf)
        {
            m_UIInfo.m_Anchor_Center.SetActive(false);
        }
        if (!m_UIInfo.m_GameObject_TopTitle2.activeSelf)
        {
            m_UIInfo.m_GameObject_TopTitle2.SetActive(true);
        }
        if (!m_UIInfo.m_Anchor_Left.activeSelf)
        {
            m_UIInfo.m_Anchor_Left.SetActive(true);
        }
        if (!m_UIInfo.m_Anchor_Right.activeSelf)
        {
            m_UIInfo.m_Anchor_Right.SetActive(true);
        }
        if (!m_UIInfo.m_Anchor_BottomLeft.activeSelf)
        {
            m_UIInfo.m_Anchor_BottomLeft.SetActive(true);
        }

        if (m_UIInfo.m_GameObject_SummonLock.activeSelf == beActive)
        {
            m_UIInfo.m_GameObject_SummonLock.SetActive(!beActive);
        }
        if (m_UIInfo.m_GameObject_SummonDec.activeSelf != beActive)
        {
            m_UIInfo.m_GameObject_SummonDec.SetActive(beActive);
        }
        if (m_UIInfo.m_Label_SummonLevel.gameObject.activeSelf != beActive)
        {
            m_UIInfo.m_Label_SummonLevel.gameObject.SetActive(beActive);
        }
        if (m_UIInfo.m_Label_SummonNoPet.gameObject.activeSelf == beActive)
        {
            m_UIInfo.m_Label_SummonNoPet.gameObject.SetActive(!beActive);
        }
        if (m_UIInfo.m_Button_SummonLevelup.activeSelf != beActive)
        {
            m_UIInfo.m_Button_SummonLevelup.SetActive(beActive);
        }
        if (m_UIInfo.m_GameObject_SummonAtt.activeSelf != beActive)
        {
            m_UIInfo.m_GameObject_SummonAtt.SetActive(beActive);
        }

        DestorySummonModel();
    }
    
    /// <summary>
    /// Rebuilds the whole detail view for one pet. It sets m_CurSummonInfo, lays out required-hero
    /// heads with quality labels, and chooses between the full info block and the call block. It
    /// then fills the skill labels and starts the effect load and the model display. Callbacks
    /// started here depend on m_CurSummonInfo staying on this pet until they fire.
    /// </summary>
    public void RefreshShow(int summonID)
    {
        m_curHeroCount = 0;
        m_CurSummonInfo = LeadSummon.Instance().Pet(summonID);
        // Whether the pet is active controls the quality labels, which description is shown, the
        // info block and the material used by SetActiveShader.
        bool beActive = LeadSummon.Instance().GetPetActive(summonID);

        if (m_UIInfo.m_GameObject_summonskilltip.activeSelf)
        {
            m_UIInfo.m_GameObject_summonskilltip.SetActive(false);
        }
        // Config lookups here return a row flagged by GetError rather than null, so the check has
        // to come after the call.
        if (m_CurSummonInfo.GetError())
        {
            ILog.WarnFormat("error---cannot find summonId{0}", summonID);
            return;
        }
        for (int i = 0; i < m_CurSummonInfo.m_NeedHero.Length; i++)
        {
            if (m_heroHead.Count <= i)
            {
                GameObject headIcon;
                HeroHead heroHead = new HeroHead();
                // The first head comes from the prefab pool under HeroSign, and the panel's
                // quality widgets are moved under it. Later heads are clones of it, so they
                // contain copies of those widgets, which the else branch finds by name.
                if (i == 0)
                {
                    headIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_UIInfo.m_GameObject_HeroSign);
                    headIcon.AddComponent<UIherohead>();
                    if (!headIcon)
                    {
                        ILog.WarnFormat("error,<UI_HeroHead2> asset lose");
                        return;
                    }
                    heroHead.m_headIcon = headIcon;
                    heroHead.m_QuaLv = m_UIInfo.m_Label_HeroQualityValue;
                    heroHead.m_QuaLv2 = m_UIInfo.m_Label_HeroQualityValueNum;
                    heroHead.m_QuaObj = m_UIInfo.m_GameObject_HeroQualityValueMain;
                    heroHead.m_QuaObj.transform.parent = heroHead.m_headIcon.transform;
                    heroHead.m_QuaObj.transform.localPosition = Vector3.zero;

                    UI_HeroHead2UI headUI = headIcon.GetComponent<UI_HeroHead2UI>();
                    headUI.m_Label_lv.gameObject.SetActive(false);
                    headUI.m_Sprite_lvbg.gameObject.SetActive(false);
                    headUI.m_Sprite_HeroOc.enabled = false;
                    headUI.m_Sprite_StarLv.enabled = false;
                }
                else
                {
                    heroHead.m_headIcon = Object.Instantiate(m_heroHead[0].m_headIcon) as GameObject;
                    heroHead.m_headIcon.transform.parent = m_UIInfo.m_GameObject_HeroSign.transform;

                    heroHead.m_QuaObj = heroHead.m_headIcon.transform.FindChild("m_GameObject_HeroQualityValueMain").gameObject;
                    heroHead.m_QuaLv = heroHead.m_QuaObj.transform.FindChild("m_Label_HeroQualityValue").GetComponent<UILabel>();
                    heroHead.m_QuaLv2 = heroHead.m_QuaObj.transform.FindChild("m_Label_HeroQualityValueNum").GetComponent<UILabel>(); ;
                }
                UIEventListener.Get(heroHead.m_headIcon).onClick = ClickHead;
                m_heroHead.Add(heroHead);
            }

            // Owned required heroes are counted so the info block can appear only when all of them
            // are owned.
            int heroId = m_CurSummonInfo.m_NeedHero[i];
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                ++m_curHeroCount;
            }
            GameObject go = m_heroHead[i].m_headIcon;
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            go.GetComponent<UIherohead>().SetHeroHead(heroId);
            go.transform.parent = _heroHeadPos[i];
            go.transform.localPosition = Vector3.zero;
            // Heads are parented to their slot, centred and shown at 65% scale.
            go.transform.localScale = Vector3.one * 0.65f;

            CData_AttributeName_Element AttQualityTitle = new CData_AttributeName_Element();
            CData_AttributeName_Element AttQualityName = new CData_AttributeName_Element();
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                // Quality is rounded down to a multiple of ten to build config keys. For example,
                // 57 gives 50 and the keys "HeroQualityScore50" and "HeroQualityScoreNum50".
                // Unowned heroes keep the freshly constructed elements, so their labels receive
                // those elements' default names.
                int HeroQualityScore = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality / 10 * 10;
                AttQualityTitle = DataHelper.GetValue_ByIndex_AttributeName("HeroQualityScore" + HeroQualityScore);
                AttQualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQualityScoreNum" + HeroQualityScore);
            }



            m_heroHead[i].m_QuaLv.text = AttQualityTitle.m_Name;
            m_heroHead[i].m_QuaLv2.text = AttQualityName.m_Name;

            // Quality labels are shown only for an active pet.
            if (m_heroHead[i].m_QuaObj.activeSelf != beActive)
            {
                m_heroHead[i].m_QuaObj.SetActive(beActive);
            }


            
        }
        // Hides pooled heads beyond this pet's number of required heroes.
        for (int i = m_CurSummonInfo.m_NeedHero.Length; i < m_heroHead.Count; i++)
        {
            if (m_heroHead[i].m_headIcon.activeSelf)
            {
                m_heroHead[i].m_headIcon.SetActive(false);
            }
        }
        m_UIInfo.m_Sprite_StarPic.spriteName = m_CurSummonInfo.m_BgPicture;
        string dec = string.Empty;
        if (beActive)
        {
            dec = m_CurSummonInfo.m_Dis.Replace(@"/n", "\n");
        }
        else
        {
            dec = m_CurSummonInfo.m_NoActiveDis.Replace(@"/n", "\n");
        }
        m_UIInfo.m_Label_SummonInfo.text = dec;
        // The full info block needs every required hero owned and the pet active; any other case
        // shows the call block with its requirements.
        if (m_curHeroCount == m_CurSummonInfo.m_NeedHero.Length && beActive)
        {
            ShowSummonInfo();            
        }
        else
        {
            ShowCallInfo();
        }
        
        //召唤师名字
        m_UIInfo.m_Label_SummonName.text = m_CurSummonInfo.m_Name;
        //召唤师技能
        CData_Skill_Element skillItemAll = CData_Skill.GetInstance().GetValue_BySkillID(m_CurSummonInfo.m_AddPetSkill);
        m_UIInfo.m_Label_SummonSkillName.text = skillItemAll.m_SkillName;
        m_UIInfo.m_Label_SummonSkillIconName.text = skillItemAll.m_SkillName;
        m_UIInfo.m_Sprite_SummonSkillIcon.spriteName = skillItemAll.m_SkillIcon;
        int level = 0;
         //召唤师等级
        if (LeadSummon.Instance().m_SummonInfo.ContainsKey(m_CurSummonInfo.m_PetID))
        {
            level = LeadSummon.Instance().m_SummonInfo[m_CurSummonInfo.m_PetID].m_ucPetLevel;
        }
        // Owned pets use their current level for the tip and all other pets use level 0.
        m_UIInfo.m_Label_summonskilltipText.text =  StaticMethod.ShowSkillAllTip(m_CurSummonInfo.m_AddPetSkill, level);
        //召唤effect
        ResourceManager.Instance.AddTaskLoad(m_CurSummonInfo.m_ModelEffect, CreateSummonEffect);
        //召唤模型
        CreateModel();

        // The background effect is requested only while none exists.
        if (!effectBg)
        {
            ResourceManager.Instance.AddTaskLoad(m_callEffect2, CreateCallEffect2);
        }
        //关闭
        CloseHelp(null);
        
    }

    /// <summary>
    /// Press handler for the skill icon: a press starts the hold timer read by RefreshShowTip, and
    /// a release hides the tip and stops the timer.
    /// </summary>
    void ShowSkillTip(GameObject go, bool bePress)
    {
        if (bePress)
        {
            m_curPressTime = 0;
            m_beShowTip = true;
        }
        else 
        {
            if (m_UIInfo.m_GameObject_summonskilltip.activeSelf)
            {
                m_UIInfo.m_GameObject_summonskilltip.SetActive(false);
            }
            m_beShowTip = false;
        }
    }

    /// <summary>
    /// Runs every Update. It accumulates frame time while the icon is held and, once the threshold
    /// is reached, clears the flag so the tip opens once per press. The scale tween is restarted
    /// from its beginning.
    /// </summary>
    private void RefreshShowTip()
    {
        if (m_beShowTip)
        {
            m_curPressTime += Time.deltaTime;
            if (m_curPressTime >= m_pressTime)
            {
                m_beShowTip = false;
                if (!m_UIInfo.m_GameObject_summonskilltip.activeSelf)
                {
                    m_UIInfo.m_GameObject_summonskilltip.SetActive(true);
                    TweenScale twScale = m_UIInfo.m_GameObject_summonskilltip.GetComponent<TweenScale>();
                    twScale.ResetToBeginning();
                    twScale.PlayForward();
                }
            }
        }
    }

    /// <summary>
    /// Maps the clicked head's index to the hero ID in m_NeedHero; an unmatched click leaves heroId
    /// at 0. Owned heroes open the hero detail on its evolution page. Otherwise the source view
    /// opens for the first cost item of the hero's add row, and nothing happens when that row is
    /// missing.
    /// </summary>
    void ClickHead(GameObject go)
    {
        int heroId = 0;
        for (int i = 0; i < m_heroHead.Count; i++)
        {
            if (m_heroHead[i].m_headIcon == go)
            {
                heroId = m_CurSummonInfo.m_NeedHero[i];
                break;
            }
        }
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            OpenHeroInfo.Instance().OpenHeroView(heroId);
			UIHeroDetailInfo heroDetailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
			heroDetailInfo.OpenHeroEvolution();
        }
        else
        {
            CData_HeroAdd_Element itemAdd = CData_HeroAdd.GetInstance().GetValue_ByID(heroId);
            if (itemAdd.GetError())
            {
                return;
            }
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, itemAdd.m_CostItemID1);
        }
    }

    /// <summary>
    /// Shows the current pet's model. When none is stored, it looks up the monster as m_SummonSkill
    /// - 1 + level, shows its attack and starts an async load. When one is stored, it reuses it at
    /// local z 2000 with the configured angle and looping idle animation. Every other pet's model
    /// and effect is then parked at world position (10000, 10000, 10000) instead of being
    /// destroyed.
    /// </summary>
    void CreateModel()
    {
        int summonId = m_CurSummonInfo.m_PetID;
        if (!m_SummonModel.ContainsKey(summonId))
        {
            

            CData_Skill_Element skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(m_CurSummonInfo.m_AddHeroSkill);
            if (skillInfo.GetError())
            {
                ILog.Debug("error---cannot find skill id=" + m_CurSummonInfo.m_AddHeroSkill);
                return;
            }
            int level = 1;
            if (LeadSummon.Instance().m_SummonInfo.ContainsKey(summonId))
            {
                CCSMsgResponsePetInfo.PetInfo curPetCsvInfo = LeadSummon.Instance().m_SummonInfo[m_CurSummonInfo.m_PetID];
                level = curPetCsvInfo.m_ucPetLevel;
            }

            CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(skillInfo.m_SummonSkill - 1 + level);
            CData_MonsterModle_Element monsterInfo = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
            // Both the monster row and its model row must exist before a load is started.
            if (monster.GetError() || monsterInfo.GetError())
            {
                ILog.WarnFormat("error---cannot find monster id={0}", skillInfo.m_SummonSkill);
                return;
            }
            CData_AttributeName_Element Att = DataHelper.GetValue_ByIndex_AttributeName("Att");
            m_UIInfo.m_Label_SAttName1.text = Att.m_Name;
            m_UIInfo.m_Label_SAttNum1.text = monster.m_Att.ToString();

            foreach (var item in m_SummonButton)
            {
                item.m_button.GetComponent<UIButton>().isEnabled = false;
                item.m_select.enabled = true;
            }
            ResourceManager.Instance.AddTaskLoad(monsterInfo.m_UnitName, CreateSummonModel);
        }
        else
        {
            foreach (var item in m_SummonButton)
            {
                if (item.m_ID != summonId)
                {
                    item.m_button.GetComponent<UIButton>().isEnabled = true;
                    item.m_select.enabled = false;
                }
                else
                {
                    item.m_button.GetComponent<UIButton>().isEnabled = false;
                    item.m_select.enabled = true;
                }
            }

            // Reusing a stored model also reads this pet's stored effect, so both must already
            // exist.
            m_SummonEffect[summonId].transform.localPosition = new Vector3(0, 0, 2000);

            GameObject summon = m_SummonModel[summonId].m_model;
            summon.transform.localPosition = new Vector3(0, 0, 2000);
            summon.transform.localRotation = Quaternion.Euler(new Vector3(0, m_CurSummonInfo.m_ModelAngle, 0));
            summon.transform.animation.Play("fight_idle");
            summon.transform.animation.wrapMode = WrapMode.Loop;
            SetActiveShader(summonId);
        }

        foreach (var item in m_SummonModel)
        {
            if (item.Key!=summonId)
            {
                item.Value.m_model.transform.position = Vector3.one*10000;
            }
        }
        foreach (var item in m_SummonEffect)
        {
            if (item.Key != summonId)
            {
                item.Value.transform.position = Vector3.one * 10000;
            }
        }
    }

    /// <summary>
    /// Load callback for the detail model. It scales and rotates the model from m_CurSummonInfo as
    /// it is when the load completes and parents it under the model node. The model is stored only
    /// when the pet has no entry yet.
    /// </summary>
    void CreateSummonModel(UnityEngine.Object obj)
    {
        if (!obj)
        {
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }

        GameObject summon = Instantiate(obj) as GameObject;
        summon.name = obj.name;
        foreach (var item in summon.GetComponentsInChildren<Transform>())
        {
            item.gameObject.layer = (int)GameLayer.GameUI;
        }
        summon.transform.localScale = Vector3.one * m_CurSummonInfo.m_ModelScale;
        summon.transform.parent = m_UIInfo.m_GameObject_SummonModel.transform;
        summon.transform.localPosition = Vector3.zero;
        summon.transform.localRotation = Quaternion.Euler(new Vector3(0, m_CurSummonInfo.m_ModelAngle, 0));
        summon.transform.animation.Play("fight_idle");
        summon.transform.animation.wrapMode = WrapMode.Loop;

        ChangeRenderQueue.SetGoBeforeTarget(summon, m_UIInfo.m_Label_SummonName);
        int reggedSummonId = m_CurSummonInfo.m_PetID;
        SummonModel summonModel = new SummonModel();
        summonModel.m_model = summon;
        summonModel.m_Material = summon.GetComponent<ObjectOption>().renderObject[0].renderer.material;
        if (!m_SummonModel.ContainsKey(reggedSummonId))
        {
            m_SummonModel.Add(reggedSummonId, summonModel);
        }

        SetActiveShader(reggedSummonId);

        foreach (var item in m_SummonButton)
        {
            if (item.m_ID != reggedSummonId)
            {
                item.m_button.GetComponent<UIButton>().isEnabled = true;
                item.m_select.enabled = false;
            }
        }
    }

    /// <summary>
    /// Does nothing when the pet has no stored model. An active pet gets its original material
    /// back. Otherwise a copy of that material is switched to the outline shader, with _Color black
    /// at alpha 195/255 (about 0.76) and the outline alpha set to 0. Working on a copy keeps the
    /// stored material intact so the normal look can be restored.
    /// </summary>
    void SetActiveShader(int sumId)
    {
        if (!m_SummonModel.ContainsKey(sumId))
            return;
        bool beActive = LeadSummon.Instance().GetPetActive(sumId);
        SummonModel value = m_SummonModel[sumId];
        Material material;
        if (beActive)
        {
            material = value.m_Material;
        }
        else
        {
            material = new Material(value.m_Material);
            material.shader = Shader.Find("MatCap/Detail Outlined Alpha");
            material.SetVector("_Color", new Color(0, 0, 0, 195.0f / 255.0f));
            Color tempColor = material.GetColor("_OutlineColor");
            tempColor.a = 0;
            material.SetVector("_OutlineColor", tempColor);
        }
        value.m_model.GetComponent<ObjectOption>().renderObject[0].renderer.material = material;
    }

    /// <summary>
    /// Load callback for the pet effect. An existing effect with the same name is kept and the new
    /// load is ignored. One with a different name is destroyed and replaced. The effect is created
    /// tilted by -15 degrees on x, then parented and centred.
    /// </summary>
    void CreateSummonEffect(UnityEngine.Object obj)
    {
        if (!obj)
        {
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }
        int summonId = m_CurSummonInfo.m_PetID;
        if (m_SummonEffect.ContainsKey(summonId))
        {
            if (m_SummonEffect[summonId].name == obj.name)
            {
                return;
            }
            Destroy(m_SummonEffect[summonId]);
            m_SummonEffect.Remove(summonId);
        }
        GameObject effect = Instantiate(obj, Vector3.zero, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        effect.name = obj.name;
        foreach (var item in effect.GetComponentsInChildren<Transform>())
        {
            item.gameObject.layer = (int)GameLayer.GameUI;
        }
        effect.transform.parent = m_UIInfo.m_GameObject_SummonModel.transform;
        effect.transform.localPosition = Vector3.zero;

        ChangeRenderQueue.SetGoBeforeTarget(effect, m_UIInfo.m_Label_SummonName);
        m_SummonEffect.Add(summonId, effect);
    }

    /// <summary>
    /// Fills the owned pet's info block and requires the pet in m_SummonInfo. It compares the
    /// current halo row with the next one, found by AttLv + 1; at the top level the current row is
    /// reused for both.
    /// </summary>
    void ShowSummonInfo()
    {
        if (m_UIInfo.m_Label_SummonNoPet.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_SummonNoPet.gameObject.SetActive(false);
        }
        m_UIInfo.m_GameObject_SummonLock.SetActive(false);
        m_UIInfo.m_GameObject_SummonDec.SetActive(true);

        CCSMsgResponsePetInfo.PetInfo curPetCsvInfo = LeadSummon.Instance().m_SummonInfo[m_CurSummonInfo.m_PetID];

        m_UIInfo.m_Label_SummonLevelNum.text = curPetCsvInfo.m_ucPetLevel.ToString();

        m_UIInfo.m_Sprite_SummonBuffIcon.spriteName = m_CurSummonInfo.m_SkillIcon;
        m_UIInfo.m_Label_SummonBuffName.text = m_CurSummonInfo.m_HaloSkillName;

        int nextLv = m_CurSummonInfo.m_AttLv + 1;
        CData_Pet_Element upCsvInfo2 = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(m_CurSummonInfo.m_PetID, nextLv);
        if (upCsvInfo2.GetError())
        {
            nextLv--;
            upCsvInfo2 = m_CurSummonInfo;
        }
        m_UIInfo.m_Label_BuffNextLvNeedValue.text = upCsvInfo2.m_HeroQualityValue.ToString();


        // Sums quality / 10 over the heroes listed in the next-level row. For example, qualities
        // 57, 43 and 80 give 5 + 4 + 8 = 17, which is then capped at PetHaloMaxLevel.
        int heroLevel = 0;
        for (int i = 0; i < upCsvInfo2.m_NeedHero.Length; i++)
        {
            int id = upCsvInfo2.m_NeedHero[i];
            int hQ = UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality / 10;
            heroLevel += hQ;
        }
        // All three position sprites are dimmed to 40/255 (about 0.16) alpha. Position types 1, 2
        // and 3 light the front, middle and back sprites fully, and other values change nothing.
        float a = 40.0f / 255;
        m_UIInfo.m_Sprite_Front.alpha = a;
        m_UIInfo.m_Sprite_Middle.alpha = a;
        m_UIInfo.m_Sprite_Behind.alpha = a;

        for (int i = 0; i < upCsvInfo2.m_HaloPosType.Length; i++)
        {
            switch (upCsvInfo2.m_HaloPosType[i])
            {
                case 1:
                    m_UIInfo.m_Sprite_Front.alpha = 1;
                    break;
                case 2:
                    m_UIInfo.m_Sprite_Middle.alpha = 1;
                    break;
                case 3:
                    m_UIInfo.m_Sprite_Behind.alpha = 1;
                    break;
                default:

                    break;
            }
        }

        string totalLv = string.Empty;
        int curLevel = 0;
        int maxLv = 0;
        // When PetHaloMaxLevel is missing, maxLv stays 0, and every capped level below then shows
        // 0.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PetHaloMaxLevel");
        if (!element.GetError())
        {
            maxLv = int.Parse(element.m_Value);
        }
        if (heroLevel>maxLv)
        {
            heroLevel = maxLv;
        }
        m_UIInfo.m_Label_HeroTotalValue.text = "(" + heroLevel + ")";



        m_UIInfo.m_Label_SummonBuffLevelNum.text = heroLevel.ToString();
        m_UIInfo.m_Label_UpBuffLevelNameNow.text = m_CurSummonInfo.m_HaloSkillName;
        m_UIInfo.m_Label_UpBuffLevelNameNext.text = m_CurSummonInfo.m_HaloSkillName;

        curLevel = m_CurSummonInfo.m_AttLv;
        if (curLevel>maxLv)
        {
            curLevel = maxLv;
        }
        totalLv = "(" + curLevel + "/" + maxLv + ")";
        m_UIInfo.m_Label_UpBuffLevelNumNow.text = totalLv;

        curLevel = upCsvInfo2.m_AttLv;
        if (curLevel > maxLv)
        {
            curLevel = maxLv;
        }
        totalLv = "(" + curLevel + "/" + maxLv + ")";
        m_UIInfo.m_Label_UpBuffLevelNumNext.text = totalLv;

        // m_EnumAttr holds (attribute, value) pairs, so i advances by 2 and j = i / 2 is the row
        // index. Rows sit 28 units apart, e.g. j = 2 at y = -56. Pairs whose attribute is 0 are
        // skipped and their row is left as it was.
        for (int i = 0; i < upCsvInfo2.m_EnumAttr.Length; i = i + 2)
        {
            if (upCsvInfo2.m_EnumAttr[i] == 0)
            {
                continue;
            }

            int j = i / 2;
            if (m_addPro.Count <= j)
            {
                GameObject go;
                if (j == 0)
                {
                    go = m_UIInfo.m_Att1;
                    AddPro newPro = go.AddComponent<AddPro>();
                    newPro.m_nextPro = m_UIInfo.m_Label_AttAddName1;
                    newPro.m_nextNum = m_UIInfo.m_Label_AttAddNum1;
                    newPro.m_pro = m_UIInfo.m_Label_AttName1;
                    newPro.m_proNum = m_UIInfo.m_Label_AttNum1;
                }
                else
                {
                    go = NGUITools.AddChild(m_UIInfo.m_BuffAtt, m_UIInfo.m_Att1);
                }
                go.transform.localPosition = new Vector3(0, -28 * j, 0);

                AddPro pro = go.GetComponent<AddPro>();
                m_addPro.Add(pro);
            }
            m_addPro[j].gameObject.SetActive(true);
            // The attribute key is the enum member name with its first three characters removed.
            string attName = ((CData_Hero_Element.emAttr)upCsvInfo2.m_EnumAttr[i]).ToString().Substring(3);
            CData_AttributeName_Element att = DataHelper.GetValue_ByIndex_AttributeName(attName);
            if (att.GetError())
            {
                ILog.WarnFormat("CData_AttributeName csv cannot find {0}", attName);
                // Returning here also skips the remaining rows and the red-point refresh at the
                // end.
                return;
            }
            m_addPro[j].m_pro.text = att.m_Name;
            m_addPro[j].m_nextPro.text = att.m_Name;
            // The current value comes from the current row and the next value from the next row.
            // At the top level both rows are the same object, so the next value is left blank.
            m_addPro[j].m_proNum.text = "+" + m_CurSummonInfo.m_EnumAttr[i + 1];
            if (upCsvInfo2 == m_CurSummonInfo)
            {
                m_addPro[j].m_nextNum.text = string.Empty;
            }
            else
            {
                m_addPro[j].m_nextNum.text = "+" + upCsvInfo2.m_EnumAttr[i + 1];
            }
        }

        RefreshRedSummonLvUp(m_CurSummonInfo.m_PetID);
    }

    void RefreshRedSummonLvUp(int petId)
    {
        bool BeRed = StaticMethod.BeRedSummonByID(petId);
        if (m_UIInfo.m_Sprite_LevelUpPoint.enabled != BeRed)
        {
            m_UIInfo.m_Sprite_LevelUpPoint.enabled = BeRed;
        }
    }

    /// <summary>
    /// Fills the call block. The call button is enabled when the owned hero count reaches the
    /// number of required heroes. m_Material holds (item ID, required count) pairs. The button
    /// effect is requested only when heroes and every material are both sufficient.
    /// </summary>
    void ShowCallInfo()
    {
        if (!m_UIInfo.m_Label_SummonNoPet.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_SummonNoPet.gameObject.SetActive(true);
        }
        m_UIInfo.m_GameObject_SummonLock.SetActive(true);
        m_UIInfo.m_GameObject_SummonDec.SetActive(false);
        m_UIInfo.m_Label_SummonBuffLevelNum.text = 0.ToString();

        m_UIInfo.m_Label_NeedHeroNum.text = m_curHeroCount.ToString();
        bool canSummon = (m_curHeroCount >= m_CurSummonInfo.m_NeedHero.Length);
        m_UIInfo.m_Button_Summon.GetComponent<UIButton>().isEnabled = canSummon;

        bool isEnough = true;
        for (int i = 0; i < m_CurSummonInfo.m_Material.Length; i = i + 2)
        {
            int j = i / 2;
            if (m_material.Count <= j)
            {
                GameObject go;
                MaterialInfo item;
                // Testing i == 0 is the same as testing j == 0, because j = i / 2.
                if (i == 0)
                {
                    go = m_UIInfo.m_SummonNeedItem;
                    item = go.AddComponent<MaterialInfo>();
                    item.m_itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_Sprite_ItemIconPos.gameObject);
                    item.m_itemIcon.AddComponent<UIEquipPro>();
                    UIEventListener.Get(item.m_itemIcon).onClick = ClickItem;
                    item.m_ItemNum = m_UIInfo.m_Label_ItemNum;
                }
                else
                {
                    go = NGUITools.AddChild(m_UIInfo.m_GameObject_SummonNeedItem, m_UIInfo.m_SummonNeedItem);
                }
                item = go.GetComponent<MaterialInfo>();
                m_material.Add(item);
            }
            // Slots are 75 units apart from x = 15, e.g. 15, 90 and 165.
            m_material[j].transform.localPosition = new Vector3(15 + 75 * j, 0, 0);
            int id = m_CurSummonInfo.m_Material[i];
            // The item icon is rebuilt only when the slot's item ID changes.
            if (m_material[j].m_Id != id)
            {
                m_material[j].m_Id = id;
                m_material[j].m_itemIcon.GetComponent<UIEquipPro>().SetItemPro(id);
            }

            int itemNum = StaticMethod.GetItemNumInBag(id);
            string numColor = "[ffffff]";
            if (itemNum >= m_CurSummonInfo.m_Material[i + 1])
            {
                numColor = "[85ff8b]";
            }
            else
            {
                isEnough = false;
            }
            // NGUI colour markup wraps the count, with the second colour used only when enough
            // items are in the bag. For example, having 3 of 5 gives "[ffffff]3/5[-]".
            m_material[j].m_ItemNum.text = numColor + itemNum + "/" + m_CurSummonInfo.m_Material[i + 1] + "[-]";

            if (!m_material[j].gameObject.activeSelf)
            {
                m_material[j].gameObject.SetActive(true);
            }

        }
        // Hides slots beyond this pet's number of material pairs.
        for (int i = m_CurSummonInfo.m_Material.Length / 2; i < m_material.Count; i++)
        {
            if (m_material[i].gameObject.activeSelf)
            {
                m_material[i].gameObject.SetActive(false);
            }
        }

        if (canSummon && isEnough)
        {
            ResourceManager.Instance.AddTaskLoad(_canCallEffect, CreateCanCallEffect);
        }

    }

    /// <summary>
    /// Replaces any previous button effect, parents the new one to the call button and orders it
    /// relative to the button label.
    /// </summary>
    void CreateCanCallEffect(UnityEngine.Object obj)
    {
        if (!obj)
        {
            return;
        }
        if (_canCallObj)
        {
            Destroy(_canCallObj);
        }
        _canCallObj = Instantiate(obj) as GameObject;
        _canCallObj.transform.parent = m_UIInfo.m_Button_Summon.transform;
        _canCallObj.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(_canCallObj, m_UIInfo.m_Label_Summon);
    }


    /// <summary>
    /// Opens the item source view for the clicked material slot; an unmatched click passes ID 0.
    /// </summary>
    void ClickItem(GameObject go)
    {
        int id = 0;
        foreach (var item in m_material)
        {
            if (item.m_itemIcon == go)
            {
                id = item.m_Id;
                break;
            }
        }
        Mgr.UI.Active(FrameID.FRAME_ITEMFROM, id);

    }

    /// <summary>
    /// Rebuilds the detail view for the pet whose SummonButton matches go; it does nothing when
    /// none matches.
    /// </summary>
    void ChangeSummonView(GameObject go)
    {
        int summonId = 0;
        foreach (var item in m_SummonButton)
        {
            if (item.m_button == go)
            {
                summonId = item.m_ID;
                break;
            }
        }
        if (summonId != 0)
        {
            RefreshShow(summonId);
        }
    }

    /// <summary>
    /// Stops when the summon function is not open. Otherwise it sends the open request for the
    /// shown pet. The ID is cast to byte, so it must be at most 255, since the default unchecked
    /// cast truncates larger values (300 becomes 44).
    /// </summary>
    void CallSummon(GameObject go)
    {
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_Summon,true))
        {
            return;
        }
        C2SMsgReqOpenPet request = new C2SMsgReqOpenPet();
        request.m_ucPetID = (byte)m_CurSummonInfo.m_PetID;
        object[] args = new object[] { request };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_OPEN_PET, args);
    }

    /// <summary>
    /// Plays the success effect, cue text and sound. It then runs the delayed refresh as a
    /// coroutine on the current pet's model, so that model must be stored in m_SummonModel. If the
    /// model is destroyed within the 0.5 s wait, Unity stops the coroutine and the refresh does not
    /// run.
    /// </summary>
    public void CallSummonSucceed()
    {
        ResourceManager.Instance.AddTaskLoad(m_callEffect, CreateCallEffect);
        showPetGetCue(true);
        if (_callSummonMusic)
        {
            Destroy(_callSummonMusic);
        }
        _callSummonMusic = MusicPlayer.StartPlayMusic(_callSummon, false, 1, true);
        m_SummonModel[m_CurSummonInfo.m_PetID].m_model.GetComponent<ObjectOption>().StartCoroutine(EnumeratorRefreshView());
    }

    /// <summary>
    /// Returns when the UI or the cue label is gone. Showing the cue restarts every tweener under
    /// the label from its beginning.
    /// </summary>
    void showPetGetCue(bool show)
    {
        if (!m_UIInfo
              || !m_UIInfo.m_Label_SummonGetText)
            return;

        m_UIInfo.m_Label_SummonGetText.gameObject.SetActive(show);

        if (show)
        {
            GameObject go = m_UIInfo.m_Label_SummonGetText.gameObject;
            UITweener[] t = go.GetComponentsInChildren<UITweener>();
            foreach (var item in t)
            {
                item.ResetToBeginning();
                item.PlayForward();
            }
        }
    }

    /// <summary>
    /// Instantiates the success effect under its anchor and orders it relative to the pet name
    /// label.
    /// </summary>
    void CreateCallEffect(UnityEngine.Object obj)
    {
        if (!obj)
        {
            return;
        }
        GameObject effect = Instantiate(obj) as GameObject;
        effect.transform.parent = m_UIInfo.m_GameObject_SummonEffPos.transform;
        effect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_UIInfo.m_Label_SummonName);
    }

    /// <summary>
    /// Stores the background effect in effectBg, which stops RefreshShow from requesting it again.
    /// </summary>
    void CreateCallEffect2(UnityEngine.Object obj)
    {
        if (!obj)
        {
            return;
        }
        effectBg = Instantiate(obj) as GameObject;
        effectBg.transform.parent = m_UIInfo.m_Sprite_BGEffPos.transform;
        effectBg.transform.localPosition = Vector3.zero;
        effectBg.transform.localScale = Vector3.one;
        ChangeRenderQueue.SetGoBeforeTarget(effectBg, m_UIInfo.m_Sprite_BGEffPos);
    }

    /// <summary>
    /// The half-second wait lets the success feedback play before the view is switched to the owned
    /// layout and rebuilt.
    /// </summary>
    IEnumerator EnumeratorRefreshView()
    {
        yield return new WaitForSeconds(0.5f);
        InitSummon(true);
        RefreshShow(m_CurSummonInfo.m_PetID);
    }

    /// <summary>
    /// Clears beSummonInfoView so the next activation starts on the list, then tears the panel down
    /// and lets the UI manager return to the previous panel.
    /// </summary>
    void CloseView(GameObject go)
    {
        beSummonInfoView = false;
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
    }


    void BacktoListView(GameObject go)
    {
        ShowSummonList();
    }

    /// <summary>
    /// Horizontal drag turns the shown model about its y axis by -delta.x degrees; vertical drag is
    /// ignored.
    /// </summary>
    void RotateModel(GameObject go, Vector2 delta)
    {
        if (delta.x != 0)
        {
            if (!m_SummonModel.ContainsKey(m_CurSummonInfo.m_PetID))
                return;
            GameObject model = m_SummonModel[m_CurSummonInfo.m_PetID].m_model;
            if (!model)
            {
                return;
            }
            model.transform.Rotate(0, -delta.x, 0);
        }
    }

    /// <summary>
    /// Plays one random animation from m_PlayAnim once, with Random.Range excluding its upper
    /// bound, and queues the looping idle animation after it. Names missing from the model are
    /// skipped.
    /// </summary>
    void ClickModel(GameObject go)
    {
        if (!m_SummonModel.ContainsKey(m_CurSummonInfo.m_PetID))
            return;
        GameObject model = m_SummonModel[m_CurSummonInfo.m_PetID].m_model;
        if (!model)
        {
            return;
        }
     
        int index = Random.Range(0, m_CurSummonInfo.m_PlayAnim.Length);
        string animName = m_CurSummonInfo.m_PlayAnim[index];
        AnimationState state = model.animation[animName];
        if (state)
        {
            state.wrapMode = WrapMode.Once;
            model.animation.Play(animName);

            string name = "fight_idle";
            AnimationState rest = model.animation[name];
            if (rest)
            {
                rest.wrapMode = WrapMode.Loop;
                model.animation.PlayQueued(name);
            }
        }
        
    }

    /// <summary>
    /// ShowAtt opens the attribute panel only for an active pet; CloseAtt hides it.
    /// </summary>
    void ShowAtt(GameObject go)
    {
        if (LeadSummon.Instance().GetPetActive(m_CurSummonInfo.m_PetID)
            && !m_UIInfo.m_BuffAtt.activeSelf)
        {
            m_UIInfo.m_BuffAtt.SetActive(true);
        }
    }

    void CloseAtt(GameObject go)
    {
        if (m_UIInfo.m_BuffAtt.activeSelf)
        {
            m_UIInfo.m_BuffAtt.SetActive(false);
        }
    }

    /// <summary>
    /// ShowHelp and CloseHelp toggle the help panel only when its state differs; RefreshShow and
    /// ShowSummonList also close it.
    /// </summary>
    void ShowHelp(GameObject go)
    {
        if (!m_UIInfo.m_GameObject_Help.activeSelf)
        {
            m_UIInfo.m_GameObject_Help.SetActive(true);
        }
    }
    void CloseHelp(GameObject go)
    {
        if (m_UIInfo.m_GameObject_Help.activeSelf)
        {
            m_UIInfo.m_GameObject_Help.SetActive(false);
        }
    }

    public class SummonButton : MonoBehaviour
    {
        public int m_ID;
        public GameObject m_button;
        public UILabel m_name;
        public UISprite m_headIcon;
        public UISprite m_select;
    }

    /// <summary>
    /// Material slot component: m_Id is compared in ShowCallInfo so the icon is rebuilt only on
    /// change.
    /// </summary>
    public class MaterialInfo : MonoBehaviour
    {
        public int m_Id;
        public GameObject m_itemIcon;

        public UILabel m_ItemNum;
    }

    /// <summary>
    /// Halo attribute row component holding the current and next-level name and value labels.
    /// </summary>
    public class AddPro : MonoBehaviour
    {
        public UILabel m_pro;
        public UILabel m_proNum;

        public UILabel m_nextPro;
        public UILabel m_nextNum;
    }

    /// <summary>
    /// List entry component; InitView wires the template's fields, and clones carry copies of them.
    /// </summary>
    public class SummonListInfo : MonoBehaviour
    {
        public int m_ID;
        public GameObject m_button;
        public UILabel m_name;
        public UISprite m_headIcon;
        public UISprite m_select;

        public GameObject m_LockView;
        public GameObject m_ExpObj;
        public UISlider m_EXPbar;
        public UILabel m_curExp;
        public UILabel m_needExp;
        public GameObject m_buffObj;
        public UILabel m_summonLv;
        public UILabel m_skillLv;
        public GameObject m_modelPos;
        public UISprite m_RedPoint;
        
    }
    


    /// <summary>
    /// Advances the skill tip hold timer once per frame.
    /// </summary>
    public override void Update()
    {
        base.Update();
        RefreshShowTip();
    }


}
