/*
 * Shows a short floating tip message. The first Creat call takes the tip prefab from the pool,
 * places it under the UI root and caches its label component and tweens. Later calls only restart
 * the cached tweens. Text comes either from a fixed attribute-name key per Enum_MessageTipType,
 * when the server tip id is 0, or from the show-message table entry for that id, formatted with
 * the optional arguments. Empty text, or text containing "VIP" under iOS review, hides the tip.
 * Otherwise the label and background are resized so short text is centered and long text wraps.
 */
using UnityEngine;


public class MessageTip
{


    /// <summary>
    /// Singleton reference created lazily by Instance. The one prefab instance it holds is reused
    /// for every tip.
    /// </summary>
    public static MessageTip mMessageTip = null;
    TweenAlpha[] arryTA = null;
    TweenPosition posArry = null;
    TweenScale ts = null;

    UI_MessageTipUI m_UI_MessageTipinfo = null;


    public GameObject m_UI_MessageTip = null;

    /// <summary>
    /// The background size and label width that Clear restores before each tip is laid out.
    /// </summary>
    int bgWidth = 260;
    int bgHeight = 60;
    int txtWidth = 220;
    /// <summary>
    /// Maximum characters per line used to compute the wrap width, together with fontSize.
    /// </summary>
    int maxCnt = 24;
    /// <summary>
    /// Overwritten from the label's font size on each call; it also serves as the padding added
    /// around the background.
    /// </summary>
    int fontSize = 22;


    public static MessageTip Instance()
    {
        if (mMessageTip == null)
        {
            mMessageTip = new MessageTip();
        }
        return mMessageTip;
    }


    public void Creat(Enum_MessageTipType ID, ushort usTipIdFromServer = 0, object[] obj = null)
    {
        if (!m_UI_MessageTip)
        {
            // First call only: the tip object is taken from the prefab pool and parented under the
            // UI root at unit scale and the origin.
            m_UI_MessageTip =  UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MessageTip, null);
            m_UI_MessageTip.SetActive(true);
            m_UI_MessageTip.transform.parent = Mgr.UI.Root.transform;
            m_UI_MessageTip.transform.localScale = Vector3.one;
            m_UI_MessageTip.transform.localPosition = Vector3.zero;
            m_UI_MessageTipinfo = m_UI_MessageTip.GetComponent<UI_MessageTipUI>();
            // GetComponents collects every alpha tween on the object, since the prefab may carry
            // more than one.
            arryTA = m_UI_MessageTip.GetComponents<TweenAlpha>();
            posArry = m_UI_MessageTip.GetComponent<TweenPosition>();
            ts = m_UI_MessageTip.GetComponent<TweenScale>();
        }
        else
        {
            //播动画 重置
            for (int i = 0; i < arryTA.Length; i++)
            {
                // Restarting from the beginning replays the fade, move and scale animations each
                // time a new tip replaces the current one.
                arryTA[i].ResetToBeginning();
                arryTA[i].PlayForward();
            }
            if (posArry)
            {
                posArry.ResetToBeginning();
                posArry.PlayForward();
            }
            if (null != ts)
            {
                ts.ResetToBeginning();
                ts.PlayForward();
            }
        }

