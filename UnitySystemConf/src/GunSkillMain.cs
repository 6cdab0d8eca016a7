/*
 * Shows the four guns with IDs 1 to 4 in one panel: table rows, levels, evolution marks, upgrade
 * hints and mastery rank, plus a 3D model for each gun. The constructor caches the four table
 * rows, and InitView binds the buttons and places the title. ActiveComplete then builds the models
 * through GunSkillModelMgr and calls Refresh, which reads all live values from GunSkillData. A gun
 * button opens the upgrade frame for that gun, and closing the panel runs DeActive, which destroys
 * the models.
 */
using System;
using UnityEngine;
using System.IO;


/////////////枪械总界面部分///////////////////
class GunSkillMain : UIBasePanel
{
    /// <summary>
    /// Set in InitView from FrameObj and null before that, so SetScreenAdapt returns early until
    /// InitView has found the component.
    /// </summary>
    public UI_GunMainUI m_uiGunSkillMain;

    ////枪表相关数据//////
    private CData_Gunskill_Element m_dataTuFu;

    /// <summary>
    /// Each cached row is fetched once in the constructor. The rows supply model names to
    /// CreateModel and name labels to Refresh.
    /// </summary>
    private CData_Gunskill_Element m_dataYingJi;

    private CData_Gunskill_Element m_dataShuangShengHua;

    private CData_Gunskill_Element m_dataManShuShaHua;

    // 枪械模型管理器
    private GunSkillModelMgr gunSkillModelMgr;
    private bool bInitScreenAdapt;
    private Vector3 m_TopTitleVec3;

    /// <summary>
    /// Rows are fetched in ID order 1 to 4, matching m_Gun1 to m_Gun4, m_ModelPos1 to m_ModelPos4
    /// and the numbered labels used in Refresh.
    /// </summary>
    public GunSkillMain(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName,impower)
    {
        m_dataTuFu = CData_Gunskill.GetInstance().GetValue_ByGunID(1);
        m_dataYingJi = CData_Gunskill.GetInstance().GetValue_ByGunID(2);
        m_dataShuangShengHua = CData_Gunskill.GetInstance().GetValue_ByGunID(3);
        m_dataManShuShaHua = CData_Gunskill.GetInstance().GetValue_ByGunID(4);

        bHistory = true;
		bFullScreenUI = true;
    }
    
    /// <summary>
    /// Only forwards to the base class; models and labels are filled later, in ActiveComplete.
    /// </summary>
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// The result starts at true and each check is OR-ed in, so it is always true whatever GetError
    /// reports.
    /// </summary>
    private bool IsAllGunDataExist()
    {
        bool bIsSaucce = true;
        bIsSaucce |= !m_dataTuFu.GetError();
        bIsSaucce |= !m_dataYingJi.GetError();
        bIsSaucce |= !m_dataShuangShengHua.GetError();
        bIsSaucce |= !m_dataManShuShaHua.GetError();
        return bIsSaucce;
    }
    /// <summary>
    /// If the frame has no UI_GunMainUI, the method returns before any click listener is bound or
    /// the title is adapted. All four gun buttons share one handler, which tells them apart by the
    /// clicked object.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_uiGunSkillMain = this.FrameObj.GetComponent<UI_GunMainUI>();
        if (!m_uiGunSkillMain)
        {
            return;
        }
        UIEventListener.Get(m_uiGunSkillMain.m_Close_Gun).onClick = OnCloseGunSkillClicked;
        UIEventListener.Get(m_uiGunSkillMain.m_Gun1).onClick = OnEnterGunDetailClicked;
        UIEventListener.Get(m_uiGunSkillMain.m_Gun2).onClick = OnEnterGunDetailClicked;
        UIEventListener.Get(m_uiGunSkillMain.m_Gun3).onClick = OnEnterGunDetailClicked;
        UIEventListener.Get(m_uiGunSkillMain.m_Gun4).onClick = OnEnterGunDetailClicked;

