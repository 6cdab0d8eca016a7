/*
 * Binds an item icon widget whose root object carries the icon sprite itself. It also binds child
 * labels and sprites for name, count, quality and corner, a group with two number labels, and one
 * more sprite. InitView looks each up by path from the root.
 */
using UnityEngine;

public class UI_ItemIconUI : UIScriptInfo
{
    public UISprite m_UI_ItemIcon;
    public UILabel m_name;
    public UILabel m_num;
    public UISprite m_quality;
    public UISprite m_corner;
    public GameObject m_GameObject_InterZoneNum;
    public UILabel m_num1;
    public UILabel m_num2;
    public UISprite m_Sprite_WipePoint;
    public override void InitView()
    {
        if(this.gameObject == null)
        {
            return;
        }
        // The icon sprite is read from the root object, not from a child, so the prefab's root
        // must carry a UISprite or this field ends up null.
        m_UI_ItemIcon = this.gameObject.GetComponent<UISprite>();
                m_name = this.gameObject.transform.FindChild("m_name").GetComponent<UILabel>();
        m_num = this.gameObject.transform.FindChild("m_num").GetComponent<UILabel>();
        m_quality = this.gameObject.transform.FindChild("m_quality").GetComponent<UISprite>();
        m_corner = this.gameObject.transform.FindChild("m_corner").GetComponent<UISprite>();
        m_GameObject_InterZoneNum = this.gameObject.transform.FindChild("m_GameObject_InterZoneNum").gameObject;
        // Both number labels sit inside m_GameObject_InterZoneNum, so deactivating that group
        // hides the pair together.
        m_num1 = this.gameObject.transform.FindChild("m_GameObject_InterZoneNum/m_num1").GetComponent<UILabel>();
        m_num2 = this.gameObject.transform.FindChild("m_GameObject_InterZoneNum/m_num2").GetComponent<UILabel>();
        m_Sprite_WipePoint = this.gameObject.transform.FindChild("m_Sprite_WipePoint").GetComponent<UISprite>();
    }
}
