/*
 * Drives the upgrade panel for one gun. Active reads the gun id from its argument and opens the
 * gun main frame if needed. ActiveComplete then queues the model load, replays the panel tween and
 * calls Refresh. Refresh reads the gun's level and ownership from GunSkillData and its level-table
 * row, then fills labels, costs, button visibility and two material icons. Model and effect loads
 * go through the resource manager with callbacks that instantiate under anchors of the UI_GunUpUI
 * view. The activate and level-up buttons share one handler, which checks gold and GunSkillData
 * before sending the upgrade request to the server.
 */
using System;
using UnityEngine;
/// <summary>
/// 枪械升级界面。
/// </summary>
class GunSkillUp:UIBasePanel
{
    /// <summary>
    /// View component fetched in InitView; every other method reads it, so InitView must run before
    /// them.
    /// </summary>
    UI_GunUpUI m_uiGunSkillUp;
    /// <summary>
    /// Gun shown by this panel; the key into GunSkillData and both config tables.
    /// </summary>
    GunID m_gunID;
    /// <summary>
    /// Display instance made in RealCreateModel; destroyed on DeActive and when a refresh after
    /// levelling reaches level 1.
    /// </summary>
    GameObject gunModel;
    /// <summary>
    /// Material icons made on the first Refresh after activation and reused by later refreshes
    /// until DeActive destroys them.
    /// </summary>
    GameObject icon1;
    GameObject icon2;
    /// <summary>
    /// Local position of the money widget captured in InitView, restored whenever the second
    /// material slot is in use.
    /// </summary>
    Vector3    m_oriMoneyPos;

    /// <summary>
    /// Set by Refresh: true when no money is needed or gold covers the cost; OnGunActiveClicked
    /// checks it before anything else.
    /// </summary>
    bool _beHaveGold;       //记录是否金币足够.
    string m_backgroudEffect = "common_ui_GunSkillBG";
    /// <summary>
    /// Created on the first background-effect load and kept; later loads only reactivate and
    /// re-sort it.
    /// </summary>
    GameObject backgroundEffectObj;
    string m_upLevelEffect = "common_ui_GunSkillLevelUp";
    /// <summary>
    /// Every level-up load instantiates a new object and overwrites this reference.
    /// </summary>
    GameObject upLevelEffectObj;

