/*
 * Shows a hero's relationship groups as a page inside the hero detail panel. Active takes the
 * array of relationship IDs, and ActiveComplete calls Creat. Creat builds and registers the page
 * once, then calls Show, which builds one pooled row per usable relationship. Each row gets a head
 * for every member hero plus the master hero, and its level, attribute texts and colours come from
 * the owned heroes in SystemData.m_heroInfos. The head-to-hero and head-to-owned dictionaries
 * filled by Show drive HeroHeadOnClick, and Close destroys the rows collected in
 * mUI_HeroRelShipInfoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class of HeroRelShip.
/// </summary>
class HeroRelShip : UIBasePanel
{
    /// <summary>
    /// Shared instance. Each constructor call overwrites it, so Instance returns the most recently
    /// constructed panel.
    /// </summary>
    public static HeroRelShip m_HeroRelShip;

    public GameObject mHeroRelShipUI = null;
    /// <summary>
    /// Component on FrameObj that holds the list anchor, the title label and the position node
    /// moved by SetScreenAdapt.
    /// </summary>
    public UI_HeroRelShipUI m_HeroRelShipUIInfo = null;
    /// <summary>
    /// Most recently created relationship row. Show overwrites it for each relationship it renders.
    /// </summary>
    public GameObject mUI_HeroRelShipInfo = null;
    public UI_HeroRelShipInfoUI mUI_HeroRelShipInfoUI = null;

    /// <summary>
    /// Holds the activation result of the last member head processed by Show, not a summary over
    /// all rows.
    /// </summary>
    public bool mboo_IsActivate = false;
    /// <summary>
    /// Relationship IDs passed to Active. Creat reads its first entry and Show iterates the whole
    /// array.
    /// </summary>
    private int[] mIDArry;
    /// <summary>
    /// Set on the first adapt so the positions below are captured once, from the layout before any
    /// offset is applied.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_UI_posVec3;
    private Vector3 m_Label_TitleVec3;


    /// <summary>
    /// Keyed by head GameObject. The value says whether that hero is in SystemData.m_heroInfos, and
    /// it selects the click branch.
    /// </summary>
    public Dictionary<GameObject, bool> mIsHaveHerodic = new Dictionary<GameObject, bool>();
    /// <summary>
    /// Hero ID behind each head, looked up by HeroHeadOnClick.
    /// </summary>
    public Dictionary<GameObject, int> mHeroIDdic = new Dictionary<GameObject, int>();

    /// <summary>
    /// Every row Show creates, kept so Close can destroy them. Destroying a row also removes the
    /// heads parented beneath it.
    /// </summary>
    private List<GameObject> mUI_HeroRelShipInfoList = new List<GameObject>();

    /// <summary>
    /// Relationship level treated as the cap. At this level the row shows only the current bonus,
    /// with no arrow and no next level.
    /// </summary>
    private int nMaxLv = 6;

    public override void Active(object arg)
    {
        // The argument must be an int array of relationship IDs. Any other type makes the cast
        // throw. It is stored before the base call because Creat reads it after activation
        // completes.
        mIDArry = (int[])arg;
        base.Active(arg);
    }

    public HeroRelShip(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers the new object as the shared instance, even when it was not created through
        // Instance.
        m_HeroRelShip = this;
    }

    protected override void ActiveComplete()
    {
        // Builds or refreshes the content before the base completion step runs.
        Creat();

        base.ActiveComplete();
    }

    public override void DeInitView()
    {
        base.DeInitView();
    }

    public static HeroRelShip Instance()
    {
        // Creates the panel lazily on first request, with the relationship frame ID and prefab.
        if (null == m_HeroRelShip)
        {
            m_HeroRelShip = new HeroRelShip(FrameID.FRAME_HERORELSHIP, Enum_PrefabName.UI_HeroRelShip, eUIPrioType.Prio_Default);
        }
        return m_HeroRelShip;
    }

    public override void SetScreenAdapt()
    {
        // Nothing can be adapted until Creat has fetched the UI component.
        if (null == m_HeroRelShipUIInfo)
            return;

        ScreenAdapt onScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Offsets apply unless the adapter is in windowed, camera-FOV mode.
        if (!onScreenAdapt.m_bUseFullScreen && onScreenAdapt.m_bUseCameraFov)
            return;
        // Captures the unshifted positions only once. Every later call then offsets from these
        // originals, so repeated calls never stack the shift.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_UI_posVec3 = m_HeroRelShipUIInfo.m_UI_pos.transform.localPosition;
            m_Label_TitleVec3 = m_HeroRelShipUIInfo.m_Label_Title.transform.localPosition;
        }
        float vecX;
        float vecY;
        float vecZ;

        // The content node moves left by the adapter's X delta. For example, an original x of 100
        // and a delta of 20 give 80 on every call.
        vecX = m_UI_posVec3.x - onScreenAdapt.m_fAdaptDeltaX;
        vecY = m_UI_posVec3.y;
        vecZ = m_UI_posVec3.z;
        m_HeroRelShipUIInfo.m_UI_pos.transform.localPosition = new Vector3(vecX,vecY,vecZ);

        vecX = m_Label_TitleVec3.x;
        // The title moves up by the Y delta, and its x and z keep their cached values.
        vecY = m_Label_TitleVec3.y + onScreenAdapt.m_fAdaptDeltaY;
        vecZ = m_Label_TitleVec3.z;
        m_HeroRelShipUIInfo.m_Label_Title.transform.localPosition = new Vector3(vecX,vecY,vecZ);
    }


    public void Creat()
    {
        // A Unity GameObject tests false when null or destroyed, so the page is built only the
        // first time or after its object is gone.
        if (!mHeroRelShipUI)
        {
            mHeroRelShipUI = FrameObj;
            UIHeroDetailInfo herodetailUI = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
            // Puts this page into the detail panel's page slot at its current index.
            herodetailUI.m_infoPage[herodetailUI.m_curShowIndex] = mHeroRelShipUI;
            m_HeroRelShipUIInfo = mHeroRelShipUI.GetComponent<UI_HeroRelShipUI>();
            if (herodetailUI.m_curModel)
            {
                herodetailUI.m_curModel.SetActive(true);
            }
            // Parents the frame under the hero detail frame before adapting positions.
            Mgr.UI.AddFrameChild(FrameID.FRAME_HERODETAILINFO, frameObj);
            SetScreenAdapt();
        }

        // Content is built only when the first relationship ID is nonzero. The array must
        // therefore have at least one entry.
        if (mIDArry[0] != 0)
        {
            Show(mIDArry);
        }

    }

    public void Show(int[] id)
    {
        UIHeroDetailInfo heroDetailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        // Registers the page with the detail panel again on every call, matching what Creat does.
        heroDetailInfo.m_infoPage[heroDetailInfo.m_curShowIndex] = mHeroRelShipUI;
        m_HeroRelShipUIInfo = mHeroRelShipUI.GetComponent<UI_HeroRelShipUI>();

        if (heroDetailInfo.m_curModel)
        {
            heroDetailInfo.m_curModel.SetActive(true);
        }
        else
        {
            // When the detail panel has no model, asks the hero card panel to create one.
            Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).CreateHeroModel();
        }

        mHeroRelShipUI.SetActive(true);
        for (int j = 0; j < id.Length; j++)
        {
            // Starts above any real value so the minimum over leveldic below replaces it. The
            // value stays 999 only when the member loop never runs.
            int level = 999;

            // Collects the quality values of the master and of each owned member. The smallest of
            // them becomes the relationship level.
            List<int> leveldic = new List<int>();

            // The level-0 row supplies the master and member IDs. A relation ID of 0 there means
            // the table has no such relationship, so that ID is skipped.
            CData_RelationShip_Element baseRelationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[j], 0);
            if (baseRelationship.m_RelationID == 0)
            {
                continue;
            }
            int masterid = baseRelationship.m_RelationMaster;

            // A relationship is listed only if its master hero is owned. This guarantees that the
            // master lookups further down succeed.
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(masterid))
            {
                continue;
            }
            leveldic.Add(StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[masterid].m_heroQuality));
            int[] ary = baseRelationship.m_RelationHero;

            //添加Node
            mUI_HeroRelShipInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroRelShipInfo,null);
            mUI_HeroRelShipInfo.SetActive(true);

            mUI_HeroRelShipInfoUI = mUI_HeroRelShipInfo.GetComponent<UI_HeroRelShipInfoUI>();
            mUI_HeroRelShipInfo.transform.parent= m_HeroRelShipUIInfo.m_GameObject_ListPos.transform;


            mUI_HeroRelShipInfo.transform.localScale = new Vector3(1f, 1f, 1f);
            // Rows are spaced 240 units apart from y = 126, so index 0 sits at 126 and index 1 at
            // -114. The spacing uses the input index, so a skipped ID leaves an empty slot.
            mUI_HeroRelShipInfo.transform.localPosition = new Vector3(0f, -240 * j + 126f, 0);
            mUI_HeroRelShipInfoList.Add(mUI_HeroRelShipInfo);
            // Despite the name, this tracks the smallest quality among the heads, and becomes 0 as
            // soon as any member is not owned. It starts at -1 so the first head always sets it.
            int maxquality = -1;
            int numher = 0;
            // Runs one step past the member array. Indices below ary.Length build member heads,
            // and the final step builds the master head.
            for (int i = 0; i < ary.Length + 1; i++)
            {
                // Member heads fill slots 1, 2, and so on. A lone member goes to slot 2 instead,
                // so with one member the slots used are 2 and 3, and the master always takes slot
                // 3.
                if (i != ary.Length)
                {
                        GameObject header = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
                        header.SetActive(true);
                        mHeroIDdic.Add(header, ary[i]);
                        if (ary.Length > 1)
                        {
                            header.transform.parent = mUI_HeroRelShipInfo.transform.FindChild("m_uipos").FindChild("GameObject_HeroHeadPos" + (i + 1)).transform;
                        }
                        else
                        {
                            header.transform.parent = mUI_HeroRelShipInfo.transform.FindChild("m_uipos").FindChild("GameObject_HeroHeadPos" + (i + 2)).transform;
                        }
                        header.transform.localPosition = Vector3.zero;
                        header.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Level, skill-type, star and HP widgets are hidden, leaving only the
                        // portrait and its quality frame.
                        header.transform.FindChild("Label_lvtext").gameObject.SetActive(false);
                        header.transform.FindChild("m_Sprite_lvbg").gameObject.SetActive(false);
                        UI_HeroHead2UI mHeroHead2UI = header.GetComponent<UI_HeroHead2UI>();
                        mHeroHead2UI.m_heroskilltype.gameObject.SetActive(false);
                        mHeroHead2UI.m_Label_lv.gameObject.SetActive(false);
                        mHeroHead2UI.m_Sprite_StarLv.gameObject.SetActive(false);
                        mHeroHead2UI.m_HP.gameObject.SetActive(false);
                        CData_HeroAdd_Element huoquepingjie = CData_HeroAdd.GetInstance().GetValue_ByID(ary[i]);
                        // The extra label is shown when the hero has no entry in the HeroAdd
                        // table.
                        mHeroHead2UI.m_Label_Jingqingqidai.gameObject.SetActive(huoquepingjie.GetError());

                    //判断是否已激活该Hero

                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(ary[i]))
                    {
                        mIsHaveHerodic.Add(header, true);
                        leveldic.Add(StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[ary[i]].m_heroQuality));
                            int leveltemp = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[ary[i]].m_heroQuality);
                            mHeroHead2UI.m_Sprite_quality.spriteName = "role_kuang_" + leveltemp;
                            if (maxquality < 0 || maxquality > leveltemp)
                            {
                                maxquality = leveltemp;
                            }
                        }
                        //未激活，改为灰活
                        else
                        {
                            // A hero not owned gets frame 0 and forces the row's colour quality to
                            // 0. Its portrait and frame are drawn at about 39% opacity (100/255).
                            mHeroHead2UI.m_Sprite_quality.spriteName = "role_kuang_" + 0;
                            maxquality = 0;
                            mHeroHead2UI.m_Hero_HeadIcon.color = new Color(1f, 1f, 1f, 100f / 255f);
                            mHeroHead2UI.m_Sprite_quality.color = new Color(1f, 1f, 1f, 100f / 255f);
                            mHeroHead2UI.m_Sprite_HeroOc.color = new Color(1f, 1f, 1f, 100f / 255f);
                            mIsHaveHerodic.Add(header, false);
                        }
                        mHeroHead2UI.m_Hero_HeadIcon.spriteName = CData_Hero.GetInstance().GetValue_ByID(ary[i]).m_HeadPic;



                        //判断是否激活及关系等级信息显示
                        if (DecideActivate(ary))
                        {
                            numher += 1;
                            mboo_IsActivate = true;
                            // leveldic grows as members are processed, so after the last member
                            // this gives the minimum over the master and all members. For example,
                            // qualities 3, 4 and 2 give a level of 2.
                            for (int ii = 0; ii < leveldic.Count; ii++)
                            {
                                if (leveldic[ii] < level)
                                {
                                    level = leveldic[ii];
                                }
                            }

                            string str_lvup = string.Empty;
                            CData_AttributeName_Element attr_lvup = DataHelper.GetValue_ByIndex_AttributeName("HeroRelshipLvlUpTip");
                            if (!attr_lvup.GetError())
                            {
                                str_lvup = attr_lvup.m_Name;
                            }

                            string str_lvmax = string.Empty;
                            CData_AttributeName_Element attr_max = DataHelper.GetValue_ByIndex_AttributeName("HeroRelshipLvlMax");
                            if (!attr_max.GetError())
                            {
                                str_lvmax = attr_max.m_Name;
                            }

                            // The tip key is built from the level. Level 2 gives "HeroQuality30".
                            // If the key is missing, the max-level text is shown instead.
                            string qualityTipKey = "HeroQuality" + (level + 1) * 10;
                            CData_AttributeName_Element quality_tip = DataHelper.GetValue_ByIndex_AttributeName(qualityTipKey);
                            if (!quality_tip.GetError())
                            {
                                mUI_HeroRelShipInfoUI.m_Label_RelShipLvlUpTip.text = str_lvup + quality_tip.m_Name;
                            }
                            else
                            {
                                mUI_HeroRelShipInfoUI.m_Label_RelShipLvlUpTip.text = str_lvmax;
                            }

                            mUI_HeroRelShipInfoUI.m_Label_RelShipCurPro.text = string.Empty;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipNextPro.text = string.Empty;


                            string text_curpro = string.Empty;
                            // Reads the bonus row for the current level. The attribute enum name
                            // has its "EA_" prefix removed and is then used as the key for the
                            // display name, giving text such as name plus "+" plus value.
                            CData_RelationShip_Element charu_curRelationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[j], level);
                            if (!charu_curRelationship.GetError())
                            {
                                string curatrtype = string.Empty;
                                string cur_addattr_type = ((CData_Hero_Element.emAttr)charu_curRelationship.m_attrtype1).ToString().Replace("EA_", string.Empty);
                                CData_AttributeName_Element curattr_type = DataHelper.GetValue_ByIndex_AttributeName(cur_addattr_type);
                                if (!curattr_type.GetError())
                                {
                                    curatrtype = curattr_type.m_Name;
                                }
                                text_curpro = curatrtype + "+" + charu_curRelationship.m_val1;
                            }


                            mUI_HeroRelShipInfoUI.m_Label_RelShipMaxPro.gameObject.SetActive(nMaxLv == level);
                            mUI_HeroRelShipInfoUI.m_Sprite_RelShipArraw.gameObject.SetActive(!(nMaxLv == level));
                            // At the cap, the current bonus goes to the max label. Below it, the
                            // current and next-level (level + 1) bonuses are shown side by side
                            // with the arrow.
                            if (nMaxLv == level)
                            {
                                mUI_HeroRelShipInfoUI.m_Label_RelShipMaxPro.text = text_curpro;
                            }
                            else
                            {
                                mUI_HeroRelShipInfoUI.m_Label_RelShipCurPro.text = text_curpro;
                                int levelnex = level + 1;
                                CData_RelationShip_Element charu_nextRelationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[j], levelnex);
                                if (!charu_nextRelationship.GetError())
                                {
                                    string nexatrtype = string.Empty;
                                    string nex_addattr_type = ((CData_Hero_Element.emAttr)charu_nextRelationship.m_attrtype1).ToString().Replace("EA_", string.Empty);
                                    CData_AttributeName_Element nexattr_type = DataHelper.GetValue_ByIndex_AttributeName(nex_addattr_type);
                                    if (!nexattr_type.GetError())
                                    {
                                        nexatrtype = nexattr_type.m_Name;
                                    }
                                    mUI_HeroRelShipInfoUI.m_Label_RelShipNextPro.text = nexatrtype + "+" + charu_nextRelationship.m_val1;
                                }
                            }
                        }
                        //未激活
                        else
                        {
                            // When any member is missing, the row reports level 0 and previews the
                            // level-1 bonus as the reward for unlocking.
                            level = 0;
                            mboo_IsActivate = false;
                            CData_RelationShip_Element lv1Relationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[j], 1);
                            if (!lv1Relationship.GetError())
                            {
                                string attrchang = string.Empty;
                                string attrKey = ((CData_Hero_Element.emAttr)lv1Relationship.m_attrtype1).ToString().Replace("EA_", string.Empty);
                                CData_AttributeName_Element CData_AttributeName1 = DataHelper.GetValue_ByIndex_AttributeName(attrKey);
                                if (!CData_AttributeName1.GetError())
                                {
                                    attrchang = CData_AttributeName1.m_Name;
                                }
                                mUI_HeroRelShipInfoUI.m_Label_ProUpValue.text = attrchang + "+" + lv1Relationship.m_val1;
                            }
                        }

                        UIEventListener.Get(header).onClick = HeroHeadOnClick;
                        // The locked and unlocked panels are set from the same all-members-owned
                        // check.
                        mUI_HeroRelShipInfoUI.m_RelShipLocked.SetActive(!DecideActivate(ary));
                        mUI_HeroRelShipInfoUI.m_RelShipUnlocked.SetActive(DecideActivate(ary));
                    }
                    else
                    {
                        // Master head in the fixed slot 3. The master was confirmed as owned
                        // above, so it is registered as owned and its quality lookup succeeds.
                        GameObject header = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
                        header.SetActive(true);
                        mHeroIDdic.Add(header, masterid);
                        header.transform.parent = mUI_HeroRelShipInfo.transform.FindChild("m_uipos").FindChild("GameObject_HeroHeadPos" + 3).transform;
                        header.transform.localPosition = Vector3.zero;
                        header.transform.localScale = new Vector3(1f, 1f, 1f);
                        header.transform.FindChild("Label_lvtext").gameObject.SetActive(false);
                        header.transform.FindChild("m_Sprite_lvbg").gameObject.SetActive(false);
                        UI_HeroHead2UI mHeroHead2UI = header.GetComponent<UI_HeroHead2UI>();
                        mHeroHead2UI.m_heroskilltype.gameObject.SetActive(false);
                        mHeroHead2UI.m_Label_lv.gameObject.SetActive(false);
                        mHeroHead2UI.m_Sprite_StarLv.gameObject.SetActive(false);
                        mHeroHead2UI.m_HP.gameObject.SetActive(false);
                        mHeroHead2UI.m_Label_Jingqingqidai.gameObject.SetActive(false);

                        int temp = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[masterid].m_heroQuality);
                        mHeroHead2UI.m_Sprite_quality.spriteName = "role_kuang_" + temp;
                        if (maxquality < 0 || maxquality > temp)
                        {
                            maxquality = temp;
                        }
                        mHeroHead2UI.m_Hero_HeadIcon.spriteName = CData_Hero.GetInstance().GetValue_ByID(masterid).m_HeadPic;
                        mIsHaveHerodic.Add(header, true);

                        UIEventListener.Get(header).onClick = HeroHeadOnClick;
                    }
                }
                // Maps the row's lowest quality, from 0 to 6, to a frame sprite and a title
                // colour. Qualities 5 and 6 share one colour, and any value outside 0–6 gets a
                // grey frame 0.
                switch (maxquality)
                {
                    case 0:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 0;
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f); //白
                        break;
                    case 1:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 1;
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(148f / 255f, 115f / 255f, 92f / 255, 255f / 255f);//棕
                        break;
                    case 2:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 2;
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(80f / 255f, 155f / 255f, 245f / 255f, 255f / 255f); // 蓝
                        break;
                    case 3:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 3;
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(240f / 255f, 85f / 255f, 245f / 255f, 255f / 255f); // 紫
                        break;
                    case 4:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 4;
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(255f / 255f, 178f / 255f, 70f / 255, 255f / 255f);// 橙
                        break;
                    case 5:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 5;
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(250f / 255f, 84f / 255f, 94f / 255f, 255f / 255f); // 红
                        break;
                    case 6:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 6;
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(250f / 255f, 84f / 255f, 94f / 255f, 255f / 255f);
                        break;
                    default:
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.color = Color.gray;
                        mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 0;
                        break;
                }

                //显示“该组合尚未激活”
                if (numher < 1)
                {
                    mUI_HeroRelShipInfoUI.m_Sprite_RelShipNotAct.gameObject.SetActive(true);
                }

                //显示关系信息
                Dictionary<string, int> mRelationInfo = new Dictionary<string, int>();
                int dig = 0;
                // Reads the row for the level computed above, which is 0 when the group is
                // inactive. The title is set only if the row exists, but the level label is always
                // set.
                CData_RelationShip_Element RelationShipInfo = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[j], level);
                if (!RelationShipInfo.GetError())
                {
                    mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.text = RelationShipInfo.m_RelationName;
                }
                mUI_HeroRelShipInfoUI.m_Label_RelShipLvl.text = level.ToString();
                for (int i = 0; i < RelationShipInfo.m_EnumAttr.Length; i += 2)
                {
                    if (RelationShipInfo.m_EnumAttr[i] != 0)
                    {
                        string b = ((CData_Hero_Element.emAttr)RelationShipInfo.m_EnumAttr[i]).ToString().Remove(0, 3);
                        mRelationInfo.Add(DataHelper.GetValue_ByIndex_AttributeName(b).m_Name, RelationShipInfo.m_EnumAttr[i + 1]);
                    }
                }

                foreach (int ii in mRelationInfo.Values)
                {
                    if (ii != 0)
                    {
                        dig += 1;
                    }
                }
                string[] strArr = new string[mRelationInfo.Count + dig];
                int j1 = 0;
                foreach (string _key in mRelationInfo.Keys)
                {
                    strArr[j1] = _key.ToString();
                    if (mRelationInfo[_key] != 0)
                    {
                        strArr[j1 + 1] = mRelationInfo[_key].ToString();
                    }
                    else
                    {
                        j1 -= 1;
                    }

                    j1 += 2;
                }

                // Fetches the same level row again to fill the description text.
                CData_RelationShip_Element attribute = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[j], level);
                if (!attribute.GetError())
                {
                    mUI_HeroRelShipInfoUI.m_Label_Describe.text = attribute.m_RelationInfo;
                }
        }
    }

    /// <summary>
    /// Returns true only when every ID is a key in m_heroInfos. An empty array returns true.
    /// </summary>
    public bool DecideActivate(int[] idarr)
        {
            List<bool> mlist = new List<bool>();

            for (int i = 0; i < idarr.Length; i++)
            {
                mlist.Add(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(idarr[i]));
            }

            for (int j = 0; j < mlist.Count; j++)
            {
                if (!mlist[j])
                {
                    return false;
                }
            }
            return true;
        }



    /// <summary>
    /// Every head gets an entry in both dictionaries before this handler is attached, so both
    /// lookups find the clicked object.
    /// </summary>
    public void HeroHeadOnClick(GameObject go)
    {
        // An owned hero opens its hero view and the evolution page. A hero not owned opens the
        // source panel for the first cost item in its HeroAdd row, and does nothing if that row is
        // missing.
        if (mIsHaveHerodic[go])
        {
            OpenHeroInfo.Instance().OpenHeroView(mHeroIDdic[go]);
            UIHeroDetailInfo.GetInstance().OpenHeroEvolution();
            Debug.Log("已激活！！！");
        }
        else
        {
            CData_HeroAdd_Element HeroAdd = CData_HeroAdd.GetInstance().GetValue_ByID(mHeroIDdic[go]);
            if (!HeroAdd.GetError())
            {
                int mItemid = HeroAdd.m_CostItemID1;
                UIItemInfo itemInfoUI = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
                itemInfoUI.ShowItemSourceByID(mItemid);
            }
        }
    }

    public void Close()
    {
        // Destroys every row Show created. The heads go with them because they are parented inside
        // the rows.
        for (int i = 0; i < mUI_HeroRelShipInfoList.Count; i++)
        {
            UnityEngine.Object.Destroy(mUI_HeroRelShipInfoList[i]);
        }
         mUI_HeroRelShipInfoList.Clear();
        // Deactivates the panel only after the rows are gone and the list is emptied.
        base.DeActive();
    }
}
