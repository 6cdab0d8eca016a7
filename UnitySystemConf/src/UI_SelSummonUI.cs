/*
 * Caches the widgets of a summon panel. InitView looks up fixed paths under m_uipos and stores the
 * name and level labels, the icon, three attribute label pairs, the buff labels, and the lock and
 * description groups in public fields. There is no other logic; the fields stay null until
 * InitView has run on a non-null gameObject.
 */
using UnityEngine;
public class UI_SelSummonUI : UIScriptInfo
{
    
    public GameObject m_uipos;
	
	
    /// <summary>
    /// The background, three line sprites and two title sprites all live under GameObject_SummonBg,
    /// which has no field, so they share that node's active state.
    /// </summary>
    public UISprite m_Sprite_SummonBg;
	
	
    public UISprite m_Sprite_Line1;
	
	
    public UISprite m_Sprite_Line2;
	
	
    public UISprite m_Sprite_Line3;
	
	
    public UISprite m_Sprite_Title1;
	
	
    public UISprite m_Sprite_Title2;
	
	
    public UILabel m_Label_SummonName;
	
	
    public GameObject m_GameObject_SummonAtt;
	
	
    /// <summary>
    /// Att1 to Att3 and AttNUm1 to AttNUm3 are six sibling labels directly under
    /// m_GameObject_SummonAtt. The hierarchy does not group them by number; only the names pair
    /// them.
    /// </summary>
    public UILabel m_Label_Att1;
	
	
    public UILabel m_Label_Att2;
	
	
    public UILabel m_Label_Att3;

	/*UILabel*/
	public UILabel m_Label_AttNUm1;
	
	
    public UILabel m_Label_AttNUm2;
	
	
    public UILabel m_Label_AttNUm3;
	
	
    /// <summary>
    /// Parent of m_Label_BuffName and m_Label_BuffLv, so hiding this group hides both labels.
    /// </summary>
    public GameObject m_GameObject_SummonBuff;
	
	/*UILabel*/
	public UILabel m_Label_BuffName;
	
	
    public UILabel m_Label_BuffLv;
	
	
    /// <summary>
    /// Holds m_Label_SummonNoPet; the label is visible only while this group is active.
    /// </summary>
    public GameObject m_GameObject_LockSummon;
	
	
    public UILabel m_Label_SummonNoPet;

	/*UISprite*/
	public UISprite m_Sprite_SummonIcon;
	
	
    public GameObject m_GameObject_SummonDec;
	
	
    public UILabel m_Label_SummonDec;
	
	/*UILabel*/
	public UILabel m_Label_SummonLv;

    /// <summary>
    /// Uses the same pattern as the other UIScriptInfo subclasses: a missing node throws at the
    /// chained member access, and the fields after it stay unset.
    /// </summary>
    public override void  InitView()
    {
        // A null gameObject leaves every field at its previous value.
        if (gameObject == null) return;
        
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_SummonBg = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_SummonBg").GetComponent<UISprite>();
        m_Sprite_Line1 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line1").GetComponent<UISprite>();
        m_Sprite_Line2 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line2").GetComponent<UISprite>();
        m_Sprite_Line3 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line3").GetComponent<UISprite>();
        m_Sprite_Title1 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Title1").GetComponent<UISprite>();
        m_Sprite_Title2 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Title2").GetComponent<UISprite>();
        m_Label_SummonName = gameObject.transform.FindChild("m_uipos/m_Label_SummonName").GetComponent<UILabel>();
        m_GameObject_SummonAtt = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt").gameObject;
        m_Label_Att1 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_Att1").GetComponent<UILabel>();
        m_Label_Att2 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_Att2").GetComponent<UILabel>();
        m_Label_Att3 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_Att3").GetComponent<UILabel>();
        m_Label_AttNUm1 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm1").GetComponent<UILabel>();
        m_Label_AttNUm2 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm2").GetComponent<UILabel>();
        m_Label_AttNUm3 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm3").GetComponent<UILabel>();
        m_GameObject_SummonBuff = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonBuff").gameObject;
        m_Label_BuffName = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonBuff/m_Label_BuffName").GetComponent<UILabel>();
        m_Label_BuffLv = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonBuff/m_Label_BuffLv").GetComponent<UILabel>();
        m_GameObject_LockSummon = gameObject.transform.FindChild("m_uipos/m_GameObject_LockSummon").gameObject;
        m_Label_SummonNoPet = gameObject.transform.FindChild("m_uipos/m_GameObject_LockSummon/m_Label_SummonNoPet").GetComponent<UILabel>();
        m_Sprite_SummonIcon = gameObject.transform.FindChild("m_uipos/GameObject_SummonHead/m_Sprite_SummonIcon").GetComponent<UISprite>();
        m_GameObject_SummonDec = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonDec").gameObject;
        m_Label_SummonDec = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonDec/m_Label_SummonDec").GetComponent<UILabel>();
        // This label is looked up last, so it is the first field left unset if any earlier path
        // fails.
        m_Label_SummonLv = gameObject.transform.FindChild("m_uipos/m_Label_SummonLv").GetComponent<UILabel>();
    }
}
