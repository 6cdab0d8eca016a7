/*
 * Runs the charm panel, which rolls random bonuses on four attributes and shows them against
 * per-level caps. InitView binds the UI_CharmUI component, attaches the panel under the role
 * frame, hooks the buttons, gathers four widget arrays in Hp, Attack, LightDef, DarkDef order, and
 * selects type 1. The roll button sends the selected type to the server and the confirm button
 * sends a use request. On ActiveComplete, RefRandAttrUI redraws from UnitySystemConf.SystemData
 * and the CData_SuitCharm row for the player's level.
 */
using UnityEngine;

class CSuitCharm : UIBasePanel
{
    private enum MoneyType
    {
        common = 1,
        gold = 2,
        diamond = 3,
    }

    /// <summary>
    /// Values serve as indexes into the widget arrays and into m_vecRandAttr and m_vecLastRandAttr.
    /// </summary>
    public enum RandAttrType
    {
        eRAT_Hp = 0,
        eRAT_Attack = 1,
        eRAT_LightDef = 2,
        eRAT_DarkDef = 3,
        eRAT_Count = 4,
    }

    public GameObject m_UIView;
    /// <summary>
    /// Static, so every instance shares the component bound by the most recent InitView.
    /// </summary>
    public static UI_CharmUI m_UIinfo;
    string strEffect4;
    /// <summary>
    /// Stays 0 until InitView selects 1, then holds 1 to 3 and is sent as the roll type.
    /// </summary>
    int nCurType = 0;

    public CSuitCharm(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
	}		
	
	public override void Active(object arg)
	{
        base.Active(arg);
    }	

	protected override void InitView()
	{
        m_UIView = FrameObj;
		m_UIinfo = m_UIView.GetComponent<UI_CharmUI>();

        // Requires the role frame panel to be available at this point, because its mUI_RoleFrame
        // becomes this panel's parent.
        m_UIView.transform.parent = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).mUI_RoleFrame.transform;
        UIEventListener.Get(m_UIinfo.m_Button_UpType1).onClick = OnBtnUpType1;
        UIEventListener.Get(m_UIinfo.m_Button_UpType2).onClick = OnBtnUpType2;
        UIEventListener.Get(m_UIinfo.m_Button_UpType3).onClick = OnBtnUpType3;

        UIEventListener.Get(m_UIinfo.m_Button_CharmUp).onClick = OnButton_CharmUp;
        UIEventListener.Get(m_UIinfo.m_Button_CharmUpConfirm).onClick = OnButton_CharmUpConfirm;

        // Index i of each array belongs to attribute i of RandAttrType, and RefRandAttrUI indexes
        // all of them together, so all four arrays must keep this order.
        PicUp = new UISprite[]{m_UIinfo.m_Sprite_CharmProUpArr1,     m_UIinfo.m_Sprite_CharmProUpArr2,
                                m_UIinfo.m_Sprite_CharmProUpArr3,     m_UIinfo.m_Sprite_CharmProUpArr4,                     };
        PicDown = new UISprite[]{m_UIinfo.m_Sprite_CharmProDownArr1,     m_UIinfo.m_Sprite_CharmProDownArr2,
                                m_UIinfo.m_Sprite_CharmProDownArr3,     m_UIinfo.m_Sprite_CharmProDownArr4,                     };

