/*
 * Builds and runs a detail panel for one pass. The panel shows the pass's rewards, its first-win
 * rewards, its enemy lineup with boss marks and up to three challenge goals, and has buttons to
 * enter, sweep or close. Active stores the pass ID. ActiveComplete then runs Creat to bind the
 * HardTypePassFrameUI and its buttons, and Show loads the flag dictionary for that pass and calls
 * RefreshInformation, which destroys and rebuilds every generated icon. ChoseEctype and ItemList
 * share m_UI_PassItemDic and m_flag: the n-th item object stands for the n-th key of m_flag. Enter
 * and Rush both push m_PassID into the world map before they act.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class EctypeEliteAchieve : UIBasePanel
{
    public EctypeEliteAchieve(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int. A null argument throws NullReferenceException and any
        // other boxed type throws InvalidCastException, both before the base panel is activated.
        this.m_PassID = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must run before Show, because RefreshInformation writes into
        // m_HardTypePassFrameInfo, which only Creat assigns.
        this.Creat();
        base.ActiveComplete();
        this.Show();
    }

    public void ChoseEctype(GameObject go)
    {
        // m_UIPassItemInfo must already be set before this runs. ItemList assigns it just before
        // calling here, so the first selection unhighlights that same item and highlights it
        // again.
        this.m_UIPassItemInfo.m_Sprite_EctypeOn.gameObject.SetActive(false);
        int index = -1;
        // Finds the clicked object's position in the item list. If go is not in the list, index
        // ends at the last position.
        foreach (GameObject item in this.m_UI_PassItemDic)
        {
            index++;
            if (item == go)
            {
                break;
            }
        }
        this.m_UIPassItemInfo = go.GetComponent<UI_PassItemUI>();
        this.m_UIPassItemInfo.m_Sprite_EctypeOn.gameObject.SetActive(true);
        // The item's position is turned into a pass ID by taking the key at the same position in
        // m_flag. For example, a click on the third item (index 2) picks the third key.
        int[] passIDs = new int[this.m_flag.Keys.Count];
        this.m_flag.Keys.CopyTo(passIDs, 0);
        int passID = passIDs[index];
        this.m_PassID = passID;
        Mgr.Prop.WorldMap.SetPassID(passID);
    }

    public void Clear()
    {
        foreach (GameObject item in this.itemList)
        {
            UnityEngine.Object.Destroy(item);
        }
        this.itemList.Clear();
        foreach (GameObject firstItem in this.firstItemList)
        {
            UnityEngine.Object.Destroy(firstItem);
        }
        this.firstItemList.Clear();
        foreach (GameObject enemy in this.enemylineupList)
        {
            UnityEngine.Object.Destroy(enemy);
        }
        this.enemylineupList.Clear();
    }

    public void Close(GameObject go)
    {
        base.DeActive();
        MapFrame panel = (MapFrame) Mgr.UI.GetFrame(FrameID.MAP_FRAME);
        panel.OnSetTrigger(true);
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
    }

    public void Creat()
    {
        // Binding and click hooks are set only while BeCreate is false.
        if (!base.BeCreate)
        {
            this.m_HardTypePassFrame = base.FrameObj;
            this.m_HardTypePassFrameInfo = this.m_HardTypePassFrame.GetComponent<HardTypePassFrameUI>();
            this.m_HardTypePassFrameInfo.m_Sprite_RewardGot.gameObject.SetActive(false);
            this.m_HardTypePassFrameInfo.m_Sprite_RewardBlack.gameObject.SetActive(false);
            // Button music is turned off for Close because Close plays its own back-button sound.
            UIEventListener.Get(this.m_HardTypePassFrameInfo.m_Button_Close).bPlayBtnMusic = false;
            UIEventListener.Get(this.m_HardTypePassFrameInfo.m_Button_Close).onClick = new UIEventListener.VoidDelegate(this.Close);
            UIEventListener.Get(this.m_HardTypePassFrameInfo.m_Button_Enter).onClick = new UIEventListener.VoidDelegate(this.Enter);
            UIEventListener.Get(this.m_HardTypePassFrameInfo.m_Button_EnterAfter).onClick = new UIEventListener.VoidDelegate(this.Enter);
            UIEventListener.Get(this.m_HardTypePassFrameInfo.m_Button_Rush).onClick = new UIEventListener.VoidDelegate(this.Rush);
            // Called here so the top title is moved as soon as the UI references exist.
            this.SetScreenAdapt();
        }
    }

    public void Enter(GameObject go)
    {
        EctypePassFrame panel = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        // The target panel gets this pass ID and the world map gets the same one before the entry
        // attempt. This panel closes only if OnEnterEctypeClicked returns true.
        panel.PassID = this.m_PassID;
        Mgr.Prop.WorldMap.SetPassID(this.m_PassID);
        if (panel.OnEnterEctypeClicked(null))
        {
            this.Close(null);
        }
    }

    /// <summary>
    /// Lays out the pass item at the given display position, creating a pooled object only when the
    /// list is too short. The list grows by at most one per call, so an index more than one past
    /// the end throws. Callers must therefore fill indices in ascending order from 0.
    /// </summary>
    public void ItemList(int passID, int index)
    {
        if (this.m_UI_PassItemDic.Count <= index)
        {
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PassItem, this.m_HardTypePassFrameInfo.m_PassItemGroup);
            UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.ChoseEctype);
            this.m_UI_PassItemDic.Add(item);
        }
        GameObject go = this.m_UI_PassItemDic[index];
        go.SetActive(true);
        // The x position is 200 plus one column width per index. With four flags the width is 250,
        // so items sit at 200, 450, 700 and 950.
        go.transform.localPosition = new Vector3(200f + (this.m_columnLength * index), 0f, 0f);
        UI_PassItemUI component = go.GetComponent<UI_PassItemUI>();
        CData_EctypeCfg_Element config = Mgr.Prop.WorldMap.GetConfig(passID);
        CData_EctypeStoryCfg_Element storyConfig = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);
        component.m_Sprite_EctypeBG.spriteName = storyConfig.m_EctypePic;
        component.m_Title.text = config.m_EctypName;
        // The item at m_curPassIndex becomes the selection. m_UIPassItemInfo is set first because
        // ChoseEctype unhighlights the previous one before selecting.
        if (index == this.m_curPassIndex)
        {
            this.m_UIPassItemInfo = component;
            this.ChoseEctype(go);
            component.m_Sprite_EctypeBG.color = Color.white;
            go.collider.enabled = true;
        }
        else
        {
            go.collider.enabled = true;
        }
    }

    /// <summary>
    /// Rebuilds every dynamic part of the panel for the given pass. Old reward, first-win and enemy
    /// icons are destroyed first, so repeated calls do not stack objects.
    /// </summary>
    public void RefreshInformation(int passid)
    {
        this.Clear();
        CData_EctypeCfg_Element config = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passid);
        bool eliteAchFinish = Mgr.Prop.WorldMap.GetEliteAchFinish(passid);
        this.m_HardTypePassFrameInfo.m_Label_FlagTitle.text = config.m_EctypName;
        // The config text stores line breaks as the two characters "/n", which are turned into
        // real newlines here.
        this.m_HardTypePassFrameInfo.m_Label_Descript.text = config.m_EctypeGroupDescript.Replace("/n", "\n");
        this.m_HardTypePassFrameInfo.m_Label_LevelTitle.text = config.m_EctypName;
        // mGoldDic maps a key to an amount for LoadGoods. Only amounts above zero are added.
        this.mGoldDic.Clear();
        if ((config.m_ExpAward > 0) && !this.mGoldDic.ContainsKey(0x39))
        {
            this.mGoldDic.Add(0x39, config.m_ExpAward);
        }
        if ((config.m_CoinReward > 0) && !this.mGoldDic.ContainsKey(0x33))
        {
            this.mGoldDic.Add(0x33, config.m_CoinReward);
        }
        if ((config.m_BrandReward > 0) && !this.mGoldDic.ContainsKey(0x35))
        {
            this.mGoldDic.Add(0x35, config.m_BrandReward);
        }
        // A temporary icon template carrying UIEquipPro is passed to both LoadGoods calls and
        // destroyed after them.
        GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        icon.AddComponent<UIEquipPro>();
        this.itemList = BaseGenerate.LoadGoods(config.m_EctypeAward, this.mGoldDic, 100f, this.m_HardTypePassFrameInfo.m_RewardItemGroup.transform, icon, DescTipType.Item);
        this.mGoldDic.Clear();
        // The first-win row is built only when the diamond reward is positive. Otherwise
        // firstItemList stays empty after Clear.
        if (config.m_DiamondReward > 0)
        {
            this.mGoldDic.Add(50, config.m_DiamondReward);
            List<int> list = new List<int>();
            // Reads m_SpecShowReward as pairs and writes each pair (a, b) as the three values a,
            // b, b. For example, {10, 3} becomes {10, 3, 3}.
            for (int i = 0; i < config.m_SpecShowReward.Length; i += 2)
            {
                list.Add(config.m_SpecShowReward[i]);
                list.Add(config.m_SpecShowReward[i + 1]);
                list.Add(config.m_SpecShowReward[i + 1]);
            }
            int[] goods = new int[list.Count];
            for (int j = 0; j < list.Count; j++)
            {
                goods[j] = list[j];
            }
            this.firstItemList = BaseGenerate.LoadGoods(goods, this.mGoldDic, 100f, this.m_HardTypePassFrameInfo.m_GameObject_FirstWinRewadPos.transform, icon, DescTipType.Item);
        }
        UnityEngine.Object.Destroy(icon);
        this.m_HardTypePassFrameInfo.m_Sprite_RewardGot.gameObject.SetActive(eliteAchFinish);
        this.m_HardTypePassFrameInfo.m_Sprite_RewardBlack.gameObject.SetActive(eliteAchFinish);
        this.m_HardTypePassFrameInfo.m_Button_Enter.SetActive(!eliteAchFinish);
        this.m_HardTypePassFrameInfo.m_GameObject_After.SetActive(eliteAchFinish);
        List<int> monsterList = new List<int>();
        GameObject hero = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, null);
        hero.AddComponent<UIMonsterhead>();
        // The lineup comes from the last entry of m_MonsterCfg only. That entry is used as the
        // index into the monster table.
        int monsterIndex = config.m_MonsterCfg[config.m_MonsterCfg.Length - 1];
        CData_EctypeMonster_Element monsterConfig = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterIndex);
        this.enemylineupList = BaseGenerate.LoadGoods(monsterConfig.m_EnumAttr, null, 120f, this.m_HardTypePassFrameInfo.m_EnemylineupGroup.transform, hero, DescTipType.Monster);
        for (int k = 0; k < monsterConfig.m_EnumAttr.Length; k++)
        {
            int monsterID = monsterConfig.m_EnumAttr[k];
            // Zero IDs are skipped, and monsters whose lookup reports an error are skipped. Only
            // monsters of type 3 are collected for the boss mark.
            if (monsterID != 0)
            {
                CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(monsterID);
                if (!monster.GetError() && (monster.m_MonsterType == 3))
                {
                    monsterList.Add(monsterID);
                }
            }
        }
        // For each collected ID, this pass turns the mark on for the heads whose m_MonsterID
        // matches and off for every other head. If no ID is collected, marks keep the state the
        // prefab gives them.
        for (int m = 0; m < monsterList.Count; m++)
        {
            for (int n = 0; n < this.enemylineupList.Count; n++)
            {
                if (monsterList[m] == this.enemylineupList[n].GetComponent<UIMonsterhead>().m_MonsterID)
                {
                    this.enemylineupList[n].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject.SetActive(true);
                }
                else
                {
                    this.enemylineupList[n].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject.SetActive(false);
                }
            }
        }
        UnityEngine.Object.Destroy(hero);
        // These are three fixed goal slots, filled in the order the conditions appear.
        GameObject[] challengeObjects = new GameObject[] { this.m_HardTypePassFrameInfo.m_GameObject_ChallengeDec1, this.m_HardTypePassFrameInfo.m_GameObject_ChallengeDec2, this.m_HardTypePassFrameInfo.m_GameObject_ChallengeDec3 };
        UILabel[] challengeLabels = new UILabel[] { this.m_HardTypePassFrameInfo.m_Label_ChallengeDec1, this.m_HardTypePassFrameInfo.m_Label_ChallengeDec2, this.m_HardTypePassFrameInfo.m_Label_ChallengeDec3 };
        byte shownCount = 0;
        byte conditionIndex = 0;
        while (conditionIndex < config.m_Condition.Length)
        {
            if (shownCount >= 3)
            {
                break;
            }
            CData_EctypeCondition_Element condition = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(config.m_Condition[conditionIndex]);
            // A condition whose lookup fails is skipped without taking a slot. For example,
            // conditions [a, bad, b, c, d] fill the slots with a, b and c and stop before d.
            if (!condition.GetError())
            {
                if (challengeObjects[shownCount] != null)
                {
                    challengeObjects[shownCount].SetActive(true);
                }
                if (challengeLabels[shownCount] != null)
                {
                    challengeLabels[shownCount].text = condition.m_ConditionDescript;
                }
                shownCount = (byte) (shownCount + 1);
            }
            conditionIndex = (byte) (conditionIndex + 1);
        }
        // Only the slots past the shown goals are hidden.
        for (conditionIndex = shownCount; conditionIndex < 3; conditionIndex = (byte) (conditionIndex + 1))
        {
            if (challengeObjects[conditionIndex] != null)
            {
                challengeObjects[conditionIndex].SetActive(false);
            }
        }
    }

    private void Rush(GameObject go)
    {
        // Asks the server for a sweep of one run of this pass, and records the count and pass ID
        // locally first.
        Mgr.Prop.WorldMap.SweepCount = 1;
        Mgr.Prop.WorldMap.SetPassID(this.m_PassID);
        Mgr.RPC.Remote.reqSweep(1, this.m_PassID);
        SweepInfo panel = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        // The sweep panel is flagged only if it can be found.
        if (panel != null)
        {
            panel.GetItemFlag = true;
        }
    }

    public override void SetScreenAdapt()
    {
        if (this.m_HardTypePassFrameInfo != null)
        {
            ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
            if (adapt.m_bUseFullScreen || !adapt.m_bUseCameraFov)
            {
                // The title's first position is cached once, so each later call adds
                // m_fAdaptDeltaY to that original position instead of piling offsets on top of
                // each other.
                if (!this.bInitScreenAdapt)
                {
                    this.bInitScreenAdapt = true;
                    this.m_TopTitleVec3 = this.m_HardTypePassFrameInfo.m_TopTitle.transform.localPosition;
                }
                float x = this.m_TopTitleVec3.x;
                float y = this.m_TopTitleVec3.y + adapt.m_fAdaptDeltaY;
                float z = this.m_TopTitleVec3.z;
                this.m_HardTypePassFrameInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
            }
        }
    }

    public void Show()
    {
        this.m_flag = Mgr.Prop.WorldMap.GetFlagDictById(this.m_PassID);
        // Index 1 makes the second item the starting selection.
        this.m_curPassIndex = 1;
        // Splits 1000 units of width evenly across the flags. With four flags each column is 250.
        // With no flags the float division gives infinity instead of throwing.
        this.m_columnLength = ((float) 0x3e8) / ((float) this.m_flag.Count);
        this.RefreshInformation(this.m_PassID);
    }

    /// <summary>
    /// Set by Creat. Null until then, which is why SetScreenAdapt checks it.
    /// </summary>
    public HardTypePassFrameUI m_HardTypePassFrameInfo;
    public GameObject m_HardTypePassFrame;
    private List<GameObject> itemList = new List<GameObject>();
    private List<GameObject> firstItemList = new List<GameObject>();
    private List<GameObject> enemylineupList = new List<GameObject>();
    private Dictionary<int, int> mGoldDic = new Dictionary<int, int>();
    public UI_PassItemUI m_UIPassItemInfo;
    /// <summary>
    /// Pooled pass item objects, kept by display index and matched by position to the keys of
    /// m_flag.
    /// </summary>
    private List<GameObject> m_UI_PassItemDic = new List<GameObject>();
    public float m_columnLength;
    /// <summary>
    /// Set once the top title's original position has been cached in m_TopTitleVec3.
    /// </summary>
    private bool bInitScreenAdapt;
    public int m_PassID;
    private Vector3 m_TopTitleVec3;
    private int m_curPassIndex;
    /// <summary>
    /// Filled by Show. Its key order gives the pass ID for each item index.
    /// </summary>
    private Dictionary<int, CData_EctypeCfg_Element> m_flag;
}
