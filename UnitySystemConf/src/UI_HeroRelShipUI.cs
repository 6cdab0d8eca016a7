/*
 * Caches the root position node, the list anchor inside it, and a title label that sits directly
 * under the root rather than inside m_UI_pos.
 */
using UnityEngine;
public class UI_HeroRelShipUI : UIScriptInfo
{
    public GameObject m_UI_pos;
    public GameObject m_GameObject_ListPos;
    public UILabel m_Label_Title;
    public override void InitView()
    {
        if (gameObject == null) return;
        m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject ;
        m_GameObject_ListPos = gameObject .transform.FindChild ("m_UI_pos/m_GameObject_ListPos").gameObject ;
        m_Label_Title = gameObject.transform.FindChild("m_Label_Title").GetComponent<UILabel>();


    }
}
