/*
 * Shows a hero's attributes from two HeroProperty objects, one holding base values and one holding
 * bonus values. FirstShow stores both objects, runs the display steps and sets the scroll bar to
 * 0. RefreshBase and RefreshAdd rerun part of those steps when one side changes. ShowAllPro is the
 * step that writes to a label: it produces one NGUI-colored line per attribute, with the base
 * value and any nonzero bonus after it. Back hides this panel and re-shows the views it covered.
 * Initialization finds the widgets by child path and hooks Back to the back button.
 */
using UnityEngine;

public class UIHeroInfo : MonoBehaviour 
{
    public Transform m_uiPos;
    public Transform m_dragPos;
    public UILabel m_allPro;
    
    public UILabel m_heroDes;
    public UIButton m_button_back;
    public UIScrollBar m_DragPosBar;

    /// <summary>
    /// NGUI color tags: wordColor1 wraps attribute names, wordColor2 wraps growth values and
    /// wordColor3 wraps the bonus suffix from ShowProToString; each one is closed by "[-]".
    /// </summary>
    private string wordColor1 = "[cc9c48]";
    private string wordColor2 = "[d04615]";
    private string wordColor3 = "[8cd015]";
    
    /// <summary>
    /// Read by ShowPro1Grow and ShowAllPro, which dereference these fields and not any arguments,
    /// so GetData must have stored them before either of those runs.
    /// </summary>
    public HeroProperty m_basePro;
    public HeroProperty m_addPro;

    

    public void FirstShow(HeroProperty basePro, HeroProperty addPro)
    {
        
        // Must come first, because the Show steps below read m_basePro and m_addPro.
        GetData(basePro, addPro);
        //初始化数据
        ShowPro1();
        ShowPro1Grow();
        ShowAllPro();
        ShowAbility();
        ShowOtherPro();
        // Set after the text is rebuilt, so the scroll position starts from value 0 for the new
        // content.
        m_DragPosBar.value = 0;
    }

    private void GetData(HeroProperty basePro, HeroProperty addPro)
    {
        m_basePro = basePro;
        m_addPro = addPro;
    }

    private void ShowPro1()
    {

    }

    /// <summary>
    /// Builds one "label:value" string for each growth rate (HP, attack, light defence, dark
    /// defence) from the base properties; all four share the same localized label taken from the
    /// HeroAddText attribute entry.
    /// </summary>
    private void ShowPro1Grow()
    {
        string show = DataHelper.GetValue_ByIndex_AttributeName("HeroAddText").m_Name;
        string growPrefix = wordColor1 + show + ":[-]" + wordColor2;
        string showHP = growPrefix + m_basePro.m_HpPer + "[-]";
        // PadRight(28) also counts the color-tag characters, so the visible text is narrower than
        // 28 characters.
        showHP = showHP.PadRight(28);


        string showAtt = growPrefix + m_basePro.m_AttPer + "[-]";
        showAtt = showAtt.PadRight(28);

        string showLightDef = growPrefix + m_basePro.m_LightDefPer + "[-]";
        showLightDef = showLightDef.PadRight(28);

        string showDarkDef = growPrefix + m_basePro.m_DarkDefPer + "[-]";
        showDarkDef = showDarkDef.PadRight(28);
    }

