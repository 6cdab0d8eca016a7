using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level achievement shown in the city and on the map: the reward of the next tier of
/// achievement type 1 (player level), the level it needs, and a button that takes it once the
/// level is reached. PlayAchieveLvUp shows the next tier after a take.
/// </summary>
class CAchievementLvUp : UIBasePanel
{
    private const int LevelAchieveType = 1;

    private UI_AchievementLvUpUI m_UIInfo;

    public CAchievementLvUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_AchievementLvUpUI>();
        UIEventListener.Get(m_UIInfo.m_Button_getitem).onClick = OnGetItem;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    /// <summary>
    /// Shows the tier now due after the last one was taken, hiding the widget when none is left.
    /// </summary>
    public void PlayAchieveLvUp()
    {
        ShowUI();
    }

    void ShowUI()
    {
        if (m_UIInfo == null)
            return;
        AchievementFrame.ClientSetAchieveData(LevelAchieveType);
        UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[LevelAchieveType - 1];
        CData_Achievement_Element elem = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(LevelAchieveType, data.ucIndex + 1);
        if (elem.GetError() || data.ucIsReceive == 1)
        {
            m_UIInfo.m_uipos.SetActive(false);
            return;
        }
        m_UIInfo.m_uipos.SetActive(true);

        CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(elem.m_RewardItem);
        if (!item.GetError())
        {
            m_UIInfo.m_Sprite_Icon.spriteName = item.m_Icon;
            m_UIInfo.m_Sprite_Iconqualiity.spriteName = "iconquality_" + item.m_Quality;
            m_UIInfo.m_Label_Iconname.text = item.m_ItemName;
        }
        m_UIInfo.m_Label_Iconnums.text = elem.m_RewardItemNum.ToString();

        bool bCanGet = data.uiNowNum >= elem.m_Value;
        m_UIInfo.m_Label_getitemtip1.text = elem.m_Name;
        m_UIInfo.m_Label_getitemtip2.text = elem.m_Value.ToString();
        m_UIInfo.m_Label_getitem1.gameObject.SetActive(bCanGet);
        m_UIInfo.m_Label_getitemtip1.gameObject.SetActive(!bCanGet);
        UIButton btn = m_UIInfo.m_Button_getitem.GetComponent<UIButton>();
        if (btn != null)
            btn.isEnabled = bCanGet;
    }

    void OnGetItem(GameObject go)
    {
        UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[LevelAchieveType - 1];
        CData_Achievement_Element elem = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(LevelAchieveType, data.ucIndex + 1);
        if (elem.GetError() || data.ucIsReceive == 1 || data.uiNowNum < elem.m_Value)
            return;
        Mgr.RPC.Remote.achieveAward((byte)LevelAchieveType);
    }
}