        //是否激活
        m_UI_MessageTip.SetActive(true);
        //获取默认大小
        if (m_UI_MessageTipinfo)
        {
            fontSize = m_UI_MessageTipinfo.m_Label_MessageTip.fontSize;
        }
        // Clear empties the text first, so an enum value with no case leaves the text empty and
        // the tip is hidden below.
        Clear();
        //策划配置
        if (usTipIdFromServer == 0)
        {
            switch (ID)
            {
                case Enum_MessageTipType.ConfirmFull:
                    //体力值已满
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage1").m_Name;
                    break;
                case Enum_MessageTipType.BuyConfirmCountFull:
                    //体力购买次数已满
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage2").m_Name;
                    break;
                case Enum_MessageTipType.Compound_NoItem:
                    //主角或英雄装备卡牌材料不够
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage1").m_Name;
                    break;
                case Enum_MessageTipType.NameLengthWrong:
                    //昵称正则语句判断
                    //有汉字、字母、数字、下划线的称做中文字符
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr3").m_Name;
                    break;
                case Enum_MessageTipType.DiamondNotEnough:
                    //元宝不足
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr5").m_Name;
                    break;
                case Enum_MessageTipType.NameExist:
                    //名字已存在
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr1").m_Name;
                    break;
                case Enum_MessageTipType.NameInvalid:
                    //名字存在非法字符
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr2").m_Name;
                    break;
                case Enum_MessageTipType.SystemError:
                    //系统错误
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr7").m_Name;
                    break;
                case Enum_MessageTipType.OutOfTime:
                    //操作超时(3分钟)
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr4").m_Name;
                    break;
                case Enum_MessageTipType.NameLengthNotEnough:
                    //名字长度不够
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr3").m_Name;
                    break;
                case Enum_MessageTipType.SelHeroPosMax:
                    //出战位置满了
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("SlectHeroLimit").m_Name;
                    break;
                case Enum_MessageTipType.ShowMsg_HandGold_Count_Full:
                    //敲打金手指次数达到当前vip的上限
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("GetGoldHandNoMoreTime").m_Name;
                    break;
                case Enum_MessageTipType.EnterEctypeLeveNotEnought:
                    //世界地图进入副本等级不够
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = ParsedString.OneValue("EnterEctypeLimit", new string[] { "%d" }, CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.m_passID).m_EctypeLvLimit.ToString());
                    break;
                case Enum_MessageTipType.CreatePlayerWrong:
                    //创建角色数据错误
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage3").m_Name;
                    break;
                case Enum_MessageTipType.EctypeEnterCondErr:
                    //副本进入条件不满足
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = EctypeCondition.s_ErrMsg;
                    break;
                case Enum_MessageTipType.WorldMapEnterLimit: //世界地图进入条件不满足
                    CData_AttributeName_Element tempData = DataHelper.GetValue_ByIndex_AttributeName("WorldEnterLimit");
                    if (!tempData.GetError())
                    {
                        // This case reads obj[0] and substitutes it for every %d in the template.
                        string str = obj[0].ToString();
                        m_UI_MessageTipinfo.m_Label_MessageTip.text = tempData.m_Name.Replace("%d", str);
                    }
                    break;
                case Enum_MessageTipType.WorldChatLvLimit://世界地等级限制
                   
                    CData_ShowMessage_Element tempData1 = CData_ShowMessage.GetInstance().GetValue_ByID(13017);
                    if (tempData1.GetError())
                    {
                        return;
                    }
                    // This entry's message uses string.Format placeholders, filled from obj[0].
                    string str1 = string.Format(tempData1.m_Message, obj[0]);

                    m_UI_MessageTipinfo.m_Label_MessageTip.text = str1;
                    break;

                
                default:
                    break;
            }
        }

        else
        {
            // A nonzero id is looked up in the show-message table; a missing entry or null message
            // shows a fallback text that includes the id.
            CData_ShowMessage_Element tempdata = CData_ShowMessage.GetInstance().GetValue_ByID(usTipIdFromServer);
            if (tempdata.GetError() ||tempdata.m_Message ==null)
            {
                string str = "message " + usTipIdFromServer + " does not exit!";
                m_UI_MessageTipinfo.m_Label_MessageTip.text = str;
            }
            else
            {
                if (obj != null)
                {
                     // The whole obj array is passed as the format arguments, so {0}, {1} and so
                     // on map to obj[0], obj[1] and so on.
                     m_UI_MessageTipinfo.m_Label_MessageTip.text = string.Format(tempdata.m_Message, obj);
                }
                else
                {
                   m_UI_MessageTipinfo.m_Label_MessageTip.text = tempdata.m_Message;
                }

            }
        }

        // Empty text, such as from a failed lookup or an unmatched enum value, hides the tip
        // instead of showing an empty box.
        if (string.IsNullOrEmpty(m_UI_MessageTipinfo.m_Label_MessageTip.text))
        {
            m_UI_MessageTip.SetActive(false);
            return;
        }
        if (InitServerConfig.bIosReview)
        {
            // During iOS review, any tip whose text contains "VIP" is hidden.
            int nIndex = m_UI_MessageTipinfo.m_Label_MessageTip.text.IndexOf("VIP");
            if (nIndex != -1)
            {
                m_UI_MessageTip.SetActive(false);
                return;
            }
        }

        if (m_UI_MessageTipinfo)
        {
            // ResizeFreely lets ProcessText measure the text's natural single-line width.
            m_UI_MessageTipinfo.m_Label_MessageTip.overflowMethod = UILabel.Overflow.ResizeFreely;
            m_UI_MessageTipinfo.m_Label_MessageTip.ProcessText();
            int nSpaceX = m_UI_MessageTipinfo.m_Label_MessageTip.spacingX;
            // Wrap width is the line character count times the font size plus spacing. Example: 24
            // characters, font size 22 and spacing 2 give 24*22 + 2*24 = 576.
            int nNoramlWidth = maxCnt * fontSize + nSpaceX * maxCnt;
            int nContentWidth = m_UI_MessageTipinfo.m_Label_MessageTip.width;
            // Text wider than the wrap width is left-aligned and fixed at that width with a
            // growing height. Shorter text keeps its width, is centered and may shrink.
            if (nContentWidth > nNoramlWidth)
            {
                m_UI_MessageTipinfo.m_Label_MessageTip.alignment = NGUIText.Alignment.Left;
                m_UI_MessageTipinfo.m_Label_MessageTip.overflowMethod = UILabel.Overflow.ResizeHeight;
                nContentWidth = m_UI_MessageTipinfo.m_Label_MessageTip.width = nNoramlWidth;

            }
            else
            {
                m_UI_MessageTipinfo.m_Label_MessageTip.overflowMethod = UILabel.Overflow.ShrinkContent;
                m_UI_MessageTipinfo.m_Label_MessageTip.alignment = NGUIText.Alignment.Center;
            }
            m_UI_MessageTipinfo.m_Label_MessageTip.ProcessText();
            // The background is padded by one font size in each direction. Example: a 300x22 label
            // with font size 22 gives a 322x44 background.
            m_UI_MessageTipinfo.m_Background_MessageTip.height = m_UI_MessageTipinfo.m_Label_MessageTip.height + fontSize;//修正大小  
            m_UI_MessageTipinfo.m_Background_MessageTip.width = nContentWidth + fontSize;//修正大小
        }
    }


    /// <summary>
    /// Restores the label text, alignment and width, and the background size, to their defaults so
    /// the previous tip's layout does not affect the next one.
    /// </summary>
    void Clear()
    {
        if (m_UI_MessageTipinfo)
        {
            m_UI_MessageTipinfo.m_Label_MessageTip.text = string.Empty;
            m_UI_MessageTipinfo.m_Label_MessageTip.alignment = NGUIText.Alignment.Center;
            m_UI_MessageTipinfo.m_Label_MessageTip.width = txtWidth;
            m_UI_MessageTipinfo.m_Background_MessageTip.width = bgWidth;
            m_UI_MessageTipinfo.m_Background_MessageTip.height = bgHeight;
        }

    }
}
