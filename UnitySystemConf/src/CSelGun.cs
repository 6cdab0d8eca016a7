/*
 * Shows a full-screen gun picker with one cloned button for each of gun IDs 1 to 4, and stores the
 * chosen gun in the SystemData field for the current dungeon or PVP mode. When the panel finishes
 * opening, ShowUI may preload the current choice, and AddGunBtn clones the hidden template button,
 * fills it from the gun and skill tables and records it in m_GetGunBtnInfos. Clicking an unlocked
 * gun highlights it, confirms, closes the panel and tells any active team-editing panels to
 * refresh their gun. Closing destroys the clones and resets the counter, so the next opening
 * starts with an empty list.
 */
using System.Collections.Generic;
using UnityEngine;




class CSelGun : UIBasePanel
{

    public GameObject m_UIView = null;
    /// <summary>
    /// Static, so every instance shares the component last set by InitView.
    /// </summary>
    public static UI_SelGunUI m_UIinfo = null;

    /// <summary>
    /// The value is m_nGunInfoNum after it is incremented, so it equals the gun ID only because
    /// ShowUI adds IDs 1 to 4 in order into an empty dictionary.
    /// </summary>
    public System.Collections.Generic.Dictionary<GameObject, int> m_GetGunBtnInfos = new System.Collections.Generic.Dictionary<GameObject, int>();   // 枪械按钮，枪械ID
    private int m_nGunInfoNum = 0; // 枪械添加的个数
    /// <summary>
    /// Not reset on close, so modes that ShowUI does not preload keep the gun picked in the
    /// previous session.
    /// </summary>
    private int m_nCurGunID = 0;   // 当前选择的枪械ID

    public CSelGun(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void InitView()
    {
        m_UIView = this.FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_SelGunUI>();
        // The template button stays hidden and is only used as the source for clones.
        m_UIinfo.m_Button_Gun.SetActive(false);

        UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = this.OnClose;
        UIEventListener.Get(m_UIinfo.m_Button_confirm).onClick = this.OnConfirm;
    }

    public void OnClose(GameObject go)
    {
        DeActive();
        // 清空界面
        foreach (var gos in m_GetGunBtnInfos.Keys)
        {
            // Destroys every clone, so the next ShowUI can lay the buttons out again from position
            // zero.
            UnityEngine.Object.Destroy(gos);
        }
        // Reset together with the dictionary; a stale count would shift the next layout to the
        // right and break the ID mapping.
        m_nGunInfoNum = 0;
        m_GetGunBtnInfos.Clear();
    }

    public void OnConfirm(GameObject go)
    {
        // Vortex difficulty is checked before the PVP mode, so it wins even if a PVP mode is still
        // set; if no case matches, nothing is stored but the panel still closes.
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeType.Vortex)
        {
				UnitySystemConf.SystemData.m_CurVortexGunID = m_nCurGunID; 
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankDef)
        {
            UnitySystemConf.SystemData.m_GurPVPDefGunID = m_nCurGunID;
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankAtt)
        {
            UnitySystemConf.SystemData.m_GurPVPSelGun = m_nCurGunID;
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPMoreHero)
        {
            UnitySystemConf.SystemData.m_PVPMoreHeroGunID = m_nCurGunID;
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef)
        {
            // This field is a byte, so the ID is narrowed; IDs 1 to 4 fit.
            UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID = (byte)m_nCurGunID;
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt)
        {
            UnitySystemConf.SystemData.m_CurUnionPVPAttGunID = m_nCurGunID;
        }
        else if ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp == PVPActType.UnionPvpFinalAtt)
        {
            UnitySystemConf.SystemData.m_CurFinalAttGunID = m_nCurGunID;
        }

