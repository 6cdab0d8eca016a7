using UnityEngine;

/// <summary>
/// The share page of the activity screen. Sharing (through the device's SDK, which reports back
/// with GameAllEx.SendShareMsg(1)) earns the ShareReward item once a day; SystemData.m_ucShareFlag,
/// kept by the server's share answers, says whether today's share is made.
/// </summary>
class CBusActShare : UIBasePanel
{
    private const int ShareTextID = 30001;

    private UI_BusActShareUI m_UIInfo;
    private GameObject m_RewardIcon;

    public CBusActShare(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusActShareUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnBtnShare;
        m_UIInfo.m_Button_Get.SetActive(false);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        GameAllEx.Instance.SendGetShareFlag();
        ShowUI();
    }

    public void ShowUI()
    {
        if (m_UIInfo == null)
            return;
        bool bShared = UnitySystemConf.SystemData.m_ucShareFlag != 0;
        m_UIInfo.m_Button_Share.SetActive(!bShared);
        m_UIInfo.m_Sprite_Got.gameObject.SetActive(bShared);

        if (m_RewardIcon == null)
        {
            CData_ParameterConfig_Element reward = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
            int itemId;
            if (!reward.GetError() && int.TryParse(reward.m_Value, out itemId))
            {
                m_RewardIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_GetItem_Pos);
                if (m_RewardIcon != null)
                {
                    m_RewardIcon.SetActive(true);
                    m_RewardIcon.AddComponent<UIEquipPro>().SetItemPro(itemId);
                }
            }
        }
    }

    void OnBtnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(ShareTextID);
    }

    public void Close()
    {
        DeActive();
    }
}