        AttSlider = new UISlider[]{m_UIinfo.m_Progress_Charm1,    m_UIinfo.m_Progress_Charm2,
                                m_UIinfo.m_Progress_Charm3,    m_UIinfo.m_Progress_Charm4};
        AttAddLabel = new UILabel[]{m_UIinfo.m_Label_CharmProAddNum1, m_UIinfo.m_Label_CharmProAddNum2, 
                                m_UIinfo.m_Label_CharmProAddNum3, m_UIinfo.m_Label_CharmProAddNum4 };
        AttCurLabel = new UILabel[]{ m_UIinfo.m_Label_CharmProNum1,m_UIinfo.m_Label_CharmProNum2,
                                m_UIinfo.m_Label_CharmProNum3,m_UIinfo.m_Label_CharmProNum4};
        // Runs after m_UIinfo is set, because ChangeBtnType toggles that component's backgrounds.
        OnBtnUpType1(null);
    }

	void OnButton_CharmUp(GameObject go)
	{
        CSMsgRequestRandAttr GetRandAttr = new CSMsgRequestRandAttr();
        // Narrowed to a byte, which holds every value nCurType can take.
        GetRandAttr.m_ucUseType = (byte)nCurType;
		object[] arg = { GetRandAttr };
		AppInvoker.CallServer( (short)ProtoIndex.CS_MSG_REQUEST_RAND_ATTR, arg );
	}

    void OnButton_CharmUpConfirm(GameObject go)
    {
        // No fields are set on this request before sending.
        CSMsgRequestUseRandAttr ConfirmRandAttr = new CSMsgRequestUseRandAttr();
        object[] arg = { ConfirmRandAttr };
        AppInvoker.CallServer((short)ProtoIndex.CS_MSG_REQUEST_USE_RAND_ATTR, arg);
    }

    void OnBtnUpType1(GameObject go)
    {
        ChangeBtnType(1);
    }

    void OnBtnUpType2(GameObject go)
    {
        ChangeBtnType(2);
    }

    void OnBtnUpType3(GameObject go)
    {
        ChangeBtnType(3);
    }

    public void OnClose()
    {
        DeActive();
    }	
	protected override void ActiveComplete() 
	{
		base.ActiveComplete();
		CreatEffect();
        ShowUI();	
	}

	public override void DeActive()
	{		
		base.DeActive();       
	}

	void CreatEffect()
	{			
    }

    public void ShowUI()
    {
        RefRandAttrUI();
    }

    void ChangeBtnType(int nType)
    {
        nCurType = nType;
        // Exactly one highlight is shown for a type from 1 to 3.
        m_UIinfo.m_Background_UpType1.gameObject.SetActive(1 == nType);
        m_UIinfo.m_Background_UpType2.gameObject.SetActive(2 == nType);
        m_UIinfo.m_Background_UpType3.gameObject.SetActive(3 == nType);
    }

    UISlider[] AttSlider;
    UILabel[] AttAddLabel;
    UILabel[] AttCurLabel;
    UISprite[] PicUp;
    UISprite[] PicDown;
    public void RefRandAttrUI()
    {


        // When this row reports an error, the attribute widgets and costs keep their old contents
        // and only the bag count at the end is refreshed.
        CData_SuitCharm_Element data = CData_SuitCharm.GetInstance().GetValue_ByLv((int)UnitySystemConf.SystemData.m_ucLevel);

        if (data.GetError() == false)
        {
            // Full turns true if any last-roll value is negative, and Empty stays true only if
            // every compared value is zero: a last roll of {5, 0, -3, 0} gives Full true and Empty
            // false.
            bool Full = false,Empty = true;
            // Bounded by both lengths, so neither a short server array nor the four widgets are
            // indexed past their end.
            for (int i = 0; i < UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr.Length && i < PicUp.Length; i++)
            {
                if (!Full && UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i] < 0)
                {
                    Full = true;
                }
                if (Empty && UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i] != 0)
                {
                    Empty = false;
                }
                PicUp[i].gameObject.SetActive(UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i] > 0);
                PicDown[i].gameObject.SetActive(UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i] < 0);
                // Zero and positive values get a leading plus, so 0 shows "+0" and -3 shows "-3".
                AttAddLabel[i].text = (UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i]<0?string.Empty:"+") + UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i].ToString();
                // Stays 1 for any index outside the four attribute cases.
                int nMaxValue = 1;
                switch ((RandAttrType)i)
                {
                    case RandAttrType.eRAT_Hp:
                        nMaxValue = data.m_Hp;
                        break;
                    case RandAttrType.eRAT_Attack:
                        nMaxValue = data.m_Att;
                        break;
                    case RandAttrType.eRAT_LightDef:
                        nMaxValue = data.m_LightDef;
                        break;
                    case RandAttrType.eRAT_DarkDef:
                        nMaxValue = data.m_DarkDef;
                        break;
                    default:
                        break;
                }
                AttCurLabel[i].text = UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr[i].ToString()
                    + "/" + nMaxValue;
                // Fill is current divided by cap: 30 of 120 gives 0.25 and the label "30/120". A
                // zero cap yields a non-finite float rather than an exception.
                AttSlider[i].value = (float)UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr[i]/ (float)nMaxValue;
            }

            UIButton Confirm = m_UIinfo.m_Button_CharmUp.GetComponent<UIButton>();
            if (Confirm != null)
            {
                // Enabled when there is no pending roll (every value zero) or when the pending
                // roll lowers some attribute; a roll with gains but no losses disables the button.
                Confirm.isEnabled = Full || Empty;
            }

            //Show Consume Material
            m_UIinfo.m_Label_ConsumeMetNum1.text = data.m_Item1[1].ToString();
            // Material labels show index 1 of their item arrays, while the gold and diamond labels
            // read m_money2 and m_diamond3 directly.
            m_UIinfo.m_Label_ConsumeMetNum2.text = data.m_Item2[1].ToString();
            m_UIinfo.m_Label_ConsumeMetNum3.text = data.m_Item3[1].ToString();
            m_UIinfo.m_Label_ConsumeGoldNum2.text = data.m_money2.ToString();
            m_UIinfo.m_Label_ConsumeDiamNum3.text = data.m_diamond3.ToString();
        }

        //Show MetGoddess CurNum
        m_UIinfo.m_Label_MetLeftNum.text = StaticMethod.GetItemNumInBag(40).ToString();

    }

}
