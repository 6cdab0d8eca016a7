/*
 * Drives the city-screen world-notice bar, mixing queued notices in m_lWorldNotice with a pool of
 * client notice texts loaded at construction from NoticeText types 101 to 120. Each
 * CustomizedUpdate tick builds the view if needed. When the base timers allow, it shows the head
 * queued notice, or a pool text chosen by index if the queue is empty. Queued notices are rendered
 * by GetServerNoticeString, which picks a NoticeText template by notice type and fills it with
 * names from the item, hero, pet, ectype, lord, suit, treasure and monster tables. Nothing in this
 * class removes pool texts, so the bar keeps cycling while any is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class WorldNoticeCommon : BaseWorldNotice
{
    /// <summary>
    /// Filled only by InitClientWorldNotice and holds distinct texts; ResetView leaves it intact.
    /// </summary>
    private List<string> m_lClientWorldNotice = new List<string>();//客户端需要定时滚动的公告,到时间需要放到服务器的表里

    public WorldNoticeCommon(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        :base(id, _resName, _impower)
    {
        // Loaded in the constructor, so later table changes are not picked up by this instance.
        InitClientWorldNotice();    
    }

    public override void ResetView()
    {
        m_lWorldNotice.Clear();
        base.ResetView();
    }

    protected override void InitView()
    {
        // Without the city UI info there is no anchor, so the view is left unassigned and later
        // ticks keep retrying activation.
        if (UI_CityMainLogic.Instance().m_UIinfo == null)
            return;

        m_curGapTm = 0;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SysNoticeSpaceTime");
        if (!element.GetError())
            m_GapTm = float.Parse(element.m_Value);
        m_uiWorldNotice = FrameObj.transform.GetComponent<UI_WorldNoticeUI>();

        // Anchored to m_NoticeCityPos, whereas the global bar uses m_NoticeWorldPos.
        FrameObj.transform.localPosition = UI_CityMainLogic.Instance().m_UIinfo.m_NoticeCityPos.transform.localPosition;
        FrameObj.name = "CommonWroldNotice";
        m_tweenPos = m_uiWorldNotice.m_Label_SystemInfo.GetComponent<TweenPosition>();
        m_BgLeftBorderX = m_uiWorldNotice.m_Sprite_SystemInfoBG.transform.localPosition.x;

        FrameObj.transform.gameObject.SetActive(false);
        UIPanel framePanel = FrameObj.GetComponent<UIPanel>();
        UIPanel chatPanel = FrameObj.transform.FindChild("ChatPanel").GetComponent<UIPanel>();
        if (framePanel)
        {
            // The chat panel sits one depth above the frame panel, so NGUI draws it on top.
            framePanel.depth = 12200;
        }
        if (chatPanel)
        {
            chatPanel.depth = 12201;
        }

        base.InitView();
    }

    private void InitClientWorldNotice()
    {
        //客户端需要特殊处理的公告
        for (int i = 101;i <= 120;++i)
        {
            CData_NoticeText_Element element = CData_NoticeText.GetInstance().GetValue_ByNoticeType(i);

            if (element.GetError() || element.m_IsEnabled != 1)
                continue;

            if(!m_lClientWorldNotice.Contains(element.m_NoticeDepict))
                m_lClientWorldNotice.Add(element.m_NoticeDepict);
        }
    }

    protected override bool IsHaveNoticeNow()
    {
        // True whenever the pool holds any text, so with an enabled pool the hide branch in
        // CustomizedUpdate is never reached.
        return m_lWorldNotice.Count != 0 || m_lClientWorldNotice.Count != 0;
    }

    protected override void CustomizedUpdate()
    {
        //如果UI还么出来，打开UI
        if (m_uiWorldNotice == null)
        {
            if (IsHaveNoticeNow())
            {
                if (UI_CityMainLogic.Instance().m_UIinfo == null)
                    return;
                // Same activate-then-deactivate step as the global bar; m_uiWorldNotice is only
                // assigned in InitView.
                Mgr.UI.Active(FrameID.FRAME_WORLDNOTICECOMMON, null, true, eUIPrioType.Prio_Default);
                ResetToOriginPos();
                Mgr.UI.DeActive(FrameID.FRAME_WORLDNOTICECOMMON);
            }

            return;
        }
        else
        {
            //隐藏公告
            if (!IsHaveNoticeNow())
            {
                if (FrameObj.activeSelf)
                {
                    m_curGapTm += Time.deltaTime;
                    ResetToOriginPos();
                    FrameObj.SetActive(false);
                }

                return;
            }
            else
            {
                if (IsNeedToUpdateGapTime())
                {
                    // Unlike the global bar, this one hides the frame while the gap timer counts
                    // between notices.
                    if (FrameObj.activeSelf)
                        FrameObj.SetActive(false);

                    m_curGapTm += Time.deltaTime;
                }

                if (IsNoticeToEnd())
                {
                    // The finished head notice is dropped and the label reset before the next
                    // notice can be built.
                    DelFirstNotice();
                    ResetToOriginPos();
                    return;
                }

                if (IsNeedToPlayNotice())
                {
                    buildWorldNotice();
                    PlayNoticeAnimation();
                    m_bIsInOriginPos = false;
                }

            }
        }
    }

    public override string GetServerNoticeString(string s1, int type, uint i1, uint i2, uint i3)
    {
        // Unknown types yield an empty string. The row's m_NoticeDepict is the string.Format
        // template, not a colour.
        CData_NoticeText_Element element = CData_NoticeText.GetInstance().GetValue_ByNoticeType(type);
        if (element.GetError())
            return string.Empty;

        String colorString = element.m_NoticeDepict;
        String str = null;

        String append = string.Empty;

        string s = CTools.Instance().GetStrTextTrim(s1);
        // A source name such as "a|b" is split: s takes "a" untrimmed and append takes the trimmed
        // "b", which cases 20 and 27 print. Without a '|', s is the trimmed s1 and append stays
        // empty.
        if (s1.Contains("|"))
        {
            string[] parts = s1.Split('|');
            if (parts.Length >= 2)
            {
                s = parts[0];
                append = parts[1];

                append = CTools.Instance().GetStrTextTrim(append);
            }
        }

        // If a template has more placeholders than arguments, string.Format throws. The warning is
        // logged and whatever str held is returned, which is null if nothing was assigned.
        try
        {
            // Most cases pass an empty string at {0} and the source name at {1}. Case 34 keeps the
            // lord name for i1 at {0}, and cases 4 and 30 begin with the source name at {0}.
            switch (type)
            {//物品获得
                case 1:
                    {
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetEctypeName((int)i2);
                        String p3 = CData_Item.GetInstance().GetValue_ByItemID((int)i3).m_ItemName;
                        str = string.Format(colorString, p1, s, p2, p3);
                        break;
                    }
                case 2:
                    {//探索获得
                        String p1 = GetLordName((int)i1);

                        p1 = string.Empty;

                        String p2 = GetItemName((int)i2);
                        str = string.Format(colorString, p1, s, p2);
                        break;
                    }
                case 3:
                    {//获得副本道具奖励
                        String p1 = GetLordName((int)i1);
                        {
                            p1 = string.Empty;
                        }


                        String p2 = GetItemName((int)i2);
                        str = string.Format(colorString, p1, s, p2);
                        break;
                    }
                case 4:
                    {//混元熔炉
                        String p2 = GetLordName((int)i2);
                        str = string.Format(colorString, s, p2);
                        break;
                    }
                case 5:
                    {//获得急速提升道具
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = CData_Hero.GetInstance().GetValue_ByID((int)i2).m_Name;
                        String p3 = string.Empty;

                        // i3 must equal one of the row's m_TypeVaule entries, and the match
                        // selects that quality's name; for example, i3 = 3 reads HeroQuality3. A
                        // match whose attribute is missing blanks the whole notice; no match
                        // leaves p3 empty.
                        for (int i = 0; i < element.m_TypeVaule.Length; ++i)
                        {
                            if (element.m_TypeVaule[i] == i3)
                            {
                                CData_AttributeName_Element quaElem = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + element.m_TypeVaule[i]);

                                if (quaElem.GetError())
                                    return string.Empty;

                                p3 = quaElem.m_Name;
                            }
                        }

                        str = string.Format(colorString, p1, s, p2, p3);
                        break;
                    }
                case 6://完成节操任务
                case 7:
                    {//完成日常任务
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = CData_Hero.GetInstance().GetValue_ByID((int)i2).m_Name;

                        str = string.Format(colorString, p1, s, p2, i3);
                        break;
                    }
                case 8:
                    {//加速冷却时间
                        // Type 8 assigns nothing, so the caller gets null.
                        break;
                    }
                case 9://获得探索材料
                case 10:
                    {//获得虚空令
                        String p1 = GetLordName((int)i1);
                        {
                            p1 = string.Empty;
                        }

                        str = string.Format(colorString, p1, s, i3);
                        break;
                    }
                case 11:
                    {//通关
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetEctypeName((int)i2);

                        str = string.Format(colorString, p1, s, p2);
                        break;
                    }
                case 12:
                    {//获得紫装
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetItemName((int)i2);
                        str = string.Format(colorString, p1, s, p2);
                        break;
                    }
                case 13:
                    {//好友在线
                        String p1 = GetLordName((int)i1);
                        {
                            p1 = string.Empty;
                        }

                        str = string.Format(colorString, p1, s, i2, i3);
                        break;
                    }
                case 14:
                    {//好友赠送体力
                        String p1 = GetLordName((int)i1);
                        {
                            p1 = string.Empty;
                        }

                        str = string.Format(colorString, p1, s, i2);
                        break;
                    }
                case 15:
                    {
                        String p1 = GetLordName((int)i1);
                        {
                            p1 = string.Empty;
                        }

                        String p2 = GetEctypeName((int)i1);
                        String p3 = GetItemName((int)i2);
                        str = string.Format(colorString, p1, s, p2, p3);

                        break;
                    }
                case 16:
                    {//获得神兽
                        String p1 = GetLordName((int)i1);
                        {
                            p1 = string.Empty;
                        }

                        String p2 = GetPetName((int)i2);
                        str = string.Format(colorString, p1, s, p2);
                        break;
                    }
                case 17:
                    {//神兽升级
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetPetName((int)i2);
                        str = string.Format(colorString, p1, s, p2, i3);
                        break;
                    }
                case 18:
                    {//枪械升级
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        // The gun name depends on both i2 and i3.
                        String p2 = GunSkillData.GetInstance().GetGunName((int)i2, (int)i3);
                        str = string.Format(colorString, p1, s, p2);

                        break;
                    }
                case 19://首次通关章节
                case 24:
                    {//首次进入章节
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        // i2 is printed as a number rather than looked up.
                        str = string.Format(colorString, p1, s, i2);
                        break;
                    }
                case 25:
                    {//进阶套装
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetSuitName((int)i2);
                        str = string.Format(colorString, p1, s, p2);
                        break;
                    }
                case 26:
                    {//进阶珍宝
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetTreasureName((int)i2);
                        str = string.Format(colorString, p1, s, p2);
                        break;
                    }
                case 20:
                    {//公会成员加入
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        // append, the part after '|' in the source name, fills {2}.
                        str = string.Format(colorString, p1, s, append);
                        break;
                    }
                case 21:
                    {//公会成员升级
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        // The template is returned as is without formatting, so any placeholders
                        // in it appear literally.
                        str = colorString;
                        break;
                    }
                case 22:
                    {//节操刷新
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;

                        str = string.Format(colorString, p1, s);
                        break;
                    }
                case 23:
                    {//召唤英雄
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;

                        int id = (int)i2;
                        // The hero's star value builds the key; for example, 5 gives HeroRare5,
                        // and a missing hero counts as 1. The key is looked up directly, so
                        // DataHelper's review-time VIP rewrite does not apply, and a missing entry
                        // leaves p3 empty.
                        string p2 = "HeroRare" + GetHeroRare(id);
                        string p3 = string.Empty;

                        CData_AttributeName_Element elem = CData_AttributeName.GetInstance().GetValue_ByIndex(p2);
                        if (!elem.GetError())
                        {
                            p3 = elem.m_Name;
                        }

                        string p4 = GetHeroName(id);
                        str = string.Format(colorString, p1, s, p3, p4);
                        break;
                    }
                case 27:
                    {//打败深海巨兽
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetLordName((int)i2);
                        // Here i2 is looked up as a lord level; that name and append are both
                        // trimmed before formatting, and i3 is printed raw.
                        str = string.Format(colorString, p1, s, CTools.Instance().GetStrTextTrim(p2), CTools.Instance().GetStrTextTrim(append), i3); ;
                        break;
                    }
                case 28:
                    {//打败星际公爵
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        // If NoticeCfg has no row for ectype i2, str stays null.
                        CData_NoticeCfg_Element ect = CData_NoticeCfg.GetInstance().GetValue_ByEctypeID((int)i2);
                        if (!ect.GetError())
                            str = string.Format(colorString, p1, s, ect.m_BossName);
                        break;
                    }
                case 29:
                    {//打败Boss
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        CData_NoticeCfg_Element  ect= CData_NoticeCfg.GetInstance().GetValue_ByEctypeID((int)i2);
                        if (!ect.GetError())
                            str = string.Format(colorString, p1, s, ect.m_BossName, ect.m_WorldName);
                        break;
                    }
                case 30:
                    {//狩猎垫场Boss
                        // i3 packs two item IDs: 1230045 gives itemID 123 and equipID 45, so the
                        // second ID has to fit below 10000.
                        int itemID = (int)i3 / 10000;
                        int equipID = (int)i3 % 10000;
                        String p3 = GetItemName(itemID);

                        String p5 = GetItemName(equipID);
                        // The source name is {0}, followed by the first item name, i2 as a raw
                        // number, and the second item name.
                        str = string.Format(colorString, s, p3, i2, p5); ;
                        break;
                    }
                case 31:
                    {
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;

                        int id = (int)i2;
                        // Same rarity and hero-name lookup as case 23.
                        string p2 = "HeroRare" + GetHeroRare(id);
                        string p3 = string.Empty;

                        CData_AttributeName_Element elem = CData_AttributeName.GetInstance().GetValue_ByIndex(p2);
                        if (!elem.GetError())
                        {
                            p3 = elem.m_Name;
                        }

                        string p4 = GetHeroName(id);
                        str = string.Format(colorString, p1, s, p3, p4);
                        break;
                    }
                case 32:
                    {
                        String p1 = GetLordName((int)i1);
                        p1 = string.Empty;
                        String p2 = GetItemName((int)i2);
                        str = string.Format(colorString, p1, s, p2, i3);
                        break;
                    }
                case 34:
                    {//无主之地
                        {
                            String p1 = GetLordName((int)i1);
                            // Both monster helpers resolve the same ectype i2. For an unresolvable
                            // ID they give 0 and an empty name.
                            str = string.Format(colorString, p1, s, GetNoManLandMontserLv((int)i2), GetNoManLandMontserName((int)i2), i3);
                            break;
                        }
                    }
                default:
                    {
                        str = string.Empty;
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ILog.Warn(ex.Message);//this is a bug for noticetext!
        }

        return str;
    }

    /// <summary>
    /// Each name helper below returns an empty string, or a fixed default for rarity, when its
    /// table has no row for the ID.
    /// </summary>
    static public String GetItemName(int id)
    {
        CData_Item_Element e = CData_Item.GetInstance().GetValue_ByItemID(id);
        String s = string.Empty;
        if (!e.GetError())
        {
            s = e.m_ItemName;
        }
        return s;
    }

    static public String GetHeroName(int id)
    {
        CData_Hero_Element e = CData_Hero.GetInstance().GetValue_ByID(id);
        String s = string.Empty;
        if (!e.GetError())
        {
            s = e.m_Name;
        }
        return s;
    }

    static public int GetHeroRare(int id)
    {
        CData_Hero_Element e = CData_Hero.GetInstance().GetValue_ByID(id);
        // With no hero row the value stays 1, so the caller's key becomes HeroRare1.
        int s = 1;
        if (!e.GetError())
        {
            s = e.m_StarHeroLogo;
        }
        return s;
    }

    static public String GetPetName(int id)
    {
        CData_Pet_Element e = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(id, 1);//从表里获得等级为1的名字,不管像素塔一样下降.八成是策划会这么做的
        String s = string.Empty;
        if (!e.GetError())
        {
            s = e.m_Name;
        }
        return s;
    }

    static public String GetEctypeName(int id)
    {
        CData_EctypeCfg_Element e = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        String s = string.Empty;

        if (!e.GetError())
        {
            s = e.m_EctypName;
        }
        return s;
    }

    /// <summary>
    /// Only ectypes with m_EctypeDifficulty 27 are parsed. A description such as "501;3=&gt;..."
    /// splits on '=' and '&gt;' to give "501;3", then on ';', and the first number 501 becomes the
    /// monster ID. Any other ectype, or a description with too few parts, leaves the ID at 0, and
    /// the name of monster 0 is returned if that row exists. int.Parse throws on a non-numeric
    /// first field.
    /// </summary>
    static public String GetNoManLandMontserName(int id)//基地ID----》普通副本ID----》怪物ID
    {
        string s = string.Empty;
        //紧急代码[暂时查找2层]
        CData_EctypeCfg_Element baseE = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        if (!baseE.GetError())
        {
            int monID = 0;
            if(baseE.m_EctypeDifficulty == 27)
            {
                string[] sArray = baseE.m_EctypeGroupDescript.Split(new char[2] { '=', '>' });
                if (sArray.Length >= 2)
                {
                    string[] sArrayn = sArray[0].Split(new char[1] { ';' });

                    if (sArrayn.Length >= 2)
                        monID = int.Parse(sArrayn[0]);
                }
            }

            CData_Monster_Element monsterE = CData_Monster.GetInstance().GetValue_ByID(monID);
            if (!monsterE.GetError())
                s = monsterE.m_Name;
        }

        return s;
    }

    /// <summary>
    /// Same parsing as GetNoManLandMontserName, but returns the monster's m_Level, or 0 when no
    /// monster row is found.
    /// </summary>
    static public int GetNoManLandMontserLv(int id)//基地ID----》普通副本ID----》怪物ID
    {
        int s = 0;
        //紧急代码[暂时查找2层]
        CData_EctypeCfg_Element baseE = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        if (!baseE.GetError())
        {
            int monID = 0;
            if (baseE.m_EctypeDifficulty == 27)
            {
                string[] sArray = baseE.m_EctypeGroupDescript.Split(new char[2] { '=', '>' });
                if (sArray.Length >= 2)
                {
                    string[] sArrayn = sArray[0].Split(new char[1] { ';' });

                    if (sArrayn.Length >= 2)
                        monID = int.Parse(sArrayn[0]);
                }
            }

            CData_Monster_Element monsterE = CData_Monster.GetInstance().GetValue_ByID(monID);
            if (!monsterE.GetError())
                s = monsterE.m_Level;
        }

        return s;
    }

    static public String GetLordName(int id)
    {
        string s = string.Empty;
        // Lords are looked up by lord level, so id is used as a level.
        CData_Lords_Element e = CData_Lords.GetInstance().GetValue_ByLordLv(id);
        if (!e.GetError())
        {
            s =e.m_LordName;
        }
        return s;
    }

    static public String GetSuitName(int id)
    {
        string s = string.Empty;
        CData_Suit_Element e = CData_Suit.GetInstance().GetValue_BySuitID(id);
        if (!e.GetError())
        {
            s =e.m_SuitName;
        }
        return s;
    }

    static public String GetTreasureName(int id)
    {
        string s = string.Empty;
        // The name is always read from chip 1 of the treasure.
        CData_Treasure_Element e = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(id, 1);
        if (!e.GetError())
        {
            s = e.m_TreasureName;
        }
        return s;
    }

    private void buildWorldNotice()
    {
        if (m_lWorldNotice.Count == 0 && m_lClientWorldNotice.Count == 0)
            return;

        String szContent = string.Empty;

        // Queued notices take priority. Pool texts only fill the bar while the queue is empty, and
        // they are shown without any formatting.
        if (m_lWorldNotice.Count == 0)//客户端需要定时更新的公告
        {
            szContent = GetClientWorldNoticeString();
        }
        else
        {
            WorldNotice wNotice = m_lWorldNotice[0];

            String szSrcName = CTools.Instance().GetStrTextTrim(wNotice.m_szSrcName);
            szContent = GetServerNoticeString(szSrcName, wNotice.m_ucNoticeType, wNotice.m_uiValue[0], wNotice.m_uiValue[1], wNotice.m_uiValue[2]);
        }

        m_uiWorldNotice.m_Label_SystemInfo.text = szContent;

        m_uiWorldNotice.m_Label_SystemInfo.UpdateNGUIText();
    }

    private string GetClientWorldNoticeString()
    {
        string s = string.Empty;

        if (m_lClientWorldNotice.Count == 0)
            return s;

        // The index from ro.Next is bounds-checked before use; an out-of-range value leaves the
        // text empty.
        int nIndex = ro.Next(0, m_lClientWorldNotice.Count);
        if (nIndex >= 0 && nIndex < m_lClientWorldNotice.Count)
            s = m_lClientWorldNotice[nIndex];

        return s;
    }
}