		SetScreenAdapt ();
    }

	public override void SetScreenAdapt ()
	{
		if(m_uiGunSkillMain == null)
        {
            return;
        }

		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		
		// No repositioning is done when the screen adapts through camera FOV and full-screen mode
		// is off.
		if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
		{
			return;
		}

        // The title's original position is stored once, so repeated calls move it from the base
        // position instead of stacking the offset.
        if (!bInitScreenAdapt)
        {
			bInitScreenAdapt = true;
			
            m_TopTitleVec3 = m_uiGunSkillMain.m_TopTitle.transform.localPosition;
        }

        // Only y moves. For example, with a stored y of 300 and m_fAdaptDeltaY of -20, the title
        // is set to y 280 while x and z stay at their stored values.
        float newX = 0f;
        float newY = 0f;
        float newZ = 0f;
		newX = m_TopTitleVec3.x;
		newY = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
		newZ = m_TopTitleVec3.z;
		m_uiGunSkillMain.m_TopTitle.transform.localPosition = new Vector3(newX, newY, newZ);
    }

    public void OnEnterGunDetailClicked(GameObject go)
    {
        // TuFu is the default, so a click from an object that matches none of the four buttons
        // opens gun 1's detail.
        GunID gunId = GunID.TuFu;
        if (m_uiGunSkillMain.m_Gun1 == go)
        {
            gunId = GunID.TuFu;
        }
        else if (m_uiGunSkillMain.m_Gun2 == go)
        {
            gunId = GunID.YingJi;
        }
        else if (m_uiGunSkillMain.m_Gun3 == go)
        {
            gunId = GunID.ShuangShengHua;
        }
        else if (m_uiGunSkillMain.m_Gun4 == go)
        {
            gunId = GunID.ManShuShaHua;
        }
        // The detail frame is opened with the GunID enum as its argument.
        Mgr.UI.Active(FrameID.FRAME_GUNSKILLUP, gunId);
    }

    ///创建模型
    public void CreateModel()
    {
        if (!IsAllGunDataExist())
        {
            return;
        }
        // Each model receives m_Sprite_TopBG as its background widget, which its load callback
        // uses to draw the model over the panel.
        gunSkillModelMgr = new GunSkillModelMgr(m_uiGunSkillMain.m_Sprite_TopBG);

        GunSkillModel tfm = null;
        // A model is built as owned when the gun's level is not 0. GetGunLvByID also returns 0
        // when gunData holds fewer entries than the ID, so such a gun shows as not owned.
        int nLvTF = GunSkillData.GetInstance().GetGunLvByID(1);
        tfm = new GunSkillModel(m_dataTuFu.m_GunModel, m_uiGunSkillMain.m_Sprite_TopBG, m_uiGunSkillMain.m_ModelPos1, (nLvTF != 0));
        // Create only queues an asynchronous load, so the model's GameObject may not exist yet
        // when the object is added to the manager below.
        tfm.Create();
        
        int nLvYJ = GunSkillData.GetInstance().GetGunLvByID(2);
        GunSkillModel yjm = new GunSkillModel(m_dataYingJi.m_GunModel, m_uiGunSkillMain.m_Sprite_TopBG, m_uiGunSkillMain.m_ModelPos2, (nLvYJ != 0));
        yjm.Create();

        int nLvSSH = GunSkillData.GetInstance().GetGunLvByID(3);
        GunSkillModel sshm = new GunSkillModel(m_dataShuangShengHua.m_GunModel, m_uiGunSkillMain.m_Sprite_TopBG, m_uiGunSkillMain.m_ModelPos3, (nLvSSH != 0));
        sshm.Create();

        int nLvMSSH = GunSkillData.GetInstance().GetGunLvByID(4);
        GunSkillModel msshm = new GunSkillModel(m_dataManShuShaHua.m_GunModel, m_uiGunSkillMain.m_Sprite_TopBG, m_uiGunSkillMain.m_ModelPos4, (nLvMSSH != 0));
        msshm.Create();

        // The adds follow gun-ID order 1 to 4, which SetGunModelEffect depends on when it matches
        // list position to gun ID.
        gunSkillModelMgr.AddGunSillModel(tfm);
        gunSkillModelMgr.AddGunSillModel(yjm);
        gunSkillModelMgr.AddGunSillModel(sshm);
        gunSkillModelMgr.AddGunSillModel(msshm);
    }

    public void OnCloseGunSkillClicked(GameObject go)
    {
        // Calls the overridden DeActive, so closing also destroys the loaded models.
        this.DeActive();
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Models must exist before Refresh, because Refresh calls into gunSkillModelMgr. The
        // models themselves may still be loading at that point.
        CreateModel();
        Refresh();
    }

    public void Refresh()
    {
        // Each level is read once per Refresh and then reused for the badge, the level text and
        // the not-owned label.
        int nLvTF = GunSkillData.GetInstance().GetGunLvByID(1);
        int nLvYJ = GunSkillData.GetInstance().GetGunLvByID(2);
        int nLvSSH = GunSkillData.GetInstance().GetGunLvByID(3);
        int nLvMSSH = GunSkillData.GetInstance().GetGunLvByID(4);

        // A level of 0 means the gun is not owned. The level badge and the "not owned" label are
        // shown as opposites.
        m_uiGunSkillMain.m_GunLvl1.SetActive(0 < nLvTF);
        m_uiGunSkillMain.m_GunLvl2.SetActive(0 < nLvYJ);
        m_uiGunSkillMain.m_GunLvl3.SetActive(0 < nLvSSH);
        m_uiGunSkillMain.m_GunLvl4.SetActive(0 < nLvMSSH);

        m_uiGunSkillMain.m_Label_GunLvlCurNum1.text = nLvTF.ToString();
        m_uiGunSkillMain.m_Label_GunLvlCurNum2.text = nLvYJ.ToString();
        m_uiGunSkillMain.m_Label_GunLvlCurNum3.text = nLvSSH.ToString();
        m_uiGunSkillMain.m_Label_GunLvlCurNum4.text = nLvMSSH.ToString();

        m_uiGunSkillMain.m_Label_NotHave1.gameObject.SetActive(0 == nLvTF);
        m_uiGunSkillMain.m_Label_NotHave2.gameObject.SetActive(0 == nLvYJ);
        m_uiGunSkillMain.m_Label_NotHave3.gameObject.SetActive(0 == nLvSSH);
        m_uiGunSkillMain.m_Label_NotHave4.gameObject.SetActive(0 == nLvMSSH);

        m_uiGunSkillMain.m_Label_GunName1.text = m_dataTuFu.m_GunName;
        m_uiGunSkillMain.m_Label_GunName2.text = m_dataYingJi.m_GunName;
        m_uiGunSkillMain.m_Label_GunName3.text = m_dataShuangShengHua.m_GunName;
        m_uiGunSkillMain.m_Label_GunName4.text = m_dataManShuShaHua.m_GunName;

        m_uiGunSkillMain.m_Sprite_GunEvoLogo1.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(1));
        m_uiGunSkillMain.m_Sprite_GunEvoLogo2.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(2));
        m_uiGunSkillMain.m_Sprite_GunEvoLogo3.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(3));
        m_uiGunSkillMain.m_Sprite_GunEvoLogo4.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(4));

        // The upgrade hint dot appears only when IsGunCanUp reports 0, meaning every requirement
        // is met.
        m_uiGunSkillMain.m_Sprite_GunPoint1.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(1));
        m_uiGunSkillMain.m_Sprite_GunPoint2.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(2));
        m_uiGunSkillMain.m_Sprite_GunPoint3.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(3));
        m_uiGunSkillMain.m_Sprite_GunPoint4.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(4));

        
        // Models whose load has not finished are skipped, because SetGunEffect returns while
        // gunModel is null. The load callback applies ownership itself once the model exists.
        gunSkillModelMgr.SetGunModelEffect();

        CData_AttributeName_Element totalLvElem = DataHelper.GetValue_ByIndex_AttributeName("GunMainTotalLvl");
        if (!totalLvElem.GetError())
        {
            string totalLvlStr = totalLvElem.m_Name;
            // The table text is used as a format string, and the total level fills its
            // placeholder. For example, levels 3, 2, 0 and 1 give a total of 6.
            totalLvlStr = string.Format(totalLvlStr, GunSkillData.GetInstance().GetAllGunLV());
            m_uiGunSkillMain.m_Label_GunTotalLvl.text = (totalLvlStr);
        }
        // Both mastery groups are hidden first, then exactly one is shown depending on whether the
        // last rank has been reached.
        m_uiGunSkillMain.m_MasterGroupMax.SetActive(false);
        m_uiGunSkillMain.m_MasterGroup.SetActive(false);
        if (!GunSkillData.GetInstance().IsLastMasterLv())
        {
            m_uiGunSkillMain.m_MasterGroup.SetActive(true);
            CData_AttributeName_Element nextMasterLvElem = DataHelper.GetValue_ByIndex_AttributeName("GunMainMasterUpNeed");
            if (!nextMasterLvElem.GetError())
            {
                string nextMasterLvStr = nextMasterLvElem.m_Name;

                nextMasterLvStr = string.Format(nextMasterLvStr, GunSkillData.GetInstance().GetNextMasterNeedLv());
                // The table text uses the literal "/n", which is turned into a real newline here.
                nextMasterLvStr = nextMasterLvStr.Replace("/n","\n");
                m_uiGunSkillMain.m_Label_NextProUpTip.text = nextMasterLvStr;
            }
            CData_AttributeName_Element masterNameElem = DataHelper.GetValue_ByIndex_AttributeName("GunMainMasterLvl");
            if (!masterNameElem.GetError())
            {
                string masterNameStr = masterNameElem.m_Name;

                // The current mastery rank counts the GunsMaster rows whose required total level
                // is at most the summed gun level. It also fills the format used for both title
                // labels.
                masterNameStr = string.Format(masterNameStr, GunSkillData.GetInstance().GetCurMasterLv());
                m_uiGunSkillMain.m_Label_CurProTitle.text = (masterNameStr);
                m_uiGunSkillMain.m_Label_MasterTitleName.text = (masterNameStr);
                // Passing true shows the attributes of the current rank, and false shows those of
                // the next rank, as set by the preSysOffset logic in GetMasterPromotion.
                m_uiGunSkillMain.m_Label_CurProNum.text = (GunSkillData.GetInstance().GetMasterPromotion(true));

                string nextSysName = masterNameElem.m_Name;
                // The next-rank title uses the same format string with the rank + 1.
                nextSysName = string.Format(nextSysName, (GunSkillData.GetInstance().GetCurMasterLv() + 1));
                m_uiGunSkillMain.m_Label_NextProTitle.text = (nextSysName);
                m_uiGunSkillMain.m_Label_NextProNum.text = (GunSkillData.GetInstance().GetMasterPromotion(false));
            }
        }
        else
        {
            // This branch runs only at the last rank, so there is no next rank to show. The title
            // and the current attributes go to the Max labels.
            CData_AttributeName_Element masterNameElem = CData_AttributeName.GetInstance().GetValue_ByIndex("GunMainMasterLvl");
            if (!masterNameElem.GetError())
            {
                string masterNameStr = masterNameElem.m_Name;

                m_uiGunSkillMain.m_Label_MasterTitleNameMax.text = (string.Format(masterNameStr, GunSkillData.GetInstance().GetCurMasterLv()));
            }
            // Set even when the name row is missing, so the attributes still appear without a
            // title.
            m_uiGunSkillMain.m_Label_CurProNumMax.text = (GunSkillData.GetInstance().GetMasterPromotion(true));
            m_uiGunSkillMain.m_MasterGroupMax.SetActive(true);
        }

    }
    public override void DeActive()
    {
        base.DeActive();
		// This assumes CreateModel has run. gunSkillModelMgr is null until ActiveComplete.
		gunSkillModelMgr.RemoveAll ();
    }
    /// <summary>
    /// Destroys the models like DeActive but leaves the panel active, because base.DeActive is not
    /// called.
    /// </summary>
    public void CleanModel()
    {
        gunSkillModelMgr.RemoveAll();
    }
}
