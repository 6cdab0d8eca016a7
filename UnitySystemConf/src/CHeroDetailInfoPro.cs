/*
 * Shows a detail panel for one hero. The hero id arrives through Active. When activation
 * completes, the panel takes the frame object as its view, attaches it under the hero attribute
 * frame and wires the back button. It then fills in the head icon, four base stats, one generated
 * row per secondary attribute, and the name, quality, level and ability labels. The shared
 * resource bar is closed while the panel is open and reopened by OnClose, and attribute rows are
 * tracked in m_GetAttrInfos so each refresh can destroy the previous set.
 */
using UnityEngine;
using System.Collections.Generic;

class CHeroDetailInfoPro : UIBasePanel {
    public GameObject m_UIView; 
    public UI_HeroDetailInfoProUI m_UIInfo;
    int m_heroId;
    public GameObject HeroHead;
	/// <summary>
	/// Maps each cloned attribute row to its 1-based position in creation order; keys are destroyed
	/// and the map cleared at the start of every ShowAtt.
	/// </summary>
	public Dictionary<GameObject, int> m_GetAttrInfos = new Dictionary<GameObject, int>();
	/// <summary>
	/// Rows added since the last ShowAtt reset; AddAttr uses it for vertical placement before
	/// incrementing it.
	/// </summary>
	int m_nAttrInfoNum = 0;
    public CHeroDetailInfoPro(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName, impower){
    }
    public override void Active(object arg)
    {
        // The argument must be a boxed int hero id; every Show step reads m_heroId, so it is
        // stored before the base activation runs.
        m_heroId = (int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Creat must run before Initialization, which reads the m_UIView set here on the first
        // pass; once BeCreate is true the earlier view is kept.
        Creat();
        base.ActiveComplete();
        Initialization();
        ShowUI();
    }
    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Mgr.UI.AddFrameChild(FrameID.FRAME_HEROATTRIBUTE, frameObj);
        }
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    private void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_HeroDetailInfoProUI>();
		// The secondary-attribute row is only a template: it stays hidden, and AddAttr clones and
		// activates it.
		m_UIInfo.m_GameObject_SecAtr.SetActive(false);
        UIEventListener.Get(m_UIInfo.m_Back).onClick = OnClose;
    }
    private void ShowHeroHead()
    {
		// Removes the head built on a previous showing so only one head sits under the icon
		// position.
		GameObject.Destroy(HeroHead);
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        HeroHead.transform.parent = m_UIInfo.m_HeroIconPos.transform;
        HeroHead.transform.localScale = Vector3.one;
        HeroHead.transform.localPosition = Vector3.zero;
        HeroHead.SetActive(true);
        UIherohead uiheroHead = HeroHead.AddComponent<UIherohead>();
		uiheroHead.SetHeroHead( m_heroId);
    }
    private void ShowAtt()
    {
		Class_HeroProperty Empty = Data_HeroProperty.GetData().m_Data[m_heroId];
	    float[] finalProperty = Empty.m_heroFinalProperty;
			
		// Indices 9 to 12 feed the four fixed labels, truncated to int; index 10 goes to AT and
		// index 11 to LightDefense.
		m_UIInfo.m_Label_HP.text = ((int)finalProperty[9]).ToString();
		m_UIInfo.m_Label_LightDefense.text = ((int)finalProperty[11]).ToString();
		m_UIInfo.m_Label_AT.text = ((int)finalProperty[10]).ToString();
		m_UIInfo.m_Label_BlackDefense.text = ((int)finalProperty[12]
		).ToString();
		
		int attrNum = finalProperty.Length;
	    // Rows from the previous showing are destroyed and the counter is reset, so new rows start
	    // again at the top.
	    foreach(GameObject key in m_GetAttrInfos.Keys){
			GameObject.Destroy(key);
		}
	    m_GetAttrInfos.Clear();
	    m_nAttrInfoNum = 0;
	    // Each index of the property array is cast to the attribute enum, and only the fifteen
	    // listed attributes get a row, in index order; other indices are skipped.
	    for (int i = 0; i < attrNum; i++)
	    {
		    switch ((CData_Hero_Element.emAttr)i)
		    {
			    case CData_Hero_Element.emAttr.EA_HitOdds:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_Dodge:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_Sorb:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_Crit:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_CritSub:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_CritMultAdd:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_CritMultSub:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_TreatAdd:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_BeTreatAdd:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_FloatRes:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_HumanHurtSub:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_BloodHurtSub:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_WolfHurtSub:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_DevilHurtSub:
				    AddAttr(i, finalProperty[i]);
				    break;
			    case CData_Hero_Element.emAttr.EA_RealDamage:
				    AddAttr(i, finalProperty[i]);
				    break;
		    }
	    }
    }
    private void ShowOther()
    {
        int questLevel = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;
        CData_HeroQuality_Element heroQuest = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(m_heroId, questLevel);
        if (!heroQuest.GetError())
        {
            m_UIInfo.m_Sprite_Lord.spriteName = heroQuest.m_QualityPicture;
        }
        string HeroName = string.Empty;
        CData_Hero_Element HeroElement =  CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        if (!HeroElement.GetError())
        {
            HeroName = HeroElement.m_Name;
        }
        // The main hero shows the player's own name instead of the table name; other heroes get an
        // empty name when the hero table lookup fails.
        if (m_heroId == Data_HeroProperty.m_MainHeroID)
        {
            HeroName = UnitySystemConf.SystemData.m_strName;
        }
        m_UIInfo.m_Label_HeroName.text = HeroName;
        // Level and ability are written only when the hero is present in their source maps;
        // otherwise those labels keep their earlier text.
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
        {
            m_UIInfo.m_Label_levelNum.text = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel.ToString();
        }
        if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroId))
        {
            m_UIInfo.m_Label_Ability.text = Data_HeroProperty.GetData().m_Data[m_heroId].GetFinalAbility().ToString();
        }
    }
    void ShowUI()
    {
        // The resource bar is closed while this panel shows; OnClose reactivates it.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        ShowHeroHead();
        ShowAtt();
        ShowOther();
    }
    void OnClose(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }
    void AddAttr(int nAttrIndex, float fAttr){
	    GameObject newAttrInfo = (GameObject)GameObject.Instantiate(m_UIInfo.m_GameObject_SecAtr);
	    newAttrInfo.transform.parent = m_UIInfo.m_Panel.transform;
	    newAttrInfo.transform.localScale = Vector3.one;
	    // Rows stack downward 45 units apart from y = -5: the first at -5, the second at -50, the
	    // third at -95.
	    newAttrInfo.transform.localPosition = new Vector3(0, -5 - m_nAttrInfoNum*45, 0);
	    newAttrInfo.SetActive(true);
	    m_nAttrInfoNum++;
	    // The stored value is the count after incrementing, so the first row maps to 1.
	    m_GetAttrInfos.Add(newAttrInfo, m_nAttrInfoNum);
	    UILabel attName = newAttrInfo.transform.FindChild("Label_AtrName").GetComponent<UILabel>();
	    UILabel atNum = newAttrInfo.transform.FindChild("Label_AtrNum").GetComponent<UILabel>();
	    if (attName != null && atNum != null)
	    {
		    string sAttrName = string.Empty;
		    // The display name is looked up by the enum name with its EA_ prefix removed, e.g.
		    // EA_Crit becomes the key Crit; a lookup error leaves the name blank.
		    string sNodeName = ((CData_Hero_Element.emAttr) nAttrIndex).ToString().Replace("EA_", string.Empty);
		    CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName(sNodeName);
		    if (!element.GetError())
		    {
			    sAttrName = element.m_Name;
		    }
		    attName.text = sAttrName;
		    // The value is printed as the raw float, unlike the four base stats, which are
		    // truncated to int.
		    atNum.text = fAttr.ToString();
	    }
    }
}
