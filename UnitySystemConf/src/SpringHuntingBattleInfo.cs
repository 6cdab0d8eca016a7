/*
 * Shows a panel with the enemy lineup and rewards of the next spring-hunting crusade stage, and
 * lets the player enter that battle or close the panel. Activation ends in Init, which binds the
 * UI component and button handlers once, measures icon spacing, then rebuilds the stage info.
 * InitEctypeInfo destroys the previous icons and looks up the crusade and ectype configs for
 * progress plus one. It then fills the enemy list through CreateEnemyIcon and the reward list
 * through CreateRewardItemIcon. Both rows place icons at multiples of mfEnemyGap, and pressing an
 * icon shows a tip until it is released.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
internal class SpringHuntingBattleInfo : UIBasePanel
{
    public UI_ActSpringHuntingBattleInfoUI muiBattleInfo;
    List<GameObject> mgoEnemy = new List<GameObject>();
    List<GameObject> mgoReward = new List<GameObject>();
    /// <summary>
    /// Horizontal spacing between neighbouring icons, measured in Init from two layout markers and
    /// shared by the enemy and reward rows.
    /// </summary>
    private float mfEnemyGap = 0;
    /// <summary>
    /// VIP level at or above which the coin reward shown is scaled by 1.5.
    /// </summary>
    private byte VIP10 = 10;
    public SpringHuntingBattleInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
                                    :base(id , resName , impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Init runs only after base activation, so FrameObj already exists when it is checked.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        this.Init();
    }

    /// <summary>
    /// Returns false when the frame or its UI component is missing. Handlers are bound and the gap
    /// is measured only the first time the component is found, so reopening does not stack
    /// listeners, but the stage info is rebuilt on every call.
    /// </summary>
    public bool Init()
    {
        if (!FrameObj)
        {
            return false;
        }
        if (!muiBattleInfo)
        {
            muiBattleInfo = FrameObj.GetComponent<UI_ActSpringHuntingBattleInfoUI>();
            if (!muiBattleInfo)
            {
                return false;
            }

            UIEventListener.Get(muiBattleInfo.m_Close).onClick = OnCloseButtonClicked;
            UIEventListener.Get(muiBattleInfo.m_Enter).onClick = OnEnterBattleClicked;

            // Example: markers at x = 0 and x = 120 give a gap of 120, so the third icon sits at x
            // = 240.
            float fEnemyPos = muiBattleInfo.m_EnemyLineup.transform.localPosition.x;
            float fEnemyPos2 = muiBattleInfo.m_EnemyLineupGap.transform.localPosition.x;
            this.mfEnemyGap = fEnemyPos2 - fEnemyPos;
        }
        this.InitEctypeInfo();
        return true;
    }

    public void OnEnterBattleClicked(GameObject go)
    {
        // The battle request is made first, and the panel is deactivated afterwards.
        SpringHunting.GetInstance().OpenBattle();
        OnCloseButtonClicked(null);
    }

    /// <summary>
    /// Destroys every icon built by the previous InitEctypeInfo and empties both lists, so repeated
    /// opening does not pile up icons.
    /// </summary>
    public void ReleaseEctypeInfo()
    {
        foreach (var iter in mgoEnemy)
        {
            GameObject.Destroy(iter);
        }

        foreach (var iter in mgoReward)
        {
            GameObject.Destroy(iter);
        }

        mgoEnemy.Clear();
        mgoReward.Clear();
    }

    public void InitEctypeInfo()
    {
        this.ReleaseEctypeInfo();
        // The crusade entry for the current progress plus one is the stage about to be fought. A
        // failed lookup here or below returns with the icons already cleared and the description
        // text left unchanged.
        CData_EctypeCrusade_Element crusadeElement = CData_EctypeCrusade.GetInstance().GetValue_ByID((int)SystemGlobal.m_activity.m_NowProgress + 1);
        if (crusadeElement.GetError())
        {
            return;
        }

        CData_EctypeCfg_Element ectypeCfefElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(crusadeElement.m_EctypeID);
        if (ectypeCfefElement.GetError())
        {
            return;
        }

        this.muiBattleInfo.m_Label_Descript.text = ectypeCfefElement.m_EctypeGroupDescript;
        GameObject goMonsterIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead);
        goMonsterIcon.AddComponent<UIMonsterhead>();
        // The last entry of the monster config array selects the monster element.
        int nIndex = ectypeCfefElement.m_MonsterCfg[ectypeCfefElement.m_MonsterCfg.Length - 1];
        CData_EctypeMonster_Element ectypemonsterElement = CData_EctypeMonster.GetInstance().GetValue_ByIndex(nIndex);
        // This can return null when a config lookup fails, in which case an empty enemy list is
        // kept instead.
        this.mgoEnemy = CreateEnemyIcon(ectypemonsterElement) ?? new List<GameObject>();
        
        GameObject goIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        goIcon.AddComponent<UIEquipPro>();
        this.mgoReward = CreateRewardItemIcon(ectypeCfefElement);

        GameObject.Destroy(goMonsterIcon);
        GameObject.Destroy(goIcon);
    }

    /// <summary>
    /// Builds one coin icon followed by one icon per triple in m_EctypeAward, where each triple is
    /// read as item ID, minimum count and maximum count.
    /// </summary>
    public List<GameObject> CreateRewardItemIcon(CData_EctypeCfg_Element ectypeCfg)
    {
        List<GameObject> mlgo = new List<GameObject>();

        // Index -1 is the coin slot, so icons sit at gap multiples 0, 1, 2 and so on. An award
        // array of 6 values gives i = -1, 0, 1, which is a coin icon plus two item icons.
        for (int i = -1; i < ectypeCfg.m_EctypeAward.Length / 3; i++)
        {
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, muiBattleInfo.m_RewardItem);
            go.transform.localPosition = new Vector3(mfEnemyGap * (i + 1), 0, 0);
            go.transform.localScale = Vector3.one;
            UIEquipPro ueq = go.AddComponent<UIEquipPro>();
            if (ueq)
            {
                if (i == -1)
                {
                    ueq.SetItemPro(51);
                    float fvipcoinrate = 1;
                    // Example: a coin reward of 101 at VIP 10 shows (int)151.5 = 151, because the
                    // cast truncates.
                    if (UnitySystemConf.SystemData.m_ucVipLv >= VIP10)
                    {
                        fvipcoinrate = 1.5f;
                    }
                    ueq.ShowNum((int)(ectypeCfg.m_CoinReward * fvipcoinrate), true);
                }
                else
                {
                    if (i * 3 < ectypeCfg.m_EctypeAward.Length)
                    {
                        ueq.SetItemPro(ectypeCfg.m_EctypeAward[i * 3]);
                        int num = ectypeCfg.m_EctypeAward[i * 3 + 1];
                        int num2 = ectypeCfg.m_EctypeAward[i * 3 + 2];
                        // Equal bounds show a fixed count; otherwise the range is shown as a
                        // random amount.
                        if (num == num2)
                        {
                            ueq.ShowNum(num, true);
                        }
                        else
                        {
                            ueq.ShowRandomNum(num, num2);
                        }
                    }
                }
            }
            mlgo.Add(go);
            // Every icon, the coin included, shares IconPress, which reads the item ID from the
            // icon's UIEquipPro.
            UIEventListener.Get(go).onPress = IconPress;
        }
        return mlgo;
    }

    /// <summary>
    /// Pressing shows the item tip anchored at the icon, and releasing closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Builds one head icon per nonzero monster ID in the stage's client show list, paired by
    /// position with the hurt-blood list. The loop stops at the end of the shorter list, and any
    /// failed load or lookup returns null.
    /// </summary>
    public List<GameObject> CreateEnemyIcon(CData_EctypeMonster_Element monCfg)
    {
        List<UInt32> bloodpercent = SystemGlobal.m_activity.m_vecHurtBlood;
        CData_EctypeCrusade_Element crususdeCfg = CData_EctypeCrusade.GetInstance().GetValue_ByID((int)SystemGlobal.m_activity.m_NowProgress + 1);
        if (crususdeCfg.GetError())
        {
            return null;
        }
        List<int> vecMosterShow = GameUtility.GetInstance().GetPVEClientShowMonsterByPassID(crususdeCfg.m_EctypeID);
        if (vecMosterShow == null)
        {
            return null;
        }
        List<GameObject> mlgo = new List<GameObject>();
        int nIndex = 0;
        for (int i = 0; i < bloodpercent.Count && i < vecMosterShow.Count; i++)
        {
            // Zero IDs are skipped without advancing nIndex, so the shown icons stay packed with
            // no gaps.
            if (vecMosterShow[i] == 0)
            {
                continue;
            }

            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, muiBattleInfo.m_EnemyLineup);
            if (!go)
            {
                return null;
            }
            go.AddComponent<UIMonsterhead>();
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(mfEnemyGap * nIndex, 0, 0);
            UI_MonsterHeadUI ui = go.GetComponent<UI_MonsterHeadUI>();
            if (!ui)
            {
                return null;
            }
            CData_Monster_Element monsterElement = CData_Monster.GetInstance().GetValue_ByID(vecMosterShow[i]);
            if (monsterElement.GetError())
            {
                return null;
            }
            // m_vecHurtBlood holds damage measured against m_PercentBase. With a base of 10000 and
            // 2500 damage, the bar shows 0.75.
            ui.m_HPv.value = 1 - (float)bloodpercent[i] / ClientComm.m_PercentBase;
            ui.m_Label_lv.text = monsterElement.m_Level.ToString();
            // A monster whose damage equals the base counts as dead: the dead marker shows and the
            // HP bar hides.
            ui.m_MonDead.SetActive(ClientComm.m_PercentBase == (float)bloodpercent[i]);
            ui.m_HPv.gameObject.SetActive(!(ClientComm.m_PercentBase == (float)bloodpercent[i]));
            CData_MonsterModle_Element monsterModle = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterElement.m_ModleID);
            if (monsterModle.GetError())
            {
                return null;
            }
            string iconname = string.Empty;
            // The atlas is chosen by head picture name. It is replaced only when an atlas with the
            // chosen name is found among the common icon atlases.
            if (monsterModle.m_HeadPic.Contains("mon_"))
            {
                iconname = "newUIsource_Icon6";
            }
            else if (monsterModle.m_HeadPic.Contains("HeroHead"))
            {
                iconname = "newUIsource_Icon4";
            }
            foreach (var items in Mgr.UI.CommAtlas.m_IconAtlas)
            {
                if (items.Value && items.Value.name == iconname)
                {
                    ui.m_Monster_HeadIcon.atlas = items.Value;
                    break;
                }
            }
            ui.m_Monster_HeadIcon.spriteName = monsterModle.m_HeadPic;
            mlgo.Add(go);
            UIMonsterhead um = go.GetComponent<UIMonsterhead>();
            um.SetIcon(vecMosterShow[i]);

            nIndex++;
            // The ID is copied into a local so that each press handler keeps its own monster.
            int monsterID = vecMosterShow[i];
            UIEventListener.Get(go).onPress = delegate(GameObject o, bool press)
            {
                if (press == true)
                {
                    ShowTip.Instance.Start(monsterID, DescTipType.Monster, go.transform, false);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
        }
        return mlgo;
    }

    //点击关闭按钮回调
    public void OnCloseButtonClicked(GameObject go)
    {
        this.DeActive();
    }
}
