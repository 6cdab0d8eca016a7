/*
 * Caches the parts of one shop entry. InitView finds a button with its icon background and name
 * label, plus a red-point sprite and a lock description label beside the button, all under
 * m_uipos.
 */
using UnityEngine;
public class UI_ShopAllListInfoUI : UIScriptInfo
{
    
    public GameObject m_uipos;
	
	
    /// <summary>
    /// m_Background_ShopIcon and m_Label_ShopName are children of this button; the red-point sprite
    /// and lock label are not.
    /// </summary>
    public GameObject m_Button_Shop;
	
	
    public UISprite m_Background_ShopIcon;
	
	
    public UILabel m_Label_ShopName;
	
	/*UISprite*/
	public UISprite m_Sprite_RedPoint;
	
	
    public UILabel m_Label_LockDec;

    public override void  InitView()
    {
        // A null gameObject leaves all six fields untouched.
        if (gameObject == null) return;
        
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_Shop = gameObject.transform.FindChild("m_uipos/m_Button_Shop").gameObject;
        m_Background_ShopIcon = gameObject.transform.FindChild("m_uipos/m_Button_Shop/m_Background_ShopIcon").GetComponent<UISprite>();
        m_Label_ShopName = gameObject.transform.FindChild("m_uipos/m_Button_Shop/m_Label_ShopName").GetComponent<UILabel>();
        m_Sprite_RedPoint = gameObject.transform.FindChild("m_uipos/m_Sprite_RedPoint").GetComponent<UISprite>();
        m_Label_LockDec = gameObject.transform.FindChild("m_uipos/m_Label_LockDec").GetComponent<UILabel>();
    }
}