    public GunSkillUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id,resName,impower)
    {
        bHistory = true;
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int: unboxing through int before the cast to GunID throws
        // InvalidCastException for any other boxed type.
        m_gunID = (GunID)(int)(arg);
        base.Active(arg);

        // The upgrade panel sits over the gun main frame, so that frame is activated with a null
        // argument when it isn't already.
        IFrame frm = Mgr.UI.GetFrame(FrameID.FRAME_GUNSKILLMAIN);
        if (!frm.Actived)
        {
            frm.Active(null);       //由枪械总界面调用.
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        // After these are destroyed, the icon fields compare equal to null under Unity's
        // destroyed-object check, so the next Refresh builds fresh icons.
        GameObject.Destroy(gunModel);
        GameObject.Destroy(icon1);
        GameObject.Destroy(icon2);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        
        // The model load is queued before Refresh, so Refresh's final SetGunEffect can run before
        // the model exists; RealCreateModel applies the effect itself for that reason.
        CreateModel();
        RefreshAnimation();
        Refresh();
    }
    protected override void InitView()
    {
        base.InitView();

        m_uiGunSkillUp = FrameObj.GetComponent<UI_GunUpUI>();
        this.m_oriMoneyPos = m_uiGunSkillUp.m_GameObject_NeedMoney.transform.localPosition;

        // Activate and level-up share one handler; Refresh decides which of the two buttons is
        // visible.
        UIEventListener.Get(m_uiGunSkillUp.m_Button_GunActive).onClick = OnGunActiveClicked;
        UIEventListener.Get(m_uiGunSkillUp.m_Button_GunEvoSkillView).onClick = OnGunEvoSkillViewClicked;
        UIEventListener.Get(m_uiGunSkillUp.m_Button_LvlUp).onClick = OnGunActiveClicked;
        UIEventListener.Get(m_uiGunSkillUp.m_Close_GunUp).onClick = OnGunUpCloseClicked;
        // Clicking the dark backdrop behind the evolution info closes it.
        UIEventListener.Get(m_uiGunSkillUp.m_Sprite_EvoSkillInfoBlackBG.gameObject).onClick = OnGunEvoSkillViewCloseClicked;
    }

    /// <summary>
    /// Load callback; every Refresh queues it. The first call instantiates under the background
    /// anchor, and later calls only reactivate the existing object and reapply its render order
    /// against the name label.
    /// </summary>
    public void CreateBackgroundEffect(UnityEngine.Object obj)
    {
        if (backgroundEffectObj)
        {
            backgroundEffectObj.SetActive(true);
            ChangeRenderQueue.SetGoBeforeTarget(backgroundEffectObj,m_uiGunSkillUp.m_Label_GunName);
        }
        else
        {
            // A failed load leaves no object, so the next Refresh tries again.
            if (obj == null) return;

            backgroundEffectObj = (GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity)) as GameObject;
            // Parented first, then its local position and scale are reset, so the effect sits
            // exactly on the anchor whatever the prefab's own transform.
            backgroundEffectObj.transform.parent = m_uiGunSkillUp.m_GameObject_GunSkillBgEffPos.transform;
            backgroundEffectObj.transform.localPosition = Vector3.zero;
            backgroundEffectObj.transform.localScale = Vector3.one;

            ChangeRenderQueue.SetGoBeforeTarget(backgroundEffectObj, m_uiGunSkillUp.m_Label_GunName);
        }
    }

    public void CreateUpLevelEffect(UnityEngine.Object obj)
    {
        if (obj == null) return;

        // Each call makes a new unparented object placed at the level-up anchor's world position.
        upLevelEffectObj = (GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity)) as GameObject;
        upLevelEffectObj.transform.position = m_uiGunSkillUp.m_GameObject_GunSkillLvUpEffPos.transform.position;
        upLevelEffectObj.transform.localScale = Vector3.one;

        ChangeRenderQueue.SetGoBeforeTarget(upLevelEffectObj,m_uiGunSkillUp.m_Label_GunName);
    }

    /// <summary>
    /// 关闭枪械演化技能面板.
    /// </summary>
    /// <param name="go"></param>
    public void OnGunEvoSkillViewCloseClicked(GameObject go)
    {
        m_uiGunSkillUp.m_GunEvoSkillInfo.SetActive(false);
    }
    /// <summary>
    /// 显示枪械演化技能面板.
    /// </summary>
    /// <param name="go"></param>
    public void OnGunEvoSkillViewClicked(GameObject go)
    {
        // When the tween exists it is rewound and replayed, so the info pops in on each opening.
        TweenScale tS = m_uiGunSkillUp.m_GunEvoSkillInfo.GetComponent<TweenScale>();
        if (tS)
        {
            tS.enabled = true;
            tS.ResetToBeginning();
            tS.PlayForward();
        }

        m_uiGunSkillUp.m_GunEvoSkillInfo.SetActive(true);
    }


    /// <summary>
    /// 创建枪械模型
    /// </summary>
    public void CreateModel()
    {
        CData_Gunskill_Element gunNeed = CData_Gunskill.GetInstance().GetValue_ByGunID((int)m_gunID);
        // Without a config row for the gun, no model is loaded.
        if (gunNeed.GetError()) return;

        // Loading is asynchronous; RealCreateModel receives the loaded asset.
        Game.ResourceManager.Instance.AddTaskLoad(gunNeed.m_GunModel, RealCreateModel);
    }

    /// <summary>
    /// 真正的创建.
    /// </summary>
    void RealCreateModel(UnityEngine.Object obj)
    {
        if (null == obj) return;

        gunModel = (GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity)) as GameObject;
        gunModel.transform.parent = m_uiGunSkillUp.m_ModelPos.transform;
        // The display copy's EmenyTeamAI component, when present, is disabled.
        EmenyTeamAI teamAi = gunModel.GetComponent<EmenyTeamAI>();
        if (teamAi != null) teamAi.enabled = false;

        gunModel.transform.localScale = Vector3.one;
        gunModel.transform.localPosition = Vector3.zero;
        gunModel.transform.localRotation = new Quaternion(0, 0, 0, 0);
        ChangeRenderQueue.SetGoBeforeTarget(gunModel,m_uiGunSkillUp.m_Label_GunName); //保证不会在上面.
        // Level 0 means the gun isn't unlocked yet and gets the inactive look; any higher level
        // gets the active look.
        SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID((int)m_gunID) ? false : true);
        gunModel.SetActive(true);
    }

    /// <summary>
    /// 设置枪械特效.
    /// </summary>
    public void SetGunEffect(bool bgunHave)
    {
        if (!gunModel) return;

        // Passing true includes inactive children, so hidden parts also get the UI layer and the
        // material swap.
        Renderer[] renders = gunModel.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renders.Length; i++)
        {
            renders[i].gameObject.layer = (int)GameLayer.GameUI; //固定值.显示枪械的位置.
            // Reading .material gives the renderer its own material instance; GetMaterialByActive
            // supplies the replacement from the flag and this material.
            Material originalMat = renders[i].material;
            renders[i].material = GunSkillData.GetInstance().GetMaterialByActive(bgunHave, originalMat);
        }

        // FindChild returns null when "GunEffect" is absent, so the transform is checked before
        // its gameObject is read.
        Transform gunEff = gunModel.transform.FindChild("GunEffect");
        if (gunEff) gunEff.gameObject.SetActive(bgunHave);
    }

    /// <summary>
    /// 刷新动画.
    /// </summary>
    public void RefreshAnimation()
    {
        // Tween on the panel root, replayed from the start on each activation.
        TweenScale tS = m_uiGunSkillUp.GetComponent<TweenScale>();
        if (tS)
        {
            tS.enabled = true;
            tS.ResetToBeginning();
            tS.PlayForward();
        }
    }

    /// <param name="bIsFromUpdate">是否是携带升级动画.</param>
    public void Refresh(bool bIsFromUpdate = false)
    {
        // Rebuilds the whole panel from current data. Passing true plays the level-up effect and
        // rebuilds the model when the gun has just been unlocked.
        int gunLv = GunSkillData.GetInstance().GetGunLvByID((int)m_gunID);
        bool bGunHave = GunSkillData.GetInstance().IsGunHave((int)m_gunID);

        m_uiGunSkillUp.m_Label_GunLvlCurNum.gameObject.SetActive(bGunHave);
        m_uiGunSkillUp.m_Label_GunLvlCurText.gameObject.SetActive(bGunHave);

        //检测枪械是否进化
        CData_Gunskill_Element gunNeed = CData_Gunskill.GetInstance().GetValue_ByGunID((int)m_gunID);
        if (!gunNeed.GetError())
        {
            // The hint shows only for an owned gun below its evolution level and not at its last
            // level. For example, with evolution at 5, level 3 shows it and level 5 hides it.
            m_uiGunSkillUp.m_GunEvoTip.SetActive(bGunHave && gunLv < gunNeed.m_EvolutionLv && !GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
        }

        //显示(升到下级)和隐藏(已经是最大级别).
        m_uiGunSkillUp.m_GameObject_GunSkillNextLv.SetActive(bGunHave && !GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
        m_uiGunSkillUp.m_Label_NotHaveGunTip.gameObject.SetActive(!bGunHave); 
        m_uiGunSkillUp.m_Label_GunLvlCurNum.text = gunLv.ToString();
        m_uiGunSkillUp.m_Label_GunName.text = GunSkillData.GetInstance().GetGunNameByID((int)m_gunID);
        string curdesp = GunSkillData.GetInstance().GetGunSkillDespByID((int)m_gunID,false);
        string eveldesp = GunSkillData.GetInstance().GetGunSkillDespByID((int)m_gunID, true);
        m_uiGunSkillUp.m_Label_EvoSkillInfoDesc.text = eveldesp;
        curdesp += "\n";

        // The current level's damage text is wrapped in a tag pair and appended on a new line
        // after the skill description.
        string curHurd = "[ffb93c]" + GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv((int)m_gunID, gunLv) + "[-]";
        curdesp += curHurd;
        m_uiGunSkillUp.m_Label_GunSkillTip.text = curdesp;        
        // Shows the figure for gunLv + 1, so a level-3 gun shows the level-4 damage.
        m_uiGunSkillUp.m_Label_NextGunSkillAttNum.text = GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv((int)m_gunID, gunLv + 1);

        CData_Gunskill_Element gunNeedEvolution = CData_Gunskill.GetInstance().GetValue_ByGunID((int)m_gunID);
        if (!gunNeed.GetError())
        {
            m_uiGunSkillUp.m_Label_GunEvoName.text = gunNeedEvolution.m_EvolutionGunName;
            m_uiGunSkillUp.m_Label_EvoSkillInfoName.text = gunNeedEvolution.m_EvolutionGunName;
            // The evolution logo appears once the level reaches the evolution level.
            this.m_uiGunSkillUp.m_Sprite_GunEvoLogo.gameObject.SetActive(gunLv >= gunNeedEvolution.m_EvolutionLv);
        }
        
        //升级界面逻辑.
        CData_GunSkillLevel_Element gunNeedUp = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv((int)m_gunID, gunLv);
        if (!gunNeedUp.GetError())
        {
            // Each need-item entry is read as [item id, count]. A row with fewer than two entries
            // in either one ends the refresh here, so the max-level label and gun effect at the
            // end are left as they were.
            if ( gunNeedUp.m_NeedItem1.Length < 2 || 
                 gunNeedUp.m_NeedItem2.Length < 2)
            {
                return;         //数据配错.
            }

            int bagItem1 =  StaticMethod.GetItemNumInBag(gunNeedUp.m_NeedItem1[0]);
            int bagItem2 =  StaticMethod.GetItemNumInBag(gunNeedUp.m_NeedItem2[0]);
            // Shows owned/needed, e.g. 3/5. GetColorByCompare colours it by whether the bag count
            // falls short.
            this.m_uiGunSkillUp.m_Label_MetNum1.text = bagItem1 + "/" + gunNeedUp.m_NeedItem1[1];
            this.m_uiGunSkillUp.m_Label_MetNum1.color = GetColorByCompare(bagItem1, gunNeedUp.m_NeedItem1[1]);
            this.m_uiGunSkillUp.m_Label_MetNum2.text = bagItem2 + "/" + gunNeedUp.m_NeedItem2[1];
            this.m_uiGunSkillUp.m_Label_MetNum2.color = GetColorByCompare(bagItem2, gunNeedUp.m_NeedItem2[1]);

            // An item id of 0 marks an unused slot, whose material widget is hidden.
            this.m_uiGunSkillUp.m_Met1.SetActive(0 == gunNeedUp.m_NeedItem1[0] ? false : true );
            this.m_uiGunSkillUp.m_Met2.SetActive(0 == gunNeedUp.m_NeedItem2[0] ? false : true);

            // The text template under key "GunUpNeed" is formatted with the required role level as
            // {0}.
            CData_AttributeName_Element needElement = DataHelper.GetValue_ByIndex_AttributeName("GunUpNeed");
            if (!needElement.GetError())
            {
                string roleNeedTip = needElement.m_Name;
                roleNeedTip = string.Format(roleNeedTip, gunNeedUp.m_NeedLv);
                this.m_uiGunSkillUp.m_Label_RoleUpTip.text = roleNeedTip;
                this.m_uiGunSkillUp.m_Label_RoleUpTip.color = GetColorByCompare(UnitySystemConf.SystemData.m_ucLevel,gunNeedUp.m_NeedLv);
                // Activate shows when the role level is met and the gun is at 0. Level-up shows
                // when it is met, the gun is above 0 and not at its last level. With role level 20
                // and need 25, both hide and the requirement tip shows.
                bool beCanActive = (UnitySystemConf.SystemData.m_ucLevel >= gunNeedUp.m_NeedLv) && (gunLv == 0);
                m_uiGunSkillUp.m_Button_GunActive.SetActive(beCanActive);
                bool beCanUp = (UnitySystemConf.SystemData.m_ucLevel >= gunNeedUp.m_NeedLv) && (gunLv > 0) && (!GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
                m_uiGunSkillUp.m_Button_LvlUp.SetActive(beCanUp);
                this.m_uiGunSkillUp.m_Label_RoleUpTip.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel < gunNeedUp.m_NeedLv ? true : false);
            }
            
            // Icons are created once and only re-parented and pointed at the current item ids on
            // later refreshes.
            if (null == icon1)
            {
                icon1 = CreateItemIcon(gunNeedUp.m_NeedItem1[0]);
            }

            if (icon1)
            {
                icon1.transform.parent = this.m_uiGunSkillUp.m_IconPos1.transform;
                icon1.transform.localPosition = Vector3.zero;
                icon1.transform.localScale = Vector3.one;
                UIEquipPro x1 = icon1.GetComponent<UIEquipPro>();
                if (x1) x1.SetItemPro(gunNeedUp.m_NeedItem1[0]);

                UIEventListener.Get(icon1).onClick = OnItemFromClicked;
                icon1.SetActive(true);
            }

            if (null == icon2)
            {
                icon2 = CreateItemIcon(gunNeedUp.m_NeedItem2[0]);
            }

            if (icon2)
            {
                icon2.transform.parent = this.m_uiGunSkillUp.m_IconPos2.transform;
                icon2.transform.localPosition = Vector3.zero;
                icon2.transform.localScale = Vector3.one;

                UIEquipPro x = icon2.GetComponent<UIEquipPro>();
                if (x) x.SetItemPro(gunNeedUp.m_NeedItem2[0]);
                UIEventListener.Get(icon2).onClick = OnItemFromClicked;
                // The second icon hides when its slot is unused; the first stays shown whenever it
                // exists.
                icon2.SetActive(0 == gunNeedUp.m_NeedItem2[0] ? false : true);
            }


            this.m_uiGunSkillUp.m_Met2.SetActive(0 == gunNeedUp.m_NeedItem2[0] ? false : true);
            this.m_uiGunSkillUp.m_Met1.SetActive(0 == gunNeedUp.m_NeedItem1[0] ? false : true);
            this.m_uiGunSkillUp.m_GameObject_NeedMoney.SetActive(0 == gunNeedUp.m_Needmoney ? false : true);
            this.m_uiGunSkillUp.m_Label_NeedMoney.color = GetColorByCompare(UnitySystemConf.SystemData.m_uiGold,gunNeedUp.m_Needmoney);
            // Gold counts as enough when no money is needed or gold is at least the cost; a cost
            // of 500 with 499 gold gives false.
            _beHaveGold = gunNeedUp.m_Needmoney == 0 ? true : (UnitySystemConf.SystemData.m_uiGold < gunNeedUp.m_Needmoney) ? false : true;

            // With the second slot unused, the money widget moves into that slot's place;
            // otherwise it returns to the position saved in InitView.
            if (gunNeedUp.m_NeedItem2[0] == 0)
            {
                this.m_uiGunSkillUp.m_GameObject_NeedMoney.transform.localPosition = this.m_uiGunSkillUp.m_Met2.transform.localPosition;
            }
            else
            { 
                this.m_uiGunSkillUp.m_GameObject_NeedMoney.transform.localPosition = this.m_oriMoneyPos;
            }

            this.m_uiGunSkillUp.m_Label_NeedMoney.text = gunNeedUp.m_Needmoney.ToString();

            // Queued on every refresh; after the first load CreateBackgroundEffect reuses its
            // object.
            Game.ResourceManager.Instance.AddTaskLoad(m_backgroudEffect, this.CreateBackgroundEffect);
            if (bIsFromUpdate)
            {
                Game.ResourceManager.Instance.AddTaskLoad(m_upLevelEffect, this.CreateUpLevelEffect);

                //如果为升级且是0-1那么刷新枪械模型.
                //刷新枪械模型.
                if (1 == gunLv)
                {
                    // Going from 0 to 1 unlocks the gun, so the old model is destroyed and loaded
                    // again with the active look.
                    GameObject.Destroy(gunModel);
                    CreateModel();
                }
            }
        }


        //设置是否为最大开贴.
        m_uiGunSkillUp.m_Label_LevelMax.gameObject.SetActive(GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
        // Reapplies the owned or locked look; this does nothing while the model is still loading.
        SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID((int)m_gunID) ? false : true);
    }


    /// <summary>
    /// 点击Item.
    /// </summary>
    /// <param name="go"></param>
    public void OnItemFromClicked(GameObject go)
    {
        // Re-reads the row Refresh used, to map the clicked icon back to its item id for the
        // item-source frame.
        int gunLv = GunSkillData.GetInstance().GetGunLvByID((int)m_gunID);
        CData_GunSkillLevel_Element gunNeedUp = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv((int)m_gunID, gunLv);
        if (gunNeedUp.GetError()) return;
        if (icon1 == go)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, gunNeedUp.m_NeedItem1[0], true, eUIPrioType.Prio_Default);
        }
        else if (icon2 == go)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, gunNeedUp.m_NeedItem2[0], true, eUIPrioType.Prio_Default);
        }

    }
    public GameObject CreateItemIcon(int itemID)
    {
        // Takes an icon from the prefab pool with no parent; Refresh parents it. Every icon made
        // here gets a UIEquipPro added.
        GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon , null);
        if (null == itemIcon) return null;
        itemIcon.AddComponent<UIEquipPro>();
        return itemIcon;
    }
    /// <summary>
    /// Returns the first colour when num1 is below num2 and the green otherwise, so equal counts,
    /// e.g. 5 of 5, count as met.
    /// </summary>
    public Color GetColorByCompare(int num1, int num2)
    {
        Color color;
        if (num1 < num2)
        {
            color = new Color(255f, 0f, 0f);
        }
        else
        {
            color = new Color(49f / 255f, 210f / 255f, 42f / 255f);//确定绿色，很靠近自然绿.
        }

        return color;
    }

    /// <summary>
    /// 关闭.
    /// </summary>
    /// <param name="go"></param>
    public void OnGunUpCloseClicked(GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// 如果解锁或者升级.
    /// </summary>
    /// <param name="go"></param>
    public void OnGunActiveClicked(GameObject go)
    {
        //YuanBao的不足问题.
        if (!_beHaveGold)
        {
            // Gold shortfall is checked first, from the flag Refresh set; the item-source frame
            // opens for id 51 instead of sending a request.
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default);
            return;
        }

        // A nonzero result is passed to the tip as its message id; only 0 lets the request
        // through.
        int result = GunSkillData.GetInstance().IsGunCanUp((int)m_gunID);
        //通不过的情况下.
        if (result != 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)result, null);
            return; 
        }

        CSMsgRequestUpGun obj = new CSMsgRequestUpGun();
        // The byte cast keeps only the low eight bits of the gun id.
        obj.m_ucGunID = (byte)m_gunID;
        object[] t = { obj };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UP_GUN, t);
    }
}