        // Passes null because OnClose does not use its argument.
        OnClose(null);
    }


    /// -----------------------------------------------------------
    /// <summary>界面进入完毕</summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        ShowUI( );
    }
    ///<summary>界面逻辑上显示的方法,ActiveComplete() 会调用这个方法 </summary>
    public void ShowUI()
    {
        // Only the two ranked modes reload a stored choice; this has to run before the buttons are
        // built so the highlight matches.
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankDef)
        {
            m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPDefGunID;
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankAtt)
        {
            m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPSelGun;
        }

        // 手枪机枪狙击机炮
        for (int i = 0; i < 4; ++i)
        {
            int nGunID = i + 1;
            AddGunBtn(nGunID);
        }
    }
    // 添加枪械按钮
    private void AddGunBtn(int nGunID)
    {
        GameObject goGunList = (GameObject)Object.Instantiate(m_UIinfo.m_Button_Gun); // 复制克隆
        goGunList.transform.parent = m_UIinfo.m_GameObject_GunListPanel.transform;
        goGunList.transform.localScale = Vector3.one;
        // Spaces buttons 280 apart starting at -420, so counts 0 to 3 give x = -420, -140, 140 and
        // 420, centred on the panel.
        goGunList.transform.localPosition = new Vector3(-420 + m_nGunInfoNum * 280, 0, 0);
        goGunList.SetActive(true);

        m_nGunInfoNum++; // 添加个数

        // Falls back to an empty sprite name when the gun table has no row for this ID.
        string sGunName = string.Empty;
        CData_Gunskill_Element xGunElement = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
        if (!xGunElement.GetError())
        {
            sGunName = xGunElement.m_GunPic;
        }

        UISprite xSpGun = goGunList.transform.FindChild("m_Sprite_Gun").GetComponent<UISprite>();
        if (xSpGun != null)
        {
            xSpGun.spriteName = sGunName;
        }

        UISprite xSpNoGun = goGunList.transform.FindChild("Sprite_NoGun").GetComponent<UISprite>();
        if (xSpNoGun != null)
        {
           // The "no gun" cover is shown for locked guns, meaning level 0 or below.
           xSpNoGun.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) <= 0);
        }

        UILabel xLbName = goGunList.transform.FindChild("Label_Gun").GetComponent<UILabel>();
        if (xLbName != null)
        {
            xLbName.text = GunSkillData.GetInstance().GetGunNameByID(nGunID);
        }

        UILabel xLbLevel = goGunList.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
        if (xLbLevel != null)
        {
            xLbLevel.text = GunSkillData.GetInstance().GetGunLvByID(nGunID).ToString();
        }

        UILabel xLbDec = goGunList.transform.FindChild("Label_GunDec").GetComponent<UILabel>();
        CData_Skill_Element xSkillElement = CData_Skill.GetInstance().GetValue_BySkillID(xGunElement.m_GunskillID);
        if (xLbDec != null && !xSkillElement.GetError())
        {
            // Table text stores line breaks as the literal "/n", which is turned into real
            // newlines here.
            string sSkillTips = xSkillElement.m_SkillTipText.Replace("/n","\n");
            int gunLv = GunSkillData.GetInstance().GetGunLvByID(nGunID);
            if (gunLv > 0)
            {
                // Adds the damage text for the current level in NGUI colour markup, closed by
                // "[-]"; locked guns show only the base description.
                sSkillTips += "\n" + "[ffb93c]";
                sSkillTips += GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv(nGunID, gunLv);
                sSkillTips += "[-]";
            }
            xLbDec.text = sSkillTips;
        }


        UILabel xLbLv = goGunList.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
        if (xLbLv != null )
        {
            // The level number is filled in above but stays hidden for locked guns.
            xLbLv.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
        }

        UILabel xLbLv2 = goGunList.transform.FindChild("Label_GunLevelN").GetComponent<UILabel>();
        if (xLbLv2 != null)
        {
            xLbLv2.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
        }

        UISprite xSpEvo = goGunList.transform.FindChild("m_Sprite_GunEvoLogo").GetComponent<UISprite>();
        CData_Gunskill_Element xGunLvElement = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
        if (xSpEvo != null && !xGunLvElement.GetError())
        {
            // The evolution logo appears once the gun's level reaches the table's evolution level.
            xSpEvo.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) >= xGunLvElement.m_EvolutionLv);
        }

        UISprite xSprSet = goGunList.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
        if (xSprSet != null)
        {
            // Highlights only the button whose ID matches the current choice.
            xSprSet.gameObject.SetActive(m_nCurGunID == nGunID);
        }

        // 设置事件处理
        UIEventListener.Get(goGunList).onClick = this.OnSelGun;
        // Uses the clone as the key, so OnSelGun can map a clicked button back to its ID.
        m_GetGunBtnInfos.Add(goGunList, m_nGunInfoNum);
    }


    private void OnSelGun(GameObject go)
    {
        int nGunID = m_GetGunBtnInfos[go];
        int nGunLv = GunSkillData.GetInstance().GetGunLvByID(nGunID);

		   // Locked guns can't be chosen, so clicking one changes nothing.
		   if (nGunLv <= 0)
				return;

        // 设置选中状态
        foreach (var gos in m_GetGunBtnInfos.Keys)
        {
            UISprite xSprSet = gos.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
            if (xSprSet != null)
            {
                xSprSet.gameObject.SetActive(gos == go);
            }
        }

        m_nCurGunID = nGunID;


        // Saving the choice also closes the panel, so the panel refreshes below run after the
        // buttons are cleared; nGunID is kept in a local, so the refresh still has it.
        OnConfirm(null);

        // 更新SelHero界面武器状态
        SelHeroFrame _FormSelHeroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // Each refresh runs only if that panel exists and is active, so the picker works from any
        // of the three team screens.
        if (null != _FormSelHeroFrame && _FormSelHeroFrame.actived)
        {
            _FormSelHeroFrame.SetGun(true);
        }

        CSelHeroMorePvP _FormSelHeroMorePvP = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
        if (null != _FormSelHeroMorePvP && _FormSelHeroMorePvP.actived)
        {
            _FormSelHeroMorePvP.SetGun(true);
        }

        CUnionPvpFinalEditTeam _FormUnionPvpFinalEditTeam = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
        if (null != _FormUnionPvpFinalEditTeam && _FormUnionPvpFinalEditTeam.Actived)
        {
            // This panel takes the gun ID itself, while the other two are only told to refresh.
            _FormUnionPvpFinalEditTeam.SetGun(nGunID);
        }
    }
}