    /// <summary>
    /// Rebuilds the full attribute text from an empty string each time, so each call replaces the
    /// label's previous text rather than adding to it.
    /// </summary>
    private void ShowAllPro()
    {
        string show = string.Empty;
        string temp1 = show;

        // Each line is the attribute name in wordColor1, then the base value truncated to int,
        // then the bonus suffix and a newline. For example, maxHp 1234.7 with a bonus of 56.2
        // gives "[cc9c48]name:[-]1234[8cd015]+56[-]".
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Hp").m_Name + ":[-]" + (int)m_basePro.maxHp + ShowProToString(m_addPro.maxHp) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Mp").m_Name + ":[-]" + (int)m_basePro.m_Mp + ShowProToString(m_addPro.m_Mp) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Att").m_Name + ":[-]" + (int)m_basePro.maxAtt + ShowProToString(m_addPro.maxAtt) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("LightDef").m_Name + ":[-]" + (int)m_basePro.maxLightDef + ShowProToString(m_addPro.maxLightDef) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DarkDef").m_Name + ":[-]" + (int)m_basePro.maxDarkDef + ShowProToString(m_addPro.maxDarkDef) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("LightThrough").m_Name + ":[-]" + (int)m_basePro.m_LightThrough + ShowProToString(m_addPro.m_LightThrough) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DarkThrough").m_Name + ":[-]" + (int)m_basePro.m_DarkThrough + ShowProToString(m_addPro.m_DarkThrough) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Crit").m_Name + ":[-]" + (int)m_basePro.m_Crit + ShowProToString(m_addPro.m_Crit) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Sorb").m_Name + ":[-]" + (int)m_basePro.m_Sorb + ShowProToString(m_addPro.m_Sorb) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Dodge").m_Name + ":[-]" + (int)m_basePro.m_Dodge + ShowProToString(m_addPro.m_Dodge) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HitOdds").m_Name + ":[-]" + (int)m_basePro.m_HitOdds + ShowProToString(m_addPro.m_HitOdds) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("TreatAdd").m_Name + ":[-]" + (int)m_basePro.m_TreatAdd + ShowProToString(m_addPro.m_TreatAdd) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("BeTreatAdd").m_Name + ":[-]" + (int)m_basePro.m_BeTreatAdd + ShowProToString(m_addPro.m_BeTreatAdd) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("LightHurtSub").m_Name + ":[-]" + (int)m_basePro.m_LightHurtSub + ShowProToString(m_addPro.m_LightHurtSub) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DarkHurtSub").m_Name + ":[-]" + (int)m_basePro.m_DarkHurtSub + ShowProToString(m_addPro.m_DarkHurtSub) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("MpTimeGrowth").m_Name + ":[-]" + (int)m_basePro.m_MpTimeGrowth + ShowProToString(m_addPro.m_MpTimeGrowth) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HpPassGrowth").m_Name + ":[-]" + (int)m_basePro.m_HpPassGrowth + ShowProToString(m_addPro.m_HpPassGrowth) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("MpPassGrowth").m_Name + ":[-]" + (int)m_basePro.m_MpPassGrowth + ShowProToString(m_addPro.m_MpPassGrowth) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HumanHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_HumanHurtAdd + ShowProToString(m_addPro.m_HumanHurtAdd) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("BloodHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_BloodHurtAdd + ShowProToString(m_addPro.m_BloodHurtAdd) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("WolfHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_WolfHurtAdd + ShowProToString(m_addPro.m_WolfHurtAdd) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DevilHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_DevilHurtAdd + ShowProToString(m_addPro.m_DevilHurtAdd) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HumanHurtSub").m_Name + ":[-]" + (int)m_basePro.m_HumanHurtSub + ShowProToString(m_addPro.m_HumanHurtSub) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("BloodHurtSub").m_Name + ":[-]" + (int)m_basePro.m_BloodHurtSub + ShowProToString(m_addPro.m_BloodHurtSub) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("WolfHurtSub").m_Name + ":[-]" + (int)m_basePro.m_WolfHurtSub + ShowProToString(m_addPro.m_WolfHurtSub) + "\n";
        temp1 = show;
        show = temp1 + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DevilHurtSub").m_Name + ":[-]" + (int)m_basePro.m_DevilHurtSub + ShowProToString(m_addPro.m_DevilHurtSub) + "\n";
        
        
        // The last line also ends with a newline.
        m_allPro.text = show;
        
    }

    private void ShowOtherPro()
    {
    }

    public void RefreshHeroQuality()
    {
    }

    public void RefreshHeroStarLv()
    {
    }
    private void ShowAbility()
    {
    }

    /// <summary>
    /// Used when the base properties change: it reruns the growth lines and the full text, but
    /// leaves the scroll bar where it is, unlike FirstShow.
    /// </summary>
    public void RefreshBase()
    {
        ShowPro1();
        ShowPro1Grow();
        ShowAbility();
        ShowAllPro();
    }

    /// <summary>
    /// Only the bonus side has changed, and the growth lines read only m_basePro, so they are not
    /// rebuilt here.
    /// </summary>
    public void RefreshAdd()
    {
        ShowAbility();
        ShowAllPro();
    }
    /// <summary>
    /// Returns an empty string for a zero bonus, so zero bonuses add nothing to a line. The test
    /// runs on the float before truncation, so a bonus of 0.4 passes and prints "+0".
    /// </summary>
    string ShowProToString(float proValue)
    {
        string show = string.Empty;
        if (proValue != 0) show = wordColor3 + "+" + (int)proValue + "[-]";
        else show = string.Empty;
        return show;
    }
    /// <summary>
    /// Back-button handler. It re-shows the parent object of the base property component and the
    /// hero card's star group, then hides this panel.
    /// </summary>
    public void Back(GameObject go)
    {
        m_basePro.transform.parent.gameObject.SetActive(true);
        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_allStar.SetActive(true);
        gameObject.SetActive(false);
        
    }

    // Use this for initialization
    void Initialization()
    {
        // Finds widgets by child path. Transform.FindChild returns null for a missing name, and
        // the next call in the chain then throws, so these paths must match the object hierarchy.
        m_uiPos = transform.FindChild("UI_pos");
        m_dragPos = m_uiPos.FindChild("ScrollView");
        m_allPro = m_dragPos.FindChild("Attribute").GetComponent<UILabel>();
        m_heroDes = m_dragPos.FindChild("HeroInfo").GetComponent<UILabel>();
        m_button_back = m_uiPos.FindChild("Back").GetComponent<UIButton>();

        // Assigning onClick replaces any handler already set on the button instead of adding
        // another one.
        UIEventListener.Get(m_button_back.gameObject).onClick = Back;

        m_DragPosBar = m_uiPos.FindChild("ScrollBar").GetComponent<UIScrollBar>();
    }

    void Awake()
    {

    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
