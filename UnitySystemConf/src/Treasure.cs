/*
 * Drives a panel that lists up to 13 treasures, shows the chips collected for the selected one,
 * and sends a request to add the next chip. Opening runs Create, which sets up lookup lists,
 * button hooks and screen offsets. ActiveComplete then asks for the map atlas, and only that
 * load's callback finishes activation, assigns icon atlases and selects the treasure reported by
 * TreasureData. A selection flows through OnTreasureLogoClicked into ShowSliderTreasure, which
 * redraws list markers, the chip grid, next-chip costs and attribute totals from CData_Treasure
 * rows and the owned chip counts in UnitySystemConf.SystemData.m_vecTreasure. Effects and the
 * displayed model arrive through ResourceManager callbacks and are cached in fields, and Update
 * plays queued number labels and sways the model.
 */
using Game;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class Treasure : UIBasePanel
{
    /// <summary>
    /// Root object of the panel, taken from FrameObj on the first Create call. While it is null,
    /// Create runs its one-time setup.
    /// </summary>
    private GameObject m_treasure;
    /// <summary>
    /// Component that holds every widget reference. Most methods dereference it without a check, so
    /// they only work after Create has found it.
    /// </summary>
    private UI_TreasureUI m_uiTreasure;
    /// <summary>
    /// Zero-based list index of the selected treasure. Table lookups, chip tips and the upgrade
    /// request all use this value plus one as the treasure ID. GoToNextTreasure sets it to -1 for a
    /// moment to force a redraw.
    /// </summary>
    public int m_curSelTreasure;
    /// <summary>
    /// Displayed model, created by CreatModel only when the selected treasure has all of its chips.
    /// Update sways it while it exists, and a new selection destroys it.
    /// </summary>
    public GameObject m_model;
    public string m_HeroModelName;
    private GameObject m_NeedItemIconGb;
    /// <summary>
    /// Flash effect resource that SetChipNonePic queues on the empty slot of the next chip.
    /// </summary>
    public string _keepEffectName = "common_ui_treasureactiveflash";
    /// <summary>
    /// Widget the flash from PlayEffStart is attached to. ShowTreasureChip resets it to the first
    /// four-layout placeholder, and SetChipNonePic may then point it at the current slot.
    /// </summary>
    public UIWidget effectPosobj;
    /// <summary>
    /// Single cached flash instance. Later loads move it under the current placeholder instead of
    /// creating another one.
    /// </summary>
    public GameObject effectobj;
    /// <summary>
    /// Cached effect instances, reused by their load callbacks. Each Light variant serves one chip
    /// layout (4, 6 or 9 chips) and is moved between that layout's chip sprites.
    /// </summary>
    private GameObject keepeffectModelBack;
    private GameObject keepeffectModelBackLight;
    private GameObject keepeffectModelBackLight6;
    private GameObject keepeffectModelBackLight9;
    /// <summary>
    /// One-based chip number stored by ShowEffectTreasureLight for PlayEffStartModelBackLight,
    /// which attaches the light to the chip sprite at this value minus one. A value of zero, or one
    /// at or above the row count, is ignored.
    /// </summary>
    private int m_curShowPicID;
    /// <summary>
    /// Time since the last fly label was shown, and the minimum gap between two labels. Update uses
    /// both to space out m_lFlyNummber.
    /// </summary>
    private float m_flyTime;
    private float m_flyGapTime;
    /// <summary>
    /// Maps attribute ID to the summed bonus over every treasure's owned chip row.
    /// ShowSliderTreasure rebuilds it on each call.
    /// </summary>
    private Dictionary<int, int> m_dAllAddValue = new Dictionary<int, int>();
    /// <summary>
    /// Maps attribute ID to the bonus of a completed treasure's final row. ShowNextChipInfo
    /// rebuilds it for the finish label.
    /// </summary>
    private Dictionary<int, int> m_dAllAddValue2 = new Dictionary<int, int>();
    /// <summary>
    /// Init fills the seven per-treasure lists below in the same order, so index i in each of them
    /// refers to the treasure with ID i + 1.
    /// </summary>
    private List<GameObject> m_sGoTreasure = new List<GameObject>();
    private List<UILabel> m_sLbTreasureName = new List<UILabel>();
    private List<UISprite> m_sSpTreasureIcon = new List<UISprite>();
    private List<UISprite> m_sSpTreasurePs = new List<UISprite>();
    private List<UISprite> m_sSPTreasureHaved = new List<UISprite>();
    private List<GameObject> m_sBnTreasureLogo = new List<GameObject>();
    private List<UISprite> m_sSpTreasureSelect = new List<UISprite>();
    /// <summary>
    /// Chip sprites per layout size. The matching ChipNonePic list holds the empty-slot
    /// placeholders at the same indexes.
    /// </summary>
    private List<UISprite> m_ChipPicType4 = new List<UISprite>();
    private List<UISprite> m_ChipPicType6 = new List<UISprite>();
    private List<UISprite> m_ChipPicType9 = new List<UISprite>();
    private List<UISprite> m_ChipNonePicType4 = new List<UISprite>();
    private List<UISprite> m_ChipNonePicType6 = new List<UISprite>();
    private List<UISprite> m_ChipNonePicType9 = new List<UISprite>();
    /// <summary>
    /// Texts waiting to be shown as floating numbers. ShowFlyNumber appends them and Update removes
    /// them from the front, one at a time.
    /// </summary>
    private List<string> m_lFlyNummber = new List<string>();
    public string _keepEffectTreasureFull = "common_ui_treasure_full_during";
    public string _keepEffectTreasureLight = "common_ui_treasurelight";
    public string _keepEffectTreasureLight6 = "common_ui_treasurelight6";
    public string _keepEffectTreasureLight9 = "common_ui_treasurelight9";
    /// <summary>
    /// Sway settings for the model: the pause at each end and the two Y angles it swings between.
    /// </summary>
    private float m_rotDelay = 0.5f;
    private float m_srcRotY = -20f;
    private float m_dstRotY = 20f;
    /// <summary>
    /// Current swing start and target. Update swaps them whenever the model has rested at the
    /// target long enough.
    /// </summary>
    private Quaternion quaSrc;
    private Quaternion quaDst;
    private float m_curDelay;
    /// <summary>
    /// Set once the original widget positions are cached, so SetScreenAdapt always offsets from the
    /// unshifted positions.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_Label_TreasureTitleVec3;
    private Vector3 m_Anchor_LeftVec3;
    private Vector3 m_Anchor_RightVec3;
    private Vector3 m_GameObject_TreasureListVec3;
    /// <summary>
    /// Number of atlas loads still pending. InitTreaureMap resets it, and OnLoadTreasureMap
    /// finishes activation when it reaches zero.
    /// </summary>
    private int loadCount = 2;
    /// <summary>
    /// Atlases loaded for this activation, searched by name when sprites are given an atlas.
    /// DeActive empties it.
    /// </summary>
    private List<UIAtlas> mapAtlas = new List<UIAtlas>();
    /// <summary>
    /// Layout of the chip grid last drawn by ShowTreasureChip. GetChipPics uses it so DeActive
    /// clears the right sprites.
    /// </summary>
    private TreasyreAllChipNum m_type;

    public Treasure(FrameID id, Enum_PrefabName resName, eUIPrioType impower = 0) : base(id, resName, impower)
    {
        this.bHistory = false;
    }

    protected override void InitView()
    {
        // Create must run first, because SetScreenAdapt returns at once while m_uiTreasure is
        // still null.
        this.Create();
        this.SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        // Nothing can be positioned before Create has found the UI component.
        if (this.m_uiTreasure == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // In this screen mode no offsets are applied and the widgets keep their current positions.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        // Base positions are captured only on the first pass. Later calls then add the offsets to
        // the original positions instead of adding them again to positions that were already
        // shifted.
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;
            this.m_Label_TreasureTitleVec3 = this.m_uiTreasure.m_Label_TreasureTitle.transform.localPosition;
            this.m_Anchor_LeftVec3 = this.m_uiTreasure.m_Anchor_Left.transform.localPosition;
            this.m_Anchor_RightVec3 = this.m_uiTreasure.m_Anchor_Right.transform.localPosition;
            this.m_GameObject_TreasureListVec3 = this.m_uiTreasure.m_GameObject_TreasureList.transform.localPosition;
        }
        // The title moves up by the Y delta, the left anchor moves right and the right anchor
        // moves left by the X delta, and the list moves down by the Y delta. For example, with an
        // X delta of 30, a left anchor at -500 ends at -470 and a right anchor at 500 ends at 470.
        float x = this.m_Label_TreasureTitleVec3.x;
        float y = this.m_Label_TreasureTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = this.m_Label_TreasureTitleVec3.z;
        this.m_uiTreasure.m_Label_TreasureTitle.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Anchor_LeftVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = this.m_Anchor_LeftVec3.y;
        z = this.m_Anchor_LeftVec3.z;
        this.m_uiTreasure.m_Anchor_Left.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Anchor_RightVec3.x - screenAdapt.m_fAdaptDeltaX;
        y = this.m_Anchor_RightVec3.y;
        z = this.m_Anchor_RightVec3.z;
        this.m_uiTreasure.m_Anchor_Right.transform.localPosition = new Vector3(x, y, z);
        x = this.m_GameObject_TreasureListVec3.x;
        y = this.m_GameObject_TreasureListVec3.y - screenAdapt.m_fAdaptDeltaY;
        z = this.m_GameObject_TreasureListVec3.z;
        this.m_uiTreasure.m_GameObject_TreasureList.transform.localPosition = new Vector3(x, y, z);
    }

    protected override void ActiveComplete()
    {
        // The base ActiveComplete is not called here. It runs later in OnLoadTreasureMap, once the
        // atlas has arrived, so activation finishes only after the sprites can be given their
        // atlas.
        this.InitTreaureMap();
        this.RefreshToProperTreasureState();
    }

    public void RefreshToProperTreasureState()
    {
        // An empty logo list means Init has not run, so there is nothing to select or redraw yet.
        if (this.m_sBnTreasureLogo.Count > 0)
        {
            // Takes the selection from TreasureData, scrolls the list to it, and then redraws that
            // treasure through GoToNextTreasure.
            this.m_curSelTreasure = TreasureData.GetInstance().GetCurActivateTreasure();
            this.SetTreasureSliderDst();
            this.GoToNextTreasure();
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        // The chip list comes from m_type, so only the layout drawn last loses its atlas
        // reference. The next-chip sprite loses its atlas as well.
        List<UISprite> chipPics = this.GetChipPics();
        int i = 0;
        int count = chipPics.Count;
        while (i < count)
        {
            chipPics[i].atlas = null;
            i++;
        }
        if (this.m_uiTreasure != null)
        {
            this.m_uiTreasure.m_Sprite_NextChipPic.atlas = null;
        }
        // Emptying the cache means the next activation depends on InitTreaureMap loading the atlas
        // again before any sprite can be given one.
        if (this.mapAtlas != null)
        {
            for (int j = 0; j < this.mapAtlas.Count; j++)
            {
                this.mapAtlas[j] = null;
            }
            this.mapAtlas.Clear();
        }
    }

    private void InitTreaureMap()
    {
        // The counter is set to the number of requests made here (one), so the callback finishes
        // activation after this single load.
        this.loadCount = 1;
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap2, new ResMgr.Resource.OnReqGameObejctCallback(this.OnLoadTreasureMap), false);
    }

    private void OnLoadTreasureMap(GameObject obj)
    {
        // The count drops before the null check, so a failed load still counts as finished. That
        // call then returns without running the setup below.
        this.loadCount--;
        if (obj == null)
        {
            return;
        }
        UIAtlas component = obj.GetComponent<UIAtlas>();
        this.mapAtlas.Add(component);
        // Further atlases are still pending, so activation waits for the last callback.
        if (this.loadCount > 0)
        {
            return;
        }
        // Order matters here: base completion first, then icon atlases, then scrolling to and
        // redrawing the selection, and only then is the panel root made visible.
        base.ActiveComplete();
        this.SetTreasureIconAtlas();
        this.SetTreasureSliderDst();
        this.RefreshToProperTreasureState();
        this.m_treasure.SetActive(true);
    }

    public void SetTreasureIconAtlas()
    {
        // For every icon, the loaded atlases are searched for the name given. If none matches, the
        // icon keeps whatever atlas it already had.
        for (int i = 0; i < this.m_sSpTreasureIcon.Count; i++)
        {
            UIAtlas atlas = null;
            int num = 0;
            while (num < this.mapAtlas.Count)
            {
                if ("newUIsource_UIGunMap2" == this.mapAtlas[num].name)
                {
                    atlas = this.mapAtlas[num];
                    break;
                }
                num++;
            }
            if (atlas != null)
            {
                this.m_sSpTreasureIcon[i].GetComponent<UISprite>().atlas = atlas;
            }
        }
    }

    public void Create()
    {
        // Setup runs only on the first call, while m_treasure is still null. Later calls only move
        // the money display.
        if (null == this.m_treasure)
        {
            this.m_treasure = base.FrameObj;
            if (null == this.m_treasure)
            {
                return;
            }
            this.m_uiTreasure = this.m_treasure.transform.GetComponent<UI_TreasureUI>();
            if (null == this.m_uiTreasure)
            {
                return;
            }
            // Hooks the help, get-chip and total-bonus buttons to their handlers.
            UIEventListener.Get(this.m_uiTreasure.m_Button_Help).onClick = new UIEventListener.VoidDelegate(this.ShowReadme);
            UIEventListener.Get(this.m_uiTreasure.m_Button_GetChip).onClick = new UIEventListener.VoidDelegate(this.OnGetChipButtonClicked);
            UIEventListener.Get(this.m_uiTreasure.m_Button_AllAddValue).onClick = new UIEventListener.VoidDelegate(this.OnAllAddValueClicked);
            // Init has to run after m_uiTreasure is found, because it reads every widget from that
            // component.
            this.Init();
            // The panel is attached under the role frame, and its local position is zeroed so it
            // sits at the parent's origin.
            Mgr.UI.AddFrameChild(FrameID.FRAME_ROlEFRAME, this.frameObj);
            this.m_treasure.transform.localPosition = Vector3.zero;
        }
        // Runs on every open, so the money display follows this panel each time it is shown.
        UI_CityMainLogic.Instance().MoveMoneyInfo(this.m_uiTreasure.transform);
    }

    /// <summary>
    /// Takes a zero-based index and returns the owned chip count for treasure ID curTrea + 1. For
    /// example, GetCurChip(0) reads the first treasure. The index is not range-checked.
    /// </summary>
    public int GetCurChip(int curTrea)
    {
        return UnitySystemConf.SystemData.m_vecTreasure[curTrea];
    }

    public bool IsGunHave(int id)
    {
        // The ID is one-based. The two range checks keep id - 1 a valid index into m_vecTreasure.
        if (0 >= id)
        {
            return false;
        }
        if (id > UnitySystemConf.SystemData.m_vecTreasure.Count)
        {
            return false;
        }
        Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(id);
        // A treasure without table rows counts as not owned.
        if (value_ByTreasureID.Count == 0)
        {
            return false;
        }
        // A treasure is owned when its chip count reaches its row count. For example, ID 3 with 6
        // rows gives true when m_vecTreasure[2] is 6 and false when it is 5.
        id--;
        int count = value_ByTreasureID.Count;
        return count <= UnitySystemConf.SystemData.m_vecTreasure[id];
    }

    public void OnAllValueCloseClicked(GameObject go)
    {
        // Hides the total-bonus board that OnAllAddValueClicked toggles.
        this.m_uiTreasure.m_GameObject_ProBoard.SetActive(false);
    }

    /// <summary>
    /// Reuses an existing flash instance by moving it under the current placeholder and
    /// reactivating it. A new one is built only when a position widget and a loaded resource are
    /// both present.
    /// </summary>
    private void PlayEffStart(UnityEngine.Object obj)
    {
        if (this.effectobj)
        {
            if (this.effectPosobj)
            {
                this.effectobj.transform.parent = this.effectPosobj.transform;
                this.effectobj.transform.localPosition = Vector3.zero;
                this.effectobj.transform.localScale = Vector3.one;
                // On reuse the render order is set after the instance is moved under the new
                // placeholder.
                ChangeRenderQueue.SetGoBeforeTarget(this.effectobj, this.effectPosobj);
            }
            this.effectobj.SetActive(true);
            return;
        }
        if (!this.effectPosobj)
        {
            return;
        }
        if (obj == null)
        {
            return;
        }
        // The instance is created at the placeholder's world position and then parented. Unity
        // keeps the world transform when the parent changes, so the local scale is reset to one
        // afterwards.
        this.effectobj = (UnityEngine.Object.Instantiate(obj, this.effectPosobj.transform.position, Quaternion.identity) as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(this.effectobj, this.effectPosobj);
        this.effectobj.transform.parent = this.effectPosobj.transform;
        this.effectobj.transform.localScale = Vector3.one;
    }

    private void PlayEffStartModelBackKeep(UnityEngine.Object obj)
    {
        // An existing instance is only shown again. Otherwise it is built at the model anchor
        // through GameUtility.CreateEffect, ordered against the same left-arrow widget that
        // CreatModel uses.
        if (this.keepeffectModelBack)
        {
            this.keepeffectModelBack.SetActive(true);
            return;
        }
        Vector3 position = this.m_uiTreasure.m_GameObject_TreasureModelPos.transform.position;
        GameObject gameObject = this.m_uiTreasure.m_GameObject_TreasureModelPos;
        UIWidget panelWidget = this.m_uiTreasure.m_Sprite_TreasureListArrawLeft;
        this.keepeffectModelBack = GameUtility.GetInstance().CreateEffect(obj, position, gameObject, panelWidget, Vector3.one);
    }

    private void PlayEffStartModelBackLight(UnityEngine.Object obj)
    {
        Vector3 position = default(Vector3);
        UIWidget panelWidget = null;
        Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(this.m_curSelTreasure + 1);
        // This is the same guard as in ShowEffectTreasureLight. It is repeated because this
        // callback runs after the load and reads m_curShowPicID at that later time.
        if (value_ByTreasureID.Count == 0 || value_ByTreasureID.Count <= this.m_curShowPicID || this.m_curShowPicID == 0)
        {
            return;
        }
        // Each layout size has its own cached instance. For example, a 6-row treasure with
        // m_curShowPicID 2 attaches to m_ChipPicType6[1].
        switch (value_ByTreasureID.Count)
        {
            case 4:
                if (this.keepeffectModelBackLight)
                {
                    panelWidget = this.m_ChipPicType4[this.m_curShowPicID - 1];
                    this.keepeffectModelBackLight.transform.parent = panelWidget.transform;
                    this.keepeffectModelBackLight.transform.localPosition = Vector3.zero;
                    // Turning the object off and on again re-runs the enable step of its
                    // components, so the light plays once more on the new chip.
                    this.keepeffectModelBackLight.SetActive(false);
                    this.keepeffectModelBackLight.SetActive(true);
                    return;
                }
                position = this.m_ChipPicType4[this.m_curShowPicID - 1].transform.position;
                panelWidget = this.m_ChipPicType4[this.m_curShowPicID - 1];
                // There is no cached instance and the load failed, so nothing is shown.
                if (obj == null)
                {
                    return;
                }
                this.keepeffectModelBackLight = (UnityEngine.Object.Instantiate(obj, position, Quaternion.identity) as GameObject);
                ChangeRenderQueue.SetGoBeforeTarget(this.keepeffectModelBackLight, panelWidget);
                this.keepeffectModelBackLight.transform.parent = panelWidget.transform;
                this.keepeffectModelBackLight.transform.localScale = Vector3.one;
                break;
            case 6:
                if (this.keepeffectModelBackLight6)
                {
                    panelWidget = this.m_ChipPicType6[this.m_curShowPicID - 1];
                    this.keepeffectModelBackLight6.transform.parent = panelWidget.transform;
                    this.keepeffectModelBackLight6.transform.localPosition = Vector3.zero;
                    this.keepeffectModelBackLight6.SetActive(false);
                    this.keepeffectModelBackLight6.SetActive(true);
                    return;
                }
                position = this.m_ChipPicType6[this.m_curShowPicID - 1].transform.position;
                panelWidget = this.m_ChipPicType6[this.m_curShowPicID - 1];
                if (obj == null)
                {
                    return;
                }
                this.keepeffectModelBackLight6 = (UnityEngine.Object.Instantiate(obj, position, Quaternion.identity) as GameObject);
                ChangeRenderQueue.SetGoBeforeTarget(this.keepeffectModelBackLight6, panelWidget);
                this.keepeffectModelBackLight6.transform.parent = panelWidget.transform;
                this.keepeffectModelBackLight6.transform.localScale = Vector3.one;
                break;
            case 9:
                if (this.keepeffectModelBackLight9)
                {
                    panelWidget = this.m_ChipPicType9[this.m_curShowPicID - 1];
                    this.keepeffectModelBackLight9.transform.parent = panelWidget.transform;
                    this.keepeffectModelBackLight9.transform.localPosition = Vector3.zero;
                    this.keepeffectModelBackLight9.SetActive(false);
                    this.keepeffectModelBackLight9.SetActive(true);
                    return;
                }
                position = this.m_ChipPicType9[this.m_curShowPicID - 1].transform.position;
                panelWidget = this.m_ChipPicType9[this.m_curShowPicID - 1];
                if (obj == null)
                {
                    return;
                }
                this.keepeffectModelBackLight9 = (UnityEngine.Object.Instantiate(obj, position, Quaternion.identity) as GameObject);
                ChangeRenderQueue.SetGoBeforeTarget(this.keepeffectModelBackLight9, panelWidget);
                this.keepeffectModelBackLight9.transform.parent = panelWidget.transform;
                this.keepeffectModelBackLight9.transform.localScale = Vector3.one;
                break;
            // Row counts other than 4, 6 or 9 have no light.
            default:
                break;
        }
    }

    public void CloseTreasure(GameObject go)
    {
        // A non-null sender means a button press, which plays the back sound and restores the
        // money display. Passing null closes the panel without either.
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
            UI_CityMainLogic.Instance().ResetMoneyInfo();
        }
        this.m_treasure.SetActive(false);
        // Only m_model is set to null afterwards. The other fields keep destroyed objects, which
        // Unity's bool test treats as false, so later checks such as "if (effectobj)" build new
        // instances.
        UnityEngine.Object.Destroy(this.m_model);
        UnityEngine.Object.Destroy(this.keepeffectModelBackLight);
        UnityEngine.Object.Destroy(this.keepeffectModelBack);
        UnityEngine.Object.Destroy(this.effectobj);
        UnityEngine.Object.Destroy(this.keepeffectModelBackLight);
        UnityEngine.Object.Destroy(this.keepeffectModelBackLight6);
        UnityEngine.Object.Destroy(this.keepeffectModelBackLight9);
        this.m_model = null;
        // The selection goes back to the first treasure, and DeActive then drops the atlas
        // references.
        this.m_curSelTreasure = 0;
        this.DeActive();
    }

    public void ShowReadme(GameObject go)
    {
        int readmeType = 5;
        Mgr.UI.Active(FrameID.FRAME_README, readmeType, true, eUIPrioType.Prio_Default);
    }

    public void Init()
    {
        // Each list gets 13 entries in treasure order, so index i in any list is treasure ID i +
        // 1. The layout lists after these get 4, 6 and 9 sprites, each paired by index with its
        // placeholder.
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_1);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_2);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_3);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_4);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_5);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_6);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_7);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_8);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_9);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_10);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_11);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_12);
        this.m_sGoTreasure.Add(this.m_uiTreasure.m_GameObject_TreasureID_13);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_1);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_2);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_3);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_4);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_5);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_6);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_7);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_8);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_9);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_10);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_11);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_12);
        this.m_sLbTreasureName.Add(this.m_uiTreasure.m_Label_Treasurename_13);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_1);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_2);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_3);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_4);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_5);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_6);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_7);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_8);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_9);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_10);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_11);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_12);
        this.m_sSpTreasureIcon.Add(this.m_uiTreasure.m_Sprite_TreasureLogo_13);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_1);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_2);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_3);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_4);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_5);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_6);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_7);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_8);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_9);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_10);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_11);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_12);
        this.m_sSpTreasurePs.Add(this.m_uiTreasure.m_Sprite_TreasurePs_13);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_1);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_2);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_3);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_4);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_5);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_6);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_7);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_8);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_9);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_10);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_11);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_12);
        this.m_sSPTreasureHaved.Add(this.m_uiTreasure.m_Sprite_TreasureHaved_13);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_1);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_2);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_3);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_4);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_5);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_6);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_7);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_8);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_9);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_10);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_11);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_12);
        this.m_sBnTreasureLogo.Add(this.m_uiTreasure.m_Button_TreasureLogo_13);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_1);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_2);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_3);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_4);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_5);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_6);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_7);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_8);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_9);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_10);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_11);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_12);
        this.m_sSpTreasureSelect.Add(this.m_uiTreasure.m_Sprite_TreasureSelect_13);

        this.m_ChipPicType4.Add(this.m_uiTreasure.m_Sprite_ChipPicType4_1);
        this.m_ChipPicType4.Add(this.m_uiTreasure.m_Sprite_ChipPicType4_2);
        this.m_ChipPicType4.Add(this.m_uiTreasure.m_Sprite_ChipPicType4_3);
        this.m_ChipPicType4.Add(this.m_uiTreasure.m_Sprite_ChipPicType4_4);
        this.m_ChipNonePicType4.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType4_1);
        this.m_ChipNonePicType4.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType4_2);
        this.m_ChipNonePicType4.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType4_3);
        this.m_ChipNonePicType4.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType4_4);
        this.m_ChipPicType6.Add(this.m_uiTreasure.m_Sprite_ChipPicType6_1);
        this.m_ChipPicType6.Add(this.m_uiTreasure.m_Sprite_ChipPicType6_2);
        this.m_ChipPicType6.Add(this.m_uiTreasure.m_Sprite_ChipPicType6_3);
        this.m_ChipPicType6.Add(this.m_uiTreasure.m_Sprite_ChipPicType6_4);
        this.m_ChipPicType6.Add(this.m_uiTreasure.m_Sprite_ChipPicType6_5);
        this.m_ChipPicType6.Add(this.m_uiTreasure.m_Sprite_ChipPicType6_6);
        this.m_ChipNonePicType6.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType6_1);
        this.m_ChipNonePicType6.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType6_2);
        this.m_ChipNonePicType6.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType6_3);
        this.m_ChipNonePicType6.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType6_4);
        this.m_ChipNonePicType6.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType6_5);
        this.m_ChipNonePicType6.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType6_6);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_1);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_2);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_3);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_4);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_5);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_6);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_7);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_8);
        this.m_ChipPicType9.Add(this.m_uiTreasure.m_Sprite_ChipPicType9_9);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_1);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_2);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_3);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_4);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_5);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_6);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_7);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_8);
        this.m_ChipNonePicType9.Add(this.m_uiTreasure.m_Sprite_ChipNonePicType9_9);
        // Every logo is hooked to one handler. Treasures without rows are hidden. The others take
        // their name and icon from the entry keyed Count - 1.
        for (int i = 0; i < this.m_sBnTreasureLogo.Count; i++)
        {
            UIEventListener.Get(this.m_sBnTreasureLogo[i]).onClick = new UIEventListener.VoidDelegate(this.OnTreasureLogoClicked);
            Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(i + 1);
            if (value_ByTreasureID.Count == 0)
            {
                this.m_sBnTreasureLogo[i].SetActive(false);
            }
            else
            {
                this.m_sLbTreasureName[i].text = value_ByTreasureID[value_ByTreasureID.Count - 1].m_TreasureName;
                this.m_sSpTreasureIcon[i].spriteName = value_ByTreasureID[value_ByTreasureID.Count - 1].m_TreasureIcon;
            }
        }
        // Every chip sprite in all three layouts goes to OnChipPicClicked, which finds which list
        // and which index was clicked.
        for (int j = 0; j < this.m_ChipPicType4.Count; j++)
        {
            UIEventListener.Get(this.m_ChipPicType4[j].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnChipPicClicked);
        }
        for (int k = 0; k < this.m_ChipPicType6.Count; k++)
        {
            UIEventListener.Get(this.m_ChipPicType6[k].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnChipPicClicked);
        }
        for (int l = 0; l < this.m_ChipPicType9.Count; l++)
        {
            UIEventListener.Get(this.m_ChipPicType9[l].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnChipPicClicked);
        }
    }

    public void OnChipPicClicked(GameObject go)
    {
        // The lists are searched in the order 4, 6, 9. The tip gets the sprite's world position,
        // the treasure ID (selection + 1) and the one-based chip number. For example, the third
        // sprite of the six layout with selection 4 gives TreasureTipData(pos, 5, 3).
        for (int i = 0; i < this.m_ChipPicType4.Count; i++)
        {
            if (this.m_ChipPicType4[i].gameObject == go)
            {
                {
                    Vector3 vItemPos = this.m_ChipPicType4[i].transform.TransformPoint(Vector3.zero);
                    TreasureTipData param = new TreasureTipData(vItemPos, this.m_curSelTreasure + 1, i + 1);
                    Mgr.UI.Active(FrameID.FRAME_TREASURETIP, param, true, eUIPrioType.Prio_Default);
                    return;
                }
            }
        }
        for (int j = 0; j < this.m_ChipPicType6.Count; j++)
        {
            if (this.m_ChipPicType6[j].gameObject == go)
            {
                {
                    Vector3 vItemPos2 = this.m_ChipPicType6[j].transform.TransformPoint(Vector3.zero);
                    TreasureTipData param2 = new TreasureTipData(vItemPos2, this.m_curSelTreasure + 1, j + 1);
                    Mgr.UI.Active(FrameID.FRAME_TREASURETIP, param2, true, eUIPrioType.Prio_Default);
                    return;
                }
            }
        }
        for (int k = 0; k < this.m_ChipPicType9.Count; k++)
        {
            if (this.m_ChipPicType9[k].gameObject == go)
            {
                Vector3 vItemPos3 = this.m_ChipPicType9[k].transform.TransformPoint(Vector3.zero);
                TreasureTipData param3 = new TreasureTipData(vItemPos3, this.m_curSelTreasure + 1, k + 1);
                Mgr.UI.Active(FrameID.FRAME_TREASURETIP, param3, true, eUIPrioType.Prio_Default);
                break;
            }
        }
    }

    public void OnTreasureLogoClicked(GameObject go)
    {
        // Icon colors are refreshed on every click. Clicking the logo that is already selected
        // changes nothing else.
        this.SetTreasureState();
        for (int i = 0; i < this.m_sBnTreasureLogo.Count; i++)
        {
            if (go == this.m_sBnTreasureLogo[i] && i != this.m_curSelTreasure)
            {
                // The old model is destroyed and cleared first, because CreatModel returns early
                // while m_model still exists, and ShowSliderTreasure may queue a new one.
                UnityEngine.Object.Destroy(this.m_model);
                this.m_model = null;
                this.m_curSelTreasure = i;
                this.ShowSliderTreasure(i, false);
            }
        }
    }

    /// <summary>
    /// Redraws the current treasure, whatever the name suggests: setting the selection to -1 gets
    /// past the "already selected" check in OnTreasureLogoClicked. Nothing is done when the
    /// selection is past the end of the list.
    /// </summary>
    public void GoToNextTreasure()
    {
        if (this.m_curSelTreasure < this.m_sBnTreasureLogo.Count)
        {
            GameObject go = this.m_sBnTreasureLogo[this.m_curSelTreasure];
            this.m_curSelTreasure = -1;
            this.OnTreasureLogoClicked(go);
        }
    }

    public void SetTreasureSliderDst()
    {
        // MoveAbsolute cancels the panel's world X, the first MoveRelative adds the list's local
        // X, and the second moves left by 0x8c (140) per index. RestrictWithinBounds then clamps
        // the result to the content. For example, index 3 adds -420 before clamping.
        UIScrollView component = this.m_uiTreasure.m_GameObject_TreasureListPanel.GetComponent<UIScrollView>();
        component.MoveAbsolute(new Vector3(-this.m_uiTreasure.m_GameObject_TreasureListPanel.transform.position.x, 0f, 0f));
        component.MoveRelative(new Vector3(this.m_uiTreasure.m_GameObject_TreasureList.transform.localPosition.x, 0f, 0f));
        component.MoveRelative(new Vector3((float)(-(float)(this.m_curSelTreasure * 0x8c)), 0f, 0f));
        component.RestrictWithinBounds(true, true, false);
    }

    public void SetTreasureState()
    {
        // Owned treasures get white icons and the others black, except the first unowned treasure,
        // which also stays white. For example, owned flags yes, yes, no, no give white, white,
        // white, black. Treasures without rows are skipped.
        bool flag = false;
        for (int i = 0; i < this.m_sBnTreasureLogo.Count; i++)
        {
            Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(i + 1);
            if (value_ByTreasureID.Count != 0)
            {
                Color black = new Color(0f, 0f, 0f, 1f);
                Color white = new Color(1f, 1f, 1f, 1f);
                this.m_sSpTreasureIcon[i].color = ((!this.IsGunHave(i + 1)) ? black : white);
                if (!this.IsGunHave(i + 1) && !flag)
                {
                    flag = true;
                    this.m_sSpTreasureIcon[i].color = white;
                }
            }
        }
    }

    private void CreatModel(UnityEngine.Object obj)
    {
        // Returns when a model already exists. When the load failed, it logs the requested model
        // name and returns.
        if (this.m_model)
        {
            return;
        }
        if (null == obj)
        {
            ILog.Debug("Load Model " + this.m_HeroModelName + " failed!");
            return;
        }
        this.m_model = (UnityEngine.Object.Instantiate(obj, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject);
        SkinnedMeshRenderer[] componentsInChildren = this.m_model.GetComponentsInChildren<SkinnedMeshRenderer>();
        // Every skinned mesh under the model is moved to the layer named "GameUI".
        int value = LayerMask.NameToLayer("GameUI");
        foreach (SkinnedMeshRenderer current in componentsInChildren)
        {
            current.gameObject.layer = value;
        }
        // The model is parented to the model anchor, scaled by 256 and tilted -90 degrees on X,
        // starting at m_srcRotY on Y.
        this.m_model.transform.parent = this.m_uiTreasure.m_GameObject_TreasureModelPos.transform;
        this.m_model.transform.localScale = new Vector3(256f, 256f, 256f);
        this.m_model.transform.localRotation = Quaternion.Euler(-90f, this.m_srcRotY, 0f);
        // After parenting, the model is shifted 110 units left of its current local X and placed
        // at local Z -100.
        this.m_model.transform.localPosition = new Vector3(this.m_model.transform.localPosition.x - 110f, this.m_model.transform.localPosition.y, -100f);
        ChangeRenderQueue.SetGoBeforeTarget(this.m_model, this.m_uiTreasure.m_Sprite_TreasureListArrawLeft);
        // Stores the swing endpoints for Update. The model starts at m_srcRotY (-20) and first
        // turns toward m_dstRotY (20).
        this.quaSrc = this.m_model.transform.localRotation;
        Vector3 euler = new Vector3(-90f, this.m_dstRotY, 0f);
        this.quaDst = Quaternion.Euler(euler);
    }

    private bool HavePreGun(int id)
    {
        // Returns true when a prerequisite locks the treasure: the prerequisite ID is non-zero,
        // has rows, and has fewer owned chips than rows. In that case it also writes the
        // prerequisite's name into the unlock label. For example, prerequisite 2 with 4 rows and 3
        // owned chips gives true. ID zero or no rows gives false.
        if (id != 0)
        {
            Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(id);
            if (value_ByTreasureID.Count == 0)
            {
                return false;
            }
            if (this.GetCurChip(id - 1) < value_ByTreasureID.Count)
            {
                this.m_uiTreasure.m_Label_UnlockedGun.text = value_ByTreasureID[value_ByTreasureID.Count - 1].m_TreasureName;
                return true;
            }
        }
        return false;
    }

    private void ShowCurTreaInfo(Dictionary<int, CData_Treasure_Element> e, bool bShowGunLock, int curChip, TreasyreAllChipNum type, int curSliderTrea)
    {
        // Name, story and note come from the entry keyed Count - 1. A prerequisite lock shows the
        // lock marker and disables the get-chip button.
        this.m_uiTreasure.m_Label_Treasurename_general.text = e[e.Count - 1].m_TreasureName;
        this.m_uiTreasure.m_Label_TreasureStory.text = e[e.Count - 1].m_TreasureStory;
        this.m_uiTreasure.m_Label_TreasurePS.text = e[e.Count - 1].m_TreasurePS;
        this.m_uiTreasure.m_GunLocked.SetActive(bShowGunLock);
        this.m_uiTreasure.m_Button_GetChip.GetComponent<UIButton>().isEnabled = !bShowGunLock;
        // A complete treasure (owned chips equal to the row count) queues its model load and the
        // full-collection effect, shows the finish text and hides the chip grid area.
        if (e.Count == curChip)
        {
            this.m_HeroModelName = e[e.Count - 1].m_TreasureModel;
            Game.ResourceManager.Instance.AddTaskLoad(this.m_HeroModelName, new Action<UnityEngine.Object>(this.CreatModel));
            this.CreateEffectTreasureFullKeep();
        }
        this.m_uiTreasure.m_GameObject_FinishText.SetActive(e.Count == curChip);
        this.m_uiTreasure.m_GameObject_NoClear.SetActive(bShowGunLock);
        // Chip info is shown only when the treasure is unlocked and not yet complete.
        this.m_uiTreasure.m_GameObject_ChipInfo.SetActive(!bShowGunLock && e.Count != curChip);
        this.m_uiTreasure.m_GameObject_TreasureMain.SetActive(e.Count != curChip);
        // The next chip number is one-based. For example, two owned chips show "3".
        this.m_uiTreasure.m_Label_NextChipIndex.text = (curChip + 1).ToString();
        // Stops at the first of the seven attribute slots that yields text. For an owned count
        // from 1 to type - 1, it shows the gain from the current row to the next one. For zero
        // chips, it shows row 1's first non-zero value. For example, a slot value of 30 in row 2
        // and 45 in row 3 with curChip 2 gives "name+15".
        for (int i = 0; i < 7; i++)
        {
            if (0 < curChip && curChip <= (int)(type - 1) && e[curChip + 1].m_EnumAttr[i + 1] != e[curChip].m_EnumAttr[i + 1])
            {
                // The first three characters of the enum name are removed to form the key for the
                // attribute-name table. GetAttName, ShowSliderTreasure and ShowNextChipInfo use
                // the same pattern.
                string primitive = ((CData_Hero_Element.emAttr)e[curChip + 1].m_EnumAttr[i]).ToString().Remove(0, 3);
                string name = DataHelper.GetValue_ByIndex_AttributeName(primitive).m_Name;
                this.m_uiTreasure.m_Label_ChipAddValueText.text = string.Concat(new object[]
                {
                    name,
                    "+",
                    e[curChip + 1].m_EnumAttr[i + 1] - e[curChip].m_EnumAttr[i + 1]
                });
                break;
            }
            if (curChip == 0 && e[1].m_EnumAttr[i + 1] != 0)
            {
                string primitive2 = ((CData_Hero_Element.emAttr)e[1].m_EnumAttr[i]).ToString().Remove(0, 3);
                string name2 = DataHelper.GetValue_ByIndex_AttributeName(primitive2).m_Name;
                this.m_uiTreasure.m_Label_ChipAddValueText.text = name2 + "+" + e[1].m_EnumAttr[i + 1];
                break;
            }
        }
    }

    private void ShowChipPic(List<UISprite> chipPic, int curChip, bool bShowChip = false)
    {
        // Every sprite in the layout is made visible. Only the sprite at index curChip gets its
        // color tween, and only when bShowChip is set. For example, curChip 2 animates the third
        // sprite. With curChip equal to the list size, no sprite animates.
        for (int i = 0; i < chipPic.Count; i++)
        {
            chipPic[i].gameObject.SetActive(true);
            TweenColor component = chipPic[i].GetComponent<TweenColor>();
            if (component != null)
            {
                component.enabled = (i == curChip && bShowChip);
            }
        }
    }

    private void SetChipPicAtlas(List<UISprite> chipPic, Dictionary<int, CData_Treasure_Element> e)
    {
        // Sprite i takes the row keyed i + 1. The row's atlas field is appended to the name prefix
        // and matched against the loaded atlases. When nothing matches, the sprite keeps its atlas
        // but still gets the new sprite name.
        for (int i = 0; i < chipPic.Count; i++)
        {
            UIAtlas atlas = null;
            int num = 0;
            while (num < this.mapAtlas.Count)
            {
                if ("newUIsource_UIGunMap" + e[i + 1].m_TreasureChipPicAtlas == this.mapAtlas[num].name)
                {
                    atlas = this.mapAtlas[num];
                    break;
                }
                num++;
            }
            if (atlas != null)
            {
                chipPic[i].atlas = atlas;
            }
            chipPic[i].spriteName = e[i + 1].m_TreasureChipPic;
        }
    }

    private void SetChipNonePic(List<UISprite> chipPic, List<UISprite> chipNonePic, int curChip, Color activeCol, Color deactiveCol)
    {
        // Only the placeholder at curChip is shown, and the flash is queued on it. Chips below
        // curChip get the active color and the rest the dark one. For example, curChip 2 in the
        // four layout makes sprites 0 and 1 white and 2 and 3 dark. With all 4 owned, every chip
        // is white and no placeholder or flash appears.
        for (int i = 0; i < chipNonePic.Count; i++)
        {
            chipNonePic[i].gameObject.SetActive(curChip == i);
            if (curChip == i)
            {
                this.effectPosobj = chipNonePic[i];
                Game.ResourceManager.Instance.AddTaskLoad(this._keepEffectName, new Action<UnityEngine.Object>(this.PlayEffStart));
            }
            if (curChip > i)
            {
                chipPic[i].color = activeCol;
            }
            else
            {
                chipPic[i].color = deactiveCol;
            }
        }
    }

    public void ShowTreasureChip(int curSliderTreasure, TreasyreAllChipNum type, int curChip)
    {
        // Records the layout for GetChipPics. The rows come from m_curSelTreasure, while
        // curSliderTreasure is only passed on to ShowCurTreaInfo.
        this.m_type = type;
        this.effectPosobj = this.m_ChipNonePicType4[0];
        Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(this.m_curSelTreasure + 1);
        if (value_ByTreasureID.Count == 0)
        {
            return;
        }
        // The prerequisite lock decides both the lock display and whether the next chip's sprite
        // animates.
        bool flag = this.HavePreGun(value_ByTreasureID[value_ByTreasureID.Count - 1].m_NeedTreasureID);
        this.ShowCurTreaInfo(value_ByTreasureID, flag, curChip, type, curSliderTreasure);
        Color white = new Color(1f, 1f, 1f);
        // Chips not yet owned are tinted a dark grey of 41/255 per channel.
        Color deactiveCol = new Color(41f / 255f, 41f / 255f, 41f / 255f);
        switch (type)
        {
            case TreasyreAllChipNum.Four:
                this.ShowChipPic(this.m_ChipPicType4, curChip, !flag);
                this.SetChipPicAtlas(this.m_ChipPicType4, value_ByTreasureID);
                this.SetChipNonePic(this.m_ChipPicType4, this.m_ChipNonePicType4, curChip, white, deactiveCol);
                break;
            case TreasyreAllChipNum.Six:
                this.ShowChipPic(this.m_ChipPicType6, curChip, !flag);
                this.SetChipPicAtlas(this.m_ChipPicType6, value_ByTreasureID);
                this.SetChipNonePic(this.m_ChipPicType6, this.m_ChipNonePicType6, curChip, white, deactiveCol);
                break;
            case TreasyreAllChipNum.Nine:
                this.ShowChipPic(this.m_ChipPicType9, curChip, !flag);
                this.SetChipPicAtlas(this.m_ChipPicType9, value_ByTreasureID);
                this.SetChipNonePic(this.m_ChipPicType9, this.m_ChipNonePicType9, curChip, white, deactiveCol);
                break;
            default:
                break;
        }
    }

    private List<UISprite> GetChipPics()
    {
        // Returns the list for the layout recorded by ShowTreasureChip. Any other value falls back
        // to the four-chip list.
        switch (this.m_type)
        {
            case TreasyreAllChipNum.Four:
                return this.m_ChipPicType4;
            case TreasyreAllChipNum.Six:
                return this.m_ChipPicType6;
            case TreasyreAllChipNum.Nine:
                return this.m_ChipPicType9;
            default:
                return this.m_ChipPicType4;
        }
    }

    public void ShowEffectTreasureLight(int level)
    {
        // The chip number is stored before the guard, so PlayEffStartModelBackLight reads it after
        // the load. Only values from 1 to row count - 1 queue an effect.
        this.m_curShowPicID = level;
        Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(this.m_curSelTreasure + 1);
        if (value_ByTreasureID.Count == 0 || value_ByTreasureID.Count <= this.m_curShowPicID || this.m_curShowPicID == 0)
        {
            return;
        }
        string fileName = this._keepEffectTreasureLight;
        // The effect is chosen by row count. Other counts keep the four-layout name, but the
        // callback's own switch does nothing for them.
        switch (value_ByTreasureID.Count)
        {
            case 4:
                fileName = this._keepEffectTreasureLight;
                break;
            case 6:
                fileName = this._keepEffectTreasureLight6;
                break;
            case 9:
                fileName = this._keepEffectTreasureLight9;
                break;
            default:
                break;
        }
        Game.ResourceManager.Instance.AddTaskLoad(fileName, new Action<UnityEngine.Object>(this.PlayEffStartModelBackLight));
    }

    private string GetAttName(int id)
    {
        // Turns an attribute ID into its display name, removing the first three characters of the
        // enum name to form the lookup key.
        string primitive = ((CData_Hero_Element.emAttr)id).ToString().Remove(0, 3);
        return DataHelper.GetValue_ByIndex_AttributeName(primitive).m_Name;
    }

    public void ShowFlyNumber(int curSliderTreasure, int curChip)
    {
        // The treasure ID is passed straight to the lookup. Nothing is queued when the row lookup
        // reports an error or curChip is zero or less.
        string text = string.Empty;
        CData_Treasure_Element value_ByTreasureIDAndTreasureChipID = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(curSliderTreasure, curChip);
        if (value_ByTreasureIDAndTreasureChipID.GetError() || curChip <= 0)
        {
            return;
        }
        // Reads the ID/value pairs at slots 0, 2, 4 and 6. Chip 1 queues the absolute values.
        // Later chips queue the gain over the previous chip's row, so a value of 50 after 30
        // queues "name+20". Zero gains are skipped.
        for (int i = 0; i < 7; i += 2)
        {
            if (curChip == 1)
            {
                text = this.GetAttName(value_ByTreasureIDAndTreasureChipID.m_EnumAttr[i]) + "+" + value_ByTreasureIDAndTreasureChipID.m_EnumAttr[i + 1];
                if (value_ByTreasureIDAndTreasureChipID.m_EnumAttr[i + 1] != 0)
                {
                    this.m_lFlyNummber.Add(text);
                }
                text = string.Empty;
            }
            else
            {
                CData_Treasure_Element value_ByTreasureIDAndTreasureChipID2 = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(curSliderTreasure, curChip - 1);
                if (value_ByTreasureIDAndTreasureChipID.GetError() || curChip <= 0)
                {
                    return;
                }
                text = this.GetAttName(value_ByTreasureIDAndTreasureChipID2.m_EnumAttr[i]) + "+" + (value_ByTreasureIDAndTreasureChipID.m_EnumAttr[i + 1] - value_ByTreasureIDAndTreasureChipID2.m_EnumAttr[i + 1]);
                if (value_ByTreasureIDAndTreasureChipID.m_EnumAttr[i + 1] - value_ByTreasureIDAndTreasureChipID2.m_EnumAttr[i + 1] != 0)
                {
                    this.m_lFlyNummber.Add(text);
                }
                text = string.Empty;
            }
        }
    }

    public void CreateEffectTreasureFullKeep()
    {
        // An existing instance is shown at once, and the load is queued too. Its callback shows
        // that instance again or builds one if none exists yet.
        if (this.keepeffectModelBack != null)
        {
            this.keepeffectModelBack.SetActive(true);
        }
        Game.ResourceManager.Instance.AddTaskLoad(this._keepEffectTreasureFull, new Action<UnityEngine.Object>(this.PlayEffStartModelBackKeep));
    }

    public void CloseEffectTreasureFull(bool bFromLevleUp = false)
    {
        // The full-collection effect is always hidden. The per-chip light effects are hidden only
        // when the flag is false, so a level-up redraw leaves them running.
        if (this.keepeffectModelBack)
        {
            this.keepeffectModelBack.SetActive(false);
        }
        if (!bFromLevleUp)
        {
            if (this.keepeffectModelBackLight)
            {
                this.keepeffectModelBackLight.SetActive(false);
            }
            if (this.keepeffectModelBackLight6)
            {
                this.keepeffectModelBackLight6.SetActive(false);
            }
            if (this.keepeffectModelBackLight9)
            {
                this.keepeffectModelBackLight9.SetActive(false);
            }
        }
    }

    public void ShowSliderTreasure(int curTreasure, bool bFromLevelUp = false)
    {
        // The totals label and dictionary are cleared, because the loop below rebuilds both from
        // scratch.
        this.m_uiTreasure.m_Label_ProTreasureValue.text = string.Empty;
        this.m_dAllAddValue.Clear();
        // The loop stops at whichever is shorter, the logo list or the owned-chip list.
        for (int i = 0; i < this.m_sBnTreasureLogo.Count && i < UnitySystemConf.SystemData.m_vecTreasure.Count; i++)
        {
            Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(i + 1);
            // A treasure without rows has its button disabled and all of its markers hidden.
            if (value_ByTreasureID.Count == 0)
            {
                this.m_sBnTreasureLogo[i].GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
                this.m_sSPTreasureHaved[i].gameObject.SetActive(false);
                this.m_sSpTreasurePs[i].gameObject.SetActive(false);
                this.m_sLbTreasureName[i].gameObject.SetActive(false);
                this.m_sSpTreasureSelect[i].gameObject.SetActive(false);
            }
            else
            {
                if (i == curTreasure)
                {
                    // Effects are closed before ShowTreasureChip, which may queue the
                    // full-collection effect again for a complete treasure. The layout group for
                    // the row count and the next-chip info follow.
                    this.CloseEffectTreasureFull(bFromLevelUp);
                    int curChip = this.GetCurChip(i);
                    this.ShowTreasureChip(i, (TreasyreAllChipNum)value_ByTreasureID.Count, curChip);
                    this.m_uiTreasure.m_GameObject_TreasureMainType_4.SetActive(4 == value_ByTreasureID.Count);
                    this.m_uiTreasure.m_GameObject_TreasureMainType_6.SetActive(6 == value_ByTreasureID.Count);
                    this.m_uiTreasure.m_GameObject_TreasureMainType_9.SetActive(9 == value_ByTreasureID.Count);
                    this.ShowNextChipInfo(i, this.GetCurChip(i));
                }
                // For an owned count from 1 to the row count, the four pairs of row num are added
                // into the totals. For example, treasure A with 2 chips whose row 2 pair is (7,
                // 10), plus treasure B with 1 chip whose row 1 pair is (7, 5), gives a total of 15
                // for attribute 7.
                int num = this.GetCurChip(i);
                if (num <= value_ByTreasureID.Count)
                {
                    for (int j = 0; j < 7; j += 2)
                    {
                        if (num != 0)
                        {
                            if (!this.m_dAllAddValue.ContainsKey(value_ByTreasureID[num].m_EnumAttr[j]))
                            {
                                this.m_dAllAddValue.Add(value_ByTreasureID[num].m_EnumAttr[j], value_ByTreasureID[num].m_EnumAttr[j + 1]);
                            }
                            else
                            {
                                int num2 = this.m_dAllAddValue[value_ByTreasureID[num].m_EnumAttr[j]];
                                this.m_dAllAddValue[value_ByTreasureID[num].m_EnumAttr[j]] = num2 + value_ByTreasureID[num].m_EnumAttr[j + 1];
                            }
                        }
                    }
                }
                this.m_sSpTreasureSelect[i].gameObject.SetActive(i == curTreasure);
                if (UnitySystemConf.SystemData.m_vecTreasure.Count > i)
                {
                    // The owned marker is shown when every chip is collected.
                    this.m_sSPTreasureHaved[i].gameObject.SetActive(value_ByTreasureID.Count == num);
                }
                // The ready marker needs three things: the treasure is not complete, the bag holds
                // at least the next row's required count of the item named in row 1, and no
                // prerequisite locks it. For example, 2 owned chips, a row 3 cost of 5 and 6 items
                // in the bag show the marker unless it is locked.
                bool flag = num >= value_ByTreasureID.Count ? false : (StaticMethod.GetItemNumInBag(value_ByTreasureID[1].m_NeedItemID) >= value_ByTreasureID[num + 1].m_NeedItemNum && !this.HavePreGun(value_ByTreasureID[value_ByTreasureID.Count - 1].m_NeedTreasureID));
                this.m_sSpTreasurePs[i].gameObject.SetActive(flag);
            }
        }
        // Writes one "name+value" line per attribute, in the dictionary's enumeration order.
        foreach (KeyValuePair<int, int> current in this.m_dAllAddValue)
        {
            string primitive = ((CData_Hero_Element.emAttr)current.Key).ToString().Remove(0, 3);
            string name = DataHelper.GetValue_ByIndex_AttributeName(primitive).m_Name;
            UILabel valueLabel = this.m_uiTreasure.m_Label_ProTreasureValue;
            string text = valueLabel.text;
            valueLabel.text = string.Concat(new object[]
            {
                text,
                name,
                "+",
                current.Value,
                "\n"
            });
        }
    }

    public void OnGetChipButtonClicked(GameObject go)
    {
        // A result of -1 does nothing. Any other non-zero result opens the item-source frame with
        // that value. Zero sends the upgrade request with the one-based treasure ID narrowed to a
        // byte.
        int num = TreasureData.GetInstance().IsItemEnoughForUpgrade(this.m_curSelTreasure);
        if (num == -1)
        {
            return;
        }
        if (num != 0)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, num, true, eUIPrioType.Prio_Default);
            return;
        }
        C2SMsgUpTreasureLevel_Req c2SMsgUpTreasureLevel_Req = new C2SMsgUpTreasureLevel_Req();
        c2SMsgUpTreasureLevel_Req.m_ucTreasureID = (byte)(this.m_curSelTreasure + 1);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, new object[]
        {
            c2SMsgUpTreasureLevel_Req
        });
    }

    public void OnAllAddValueClicked(GameObject go)
    {
        // Each click flips the board between shown and hidden.
        this.m_uiTreasure.m_GameObject_ProBoard.SetActive(!this.m_uiTreasure.m_GameObject_ProBoard.activeSelf);
    }

    public void ShowNextChipInfo(int curSliderTreasure, int curChip)
    {
        this.m_dAllAddValue2.Clear();
        Dictionary<int, CData_Treasure_Element> value_ByTreasureID = CData_Treasure.GetInstance().GetValue_ByTreasureID(curSliderTreasure + 1);
        // Rows come from curSliderTreasure + 1. A treasure without rows, or with more owned chips
        // than rows, leaves every widget unchanged.
        if (value_ByTreasureID.Count == 0 || value_ByTreasureID.Count < curChip)
        {
            return;
        }
        // The finish block and the skill label are hidden on every call, and the finish text is
        // cleared.
        this.m_uiTreasure.m_GameObject_FinishInfo.SetActive(false);
        this.m_uiTreasure.m_Label_GunskillInfo.gameObject.SetActive(false);
        this.m_uiTreasure.m_Label_FinishTreasureValue.text = string.Empty;
        // A complete treasure sums the four pairs of its final row into m_dAllAddValue2 and writes
        // them as lines into the finish label. It then returns without touching the next-chip
        // widgets.
        if (value_ByTreasureID.Count <= curChip)
        {
            Dictionary<int, CData_Treasure_Element> value_ByTreasureID2 = CData_Treasure.GetInstance().GetValue_ByTreasureID(curSliderTreasure + 1);
            if (value_ByTreasureID2.Count == 0 || value_ByTreasureID2.Count < curChip)
            {
                return;
            }
            for (int i = 0; i < 7; i += 2)
            {
                if (!this.m_dAllAddValue2.ContainsKey(value_ByTreasureID[curChip].m_EnumAttr[i]))
                {
                    this.m_dAllAddValue2.Add(value_ByTreasureID[curChip].m_EnumAttr[i], value_ByTreasureID[curChip].m_EnumAttr[i + 1]);
                }
                else
                {
                    int num = this.m_dAllAddValue2[value_ByTreasureID[curChip].m_EnumAttr[i]];
                    this.m_dAllAddValue2[value_ByTreasureID[curChip].m_EnumAttr[i]] = num + value_ByTreasureID[curChip].m_EnumAttr[i + 1];
                }
            }
            foreach (KeyValuePair<int, int> current in this.m_dAllAddValue2)
            {
                string primitive = ((CData_Hero_Element.emAttr)current.Key).ToString().Remove(0, 3);
                string name = DataHelper.GetValue_ByIndex_AttributeName(primitive).m_Name;
                UILabel finishLabel = this.m_uiTreasure.m_Label_FinishTreasureValue;
                string text = finishLabel.text;
                finishLabel.text = string.Concat(new object[]
                {
                    text,
                    name,
                    "+",
                    current.Value,
                    "\n"
                });
            }
            if (this.m_uiTreasure.m_Label_GunskillInfo == null)
            {
                return;
            }
            return;
        }
        // Otherwise the next chip's sprite is shown, its atlas found by the same name matching as
        // in SetChipPicAtlas.
        UIAtlas uIAtlas = null;
        int num2 = 0;
        while (num2 < this.mapAtlas.Count)
        {
            if ("newUIsource_UIGunMap" + value_ByTreasureID[curChip + 1].m_TreasureChipPicAtlas == this.mapAtlas[num2].name)
            {
                uIAtlas = this.mapAtlas[num2];
                break;
            }
            num2++;
        }
        if (uIAtlas != null)
        {
            this.m_uiTreasure.m_Sprite_NextChipPic.atlas = uIAtlas;
        }
        this.m_uiTreasure.m_Sprite_NextChipPic.spriteName = value_ByTreasureID[curChip + 1].m_TreasureChipPic;
        // Only the first attribute pair of the next row is shown. A failed name lookup returns
        // early and leaves the earlier texts in place.
        string primitive2 = ((CData_Hero_Element.emAttr)value_ByTreasureID[curChip + 1].m_EnumAttr[0]).ToString().Substring(3);
        CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName(primitive2);
        if (value_ByIndex_AttributeName.GetError())
        {
            return;
        }
        this.m_uiTreasure.m_Label_AllAddValue.text = value_ByIndex_AttributeName.m_Name + "+ " + value_ByTreasureID[curChip + 1].m_EnumAttr[1];
        // The cost line reads bag count over required count, such as "3/5". A failed item lookup
        // leaves the old name and count.
        CData_Item_Element value_ByItemID = CData_Item.GetInstance().GetValue_ByItemID(value_ByTreasureID[curChip + 1].m_NeedItemID);
        if (value_ByItemID.GetError())
        {
            return;
        }
        this.m_uiTreasure.m_Label_NeedItemName.text = value_ByItemID.m_ItemName;
        this.m_uiTreasure.m_Label_NeedItemNum.text = StaticMethod.GetItemNumInBag(value_ByTreasureID[curChip + 1].m_NeedItemID) + "/" + value_ByTreasureID[curChip + 1].m_NeedItemNum;
    }

    public override void Update()
    {
        base.Update();
        // Shows the head of the fly queue once the gap has passed. A label from the pool is
        // parented to the panel root. If the pool returns nothing, the rest of Update is skipped
        // for this frame.
        this.m_flyTime += Time.deltaTime;
        if (this.m_flyTime > this.m_flyGapTime && this.m_lFlyNummber.Count > 0)
        {
            GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowText, null);
            if (null == gameObject)
            {
                return;
            }
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.parent = this.m_uiTreasure.transform;
            gameObject.transform.GetComponent<UILabel>().text = this.m_lFlyNummber[0];
            gameObject.SetActive(true);
            this.m_lFlyNummber.RemoveAt(0);
            this.m_flyTime = 0f;
        }
        // The timer is reset past 100 seconds so it does not keep growing while the queue stays
        // empty.
        if (this.m_flyTime > 100f)
        {
            this.m_flyTime = 0f;
        }
        // The model turns toward quaDst at 10 degrees per second, so the 40-degree swing from -20
        // to 20 takes about 4 seconds. After resting at the target for more than m_rotDelay, the
        // endpoints swap. The next frame no longer matches the target, which resets the delay.
        if (null != this.m_model)
        {
            this.m_model.transform.localRotation = Quaternion.RotateTowards(this.m_model.transform.localRotation, this.quaDst, 10f * Time.deltaTime);
            if (this.m_model.transform.localRotation == this.quaDst)
            {
                if (this.m_curDelay > this.m_rotDelay)
                {
                    Quaternion previousSrc = this.quaSrc;
                    this.quaSrc = this.quaDst;
                    this.quaDst = previousSrc;
                }
                this.m_curDelay += Time.deltaTime;
            }
            else
            {
                this.m_curDelay = 0f;
            }
        }
    }
}
