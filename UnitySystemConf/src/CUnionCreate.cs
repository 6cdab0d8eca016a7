/*
 * Runs a full-screen panel for creating a union. Each activation wires the buttons, shows the
 * current emblem through the CUnion panel, and fills the price and VIP-limit labels from parameter
 * config. The chosen emblem is kept in iconIndex. It changes either by stepping back or next
 * through 1..maxValue with wraparound, or by picking from a grid of cloned icons that live in
 * m_iconDic until the picker closes. Creating checks the name and declaration byte lengths and the
 * diamond balance, then copies the UTF-8 bytes into fixed-size buffers of a create-group request
 * sent to the server.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class CUnionCreate : UIBasePanel
{
    public CUnionCreate(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

        this.bFullScreenUI = true;

    }
    /// <summary>
    /// Looked up again on every activation by InitData, and used only to draw an emblem by index
    /// into a sprite.
    /// </summary>
    private CUnion m_Union = null;
    /// <summary>
    /// One-based emblem index sent with the request. It starts at 1 and is not reset on activation,
    /// so the last choice carries over when the panel reopens.
    /// </summary>
    public int iconIndex = 1;
    /// <summary>
    /// Maps each logo config key to its cloned grid icon. It is filled when the picker opens and
    /// emptied by ClearIconData.
    /// </summary>
    private Dictionary<int, GameObject> m_iconDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// The number of emblems for stepping is taken from CData_UnionLogoCfg, the same table the grid
    /// is built from.
    /// </summary>
    private int maxValue = CData_UnionLogoCfg.GetInstance().GetAll().Count;

    /// <summary>
    /// 61 bytes: the check in OnCreateUnion allows at most 60 content bytes, so the 61-byte buffer
    /// always keeps a trailing zero byte.
    /// </summary>
    public static int MAX_GROUP_DECLARE_LENGTH = 30 * 2 + 1;   //创建帮派、修改常量一致, 含结束符
    public static int MAX_GROUP_NOTICE_LENGTH = 60 * 2 + 1;    //帮派通告长度，根据ui定的120个字节, 含结束符

    /// <summary>
    /// UI协助类
    /// </summary>
    private UI_UnionCreateUI UnionCreateInfo
    {
        get
        {
            // Returns null when no frame object exists. DeActive checks for that, but the other
            // methods dereference the result directly.
            return (FrameObj ? FrameObj.GetComponent<UI_UnionCreateUI>() : null);
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Runs on every activation. Handlers are assigned with "=", so reopening replaces them
        // instead of stacking them.
        InitData();
    }

    public override void DeActive()
    {
        if(UnionCreateInfo)
        {
            // Clearing both inputs here means a reopened panel starts empty.
            UnionCreateInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = string.Empty;
            UnionCreateInfo.m_Label_InputUnionIntDec.GetComponent<UIInput>().value = string.Empty;
        }

        base.DeActive();
    }

    void InitData()
    {
        m_Union = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);

        UnionCreateInfo.m_GameObject_ChangeLogoPicMain.SetActive(false);
        UnionCreateInfo.m_GameObject_CreateUnion.SetActive(true);

        UIEventListener.Get(UnionCreateInfo.m_Button_CreateUnion).onClick = OnCreateUnion;
        UIEventListener.Get(UnionCreateInfo.m_Button_ChangeLogo).onClick = OnChangeIcon;
        UIEventListener.Get(UnionCreateInfo.m_Button_ChangeBack).onClick = OnChangeBackIcon;
        UIEventListener.Get(UnionCreateInfo.m_Button_ChangeNext).onClick = OnChangeNextIcon;
        UIEventListener.Get(UnionCreateInfo.m_Button_Close).onClick = OnClosePanel;


        if(m_Union != null)
        {
            m_Union.SetUnionLogo(iconIndex, UnionCreateInfo.m_Sprite_UnionIcon);
        }

        UnionCreateInfo.m_Label_CreateUnionVipLimit.gameObject.SetActive(false);
        // The price that OnCreateUnion checks the diamonds against is the "GroupCreatePrice" parameter.
        CData_ParameterConfig_Element priceElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GroupCreatePrice");
        // If the parameter is missing, the label keeps its earlier text, and OnCreateUnion parses
        // that text as the price.
        if (!priceElement.GetError())
        {
            UnionCreateInfo.m_Label_CreatePriceNum.text = priceElement.m_Value;
        }
        CData_ParameterConfig_Element paraElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GroupVipLimit");
        if (!paraElement.GetError())
        {
            // Int32.Parse throws if the configured value is not numeric.
            int needVipLvl = System.Int32.Parse(paraElement.m_Value);
            CData_AttributeName_Element tips = DataHelper.GetValue_ByIndex_AttributeName("UnionCreateVipLimit");
            if (!tips.GetError())
            {
                // Replaces "%d" in the tip text with the level, so needVipLvl 3 shows 3.
                UnionCreateInfo.m_Label_CreateUnionVipLimit.text = SystemTextManager.ModifyString(tips.m_Name, "%d", needVipLvl);
            }

            // A limit of 0 hides the label.
            UnionCreateInfo.m_Label_CreateUnionVipLimit.gameObject.SetActive(needVipLvl != 0);
        }
    }

    void OnChangeIcon( GameObject go)
    {
        // Guard against a second open: it would clone a second grid, and m_iconDic.Add would throw
        // on the repeated keys.
        if (UnionCreateInfo.m_GameObject_ChangeLogoPicMain.activeSelf)
        {
            return;
        }
        UnionCreateInfo.m_GameObject_ChangeLogoPicMain.SetActive(true);
        // The template stays hidden and only its clones are shown.
        UnionCreateInfo.m_UnionIconListIcon.SetActive(false);

        UIEventListener.Get(UnionCreateInfo.m_Button_CloseChangeLogo).onClick = OnCloseIcon;
        Dictionary<int, CData_UnionLogoCfg_Element> dic = CData_UnionLogoCfg.GetInstance().GetAll();
        int index = 0;
        foreach (System.Collections.Generic.KeyValuePair<int, CData_UnionLogoCfg_Element> pair in dic)
        {
            GameObject independentIcon = GameObject.Instantiate(UnionCreateInfo.m_UnionIconListIcon) as GameObject;
            independentIcon.SetActive(true);
            independentIcon.transform.parent = UnionCreateInfo.m_GameObject_UnionIconList.transform;
            independentIcon.transform.localScale = Vector3.one;
            // Four columns 150 apart starting at x -272, and rows 140 apart going down from y 97.
            // For index 5: column 1, row 1 gives (-122, -43).
            independentIcon.transform.localPosition = new Vector3(-272 + (index % 4) * 150, 97 - 140 * (index / 4),0);
            independentIcon.transform.FindChild("Sprite_UnionIconList").GetComponent<UISprite>().spriteName = pair.Value.m_FileName;
            UIEventListener.Get(independentIcon).onClick = OnSelectIcon;
            m_iconDic.Add(pair.Key, independentIcon);
            index++;
        }
    }

    void OnCloseIcon(GameObject go)
    {
        ClearIconData();
        UnionCreateInfo.m_GameObject_ChangeLogoPicMain.SetActive(false);
    }
    void OnClosePanel(GameObject go)
    {
        // Closing the picker first destroys any grid clones before the panel goes away.
        OnCloseIcon(null);

        DeActive();

        // 重新打开资源栏
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }
    void ClearIconData()
    {
        foreach (System.Collections.Generic.KeyValuePair<int, GameObject> pair in m_iconDic)
        {
            GameObject.Destroy(pair.Value);
        }
        m_iconDic.Clear();
    }
    void OnSelectIcon( GameObject go)
    {
        // Finds the config key by matching the clicked clone. The picker closes whether or not a
        // match was found.
        foreach (System.Collections.Generic.KeyValuePair<int, GameObject> pair in m_iconDic)
        {
            if (pair.Value == go)
            {
                iconIndex = pair.Key;
                m_Union.SetUnionLogo(pair.Key, UnionCreateInfo.m_Sprite_UnionIcon);

            }
        }
        OnCloseIcon(null);
    }

    void OnChangeBackIcon(GameObject go)
    {
        // Steps back with wraparound. With maxValue 5, index 1 becomes 0 and then wraps to 5.
        if (iconIndex >= 1)
        {
            iconIndex--;

            if (iconIndex == 0)
            {
                iconIndex = maxValue;
            }
            if (m_Union != null)
            {
                m_Union.SetUnionLogo(iconIndex, UnionCreateInfo.m_Sprite_UnionIcon);
            }
        }
    }
    void OnChangeNextIcon(GameObject go)
    {
        // Steps forward with wraparound. With maxValue 5, index 5 becomes 6 and then wraps to 1.
        if (iconIndex <= maxValue)
        {
            iconIndex++;

            if (iconIndex == maxValue + 1)
            {
                iconIndex = 1;
            }
            if (m_Union != null)
            {
                m_Union.SetUnionLogo(iconIndex, UnionCreateInfo.m_Sprite_UnionIcon);
            }
        }

    }

    /// <summary>
    /// 创建公会的具体信
    /// </summary>
    void OnCreateUnion(GameObject go)
    {
        // Length is counted in UTF-8 bytes, not characters. A CJK character usually takes 3 bytes,
        // so one is rejected as under 4 bytes while two (6 bytes) pass.
        byte[] name = System.Text.Encoding.UTF8.GetBytes(UnionCreateInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim());

        if (name.Length < 4 || name.Length > ClientComm.m_MAXNAMELENGTH)    //系统验证
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
            return;
        }

        byte[] decl = System.Text.Encoding.UTF8.GetBytes(UnionCreateInfo.m_Label_InputUnionIntDec.GetComponent<UIInput>().value.Trim());

        if (decl.Length > MAX_GROUP_DECLARE_LENGTH-1)   //系统验证
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12016, null);
            return;
        }

        //钻石不足
        if (UnitySystemConf.SystemData.m_uiDamond < int.Parse(UnionCreateInfo.m_Label_CreatePriceNum.text))
        {
            // The price comes from the label text set in InitData, so int.Parse throws if that
            // label does not hold a number.
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
            return;
        }

        CSMsgRequestCreateGroup request = new CSMsgRequestCreateGroup();


        // The copies fit because of the length checks above. Bytes past the copied text stay zero.
        request.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        name.CopyTo(request.m_szName, 0);
        request.m_szDeclare = new byte[MAX_GROUP_DECLARE_LENGTH];
        decl.CopyTo(request.m_szDeclare, 0);
        // The emblem index is sent as a single byte.
        request.m_ucIcon = (byte)iconIndex;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CREATE_GROUP, request);
    }


};
