/*
 * Builds one clone of the hidden template button per LanguageChange row each time the panel
 * activates, stacking the clones ButtonGap apart under m_Buttonpos. Each clone is mapped to its
 * language ID. Choosing the current language only closes the panel. Choosing another one stores it
 * in PlayerPrefs, closes the panel and opens a confirm tip whose callback restarts the app.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The language choice (from the player's head screen): one button per LanguageChange row, the
/// current language marked. Choosing another language stores it for the next start and offers
/// to restart the game.
/// </summary>
class CLanguageChoice : UIBasePanel
{
    /// <summary>
    /// Vertical distance between consecutive language buttons.
    /// </summary>
    private const float ButtonGap = 80f;

    private UI_LanguageChoiceUI m_UIInfo;
    private Dictionary<GameObject, int> m_Buttons = new Dictionary<GameObject, int>();

    public CLanguageChoice(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_LanguageChoiceUI>();
        // The template stays hidden; only its clones are shown.
        m_UIInfo.m_Button_CountryName.SetActive(false);
        UIEventListener.Get(m_UIInfo.m_Back).onClick = OnBack;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowLanguages();
    }

    void ShowLanguages()
    {
        // Clones from an earlier showing are destroyed here, because nothing removes them on
        // deactivation.
        foreach (GameObject btn in m_Buttons.Keys)
        {
            GameObject.Destroy(btn);
        }
        m_Buttons.Clear();

        int index = 0;
        Vector3 pos = m_UIInfo.m_Button_CountryName.transform.localPosition;
        foreach (CData_LanguageChange_Element lan in CData_LanguageChange.GetInstance().GetAll().Values)
        {
            GameObject btn = GameObject.Instantiate(m_UIInfo.m_Button_CountryName) as GameObject;
            btn.name = lan.m_LanguageID.ToString();
            btn.transform.parent = m_UIInfo.m_Buttonpos.transform;
            btn.transform.localScale = Vector3.one;
            // Example: the third language (index 2) sits 160 units below the template.
            btn.transform.localPosition = new Vector3(pos.x, pos.y - index * ButtonGap, pos.z);
            btn.SetActive(true);
            UISprite flag = btn.transform.FindChild("m_Sprite_CountryName").GetComponent<UISprite>();
            if (flag != null)
                flag.spriteName = lan.m_LanguagePic;
            Transform select = btn.transform.FindChild("m_Background_Select");
            // The selected background shows only on the language now in use.
            if (select != null)
                select.gameObject.SetActive(lan.m_LanguageID == CLanguage.m_CurLanguageID);
            UIEventListener.Get(btn).onClick = OnChoose;
            m_Buttons.Add(btn, lan.m_LanguageID);
            index++;
        }
    }

    void OnChoose(GameObject go)
    {
        int languageId = m_Buttons[go];
        if (languageId == CLanguage.m_CurLanguageID)
        {
            Mgr.UI.DeActive(frameID);
            return;
        }
        // Only stored for the next start. CLanguage.m_CurLanguageID is not changed here.
        PlayerPrefs.SetString(JsonHashIDs.languageid, languageId.ToString());
        // Saving writes the choice to disk now, so it survives the restart offered below.
        PlayerPrefs.Save();
        Mgr.UI.DeActive(frameID);

        CSystemTip.Instance.ResetView();
        string szContent = DataHelper.LanguageFormat("ReStartGame", string.Empty);
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, szContent, OnRestartApp, null);
        data.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);
    }

    void OnRestartApp(object obj)
    {
        // Runs when the player confirms the restart tip.
        ComFunc.PluginReStart();
    }

    void OnBack(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}
