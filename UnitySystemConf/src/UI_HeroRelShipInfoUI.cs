/*
 * Resolves the NGUI labels, sprites and group objects of one relationship entry from fixed child
 * paths under this object's transform and stores them in public fields. The fields are filled only
 * when InitView, the UIScriptInfo override, runs; before that they hold whatever the inspector
 * assigned, or null.
 */
using UnityEngine;
public class UI_HeroRelShipInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_RelShipTitle;
    public UILabel m_Label_RelShipLvl;
    public UISprite m_Sprite_RelShipNotAct;
    /// <summary>
    /// m_RelShipLocked and m_RelShipUnlocked are sibling groups under m_uipos; each field after
    /// them is resolved inside the group its path names.
    /// </summary>
    public GameObject m_RelShipLocked;
    public UILabel m_Label_Describe;
    public UILabel m_Label_ProUpValue;
    public GameObject m_RelShipUnlocked;
    public UILabel m_Label_RelShipLvlUpTip;
    public UILabel m_Label_RelShipCurPro;
    public UILabel m_Label_RelShipNextPro;
    public UISprite m_Sprite_RelShipArraw;
    public UILabel m_Label_RelShipMaxPro;
    public UISprite m_Sprite_Bgm;

    public override void InitView()
    {
        // Without an attached GameObject the method returns before any lookup, and every field
        // keeps its prior value.
        if (gameObject == null) return;
        // Paths are relative to this transform and must match the object hierarchy exactly. If a
        // node is renamed or moved, FindChild returns null and the chained .gameObject or
        // GetComponent call throws, leaving the later fields unassigned.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject ;
        m_Label_RelShipTitle = gameObject .transform.FindChild ("m_uipos/RelShipName/m_Label_RelShipTitle").GetComponent<UILabel> ();
        m_Label_RelShipLvl = gameObject .transform.FindChild ("m_uipos/RelShipName/m_Label_RelShipLvl").GetComponent<UILabel> ();
        m_Sprite_RelShipNotAct = gameObject .transform.FindChild ("m_uipos/m_Sprite_RelShipNotAct").GetComponent<UISprite> ();
        m_RelShipLocked = gameObject.transform.FindChild("m_uipos/m_RelShipLocked").gameObject ;
        m_Label_Describe = gameObject .transform.FindChild ("m_uipos/m_RelShipLocked/m_Label_Describe").GetComponent<UILabel> ();
        m_Label_ProUpValue = gameObject .transform.FindChild ("m_uipos/m_RelShipLocked/m_Label_ProUpValue").GetComponent<UILabel> ();
        m_RelShipUnlocked = gameObject.transform.FindChild("m_uipos/m_RelShipUnlocked").gameObject ;
        m_Label_RelShipLvlUpTip = gameObject .transform.FindChild ("m_uipos/m_RelShipUnlocked/m_Label_RelShipLvlUpTip").GetComponent<UILabel> ();
        m_Label_RelShipCurPro = gameObject .transform.FindChild ("m_uipos/m_RelShipUnlocked/m_Label_RelShipCurPro").GetComponent<UILabel> ();
        m_Label_RelShipNextPro = gameObject .transform.FindChild ("m_uipos/m_RelShipUnlocked/m_Label_RelShipNextPro").GetComponent<UILabel> ();
        m_Sprite_RelShipArraw = gameObject .transform.FindChild ("m_uipos/m_RelShipUnlocked/m_Sprite_RelShipArraw").GetComponent<UISprite> ();
        m_Label_RelShipMaxPro = gameObject .transform.FindChild ("m_uipos/m_RelShipUnlocked/m_Label_RelShipMaxPro").GetComponent<UILabel> ();
        m_Sprite_Bgm = gameObject .transform.FindChild ("m_uipos/GameObject_RelShipBG/m_Sprite_Bgm").GetComponent<UISprite> ();
        
        
    }
}
