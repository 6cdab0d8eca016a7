/*
 * Binds the controls of a hero recommendation panel, a title, a tip label and four hero slots, to
 * children of this object's GameObject. InitView looks each one up once by a path relative to the
 * root, so every path string must match the prefab hierarchy exactly, and all of them sit under
 * m_uipos. The third slot has a position object and a name label but no background sprite field.
 */
using UnityEngine;
public class UI_herolistRecommendUI : UIScriptInfo
{
    public GameObject m_uipos;

    public UILabel m_Label_hrlTitle;

    public UILabel m_Label_hlrDecTip;

    public GameObject m_GameObject_heropos1;

    public UISprite m_Sprite_bg1;

    public UILabel m_Label_HeroName1;

    public GameObject m_GameObject_heropos2;

    public UISprite m_Sprite_bg2;

    public UILabel m_Label_HeroName2;

    public GameObject m_GameObject_heropos3;

    public UILabel m_Label_HeroName3;

    public GameObject m_GameObject_heropos4;

    public UISprite m_Sprite_bg4;

    public UILabel m_Label_HeroName4;

    public override void InitView()
    {
        // With no GameObject there is nothing to search, so every field stays as it was.
        if(null == this.gameObject)
        {
            return;
        }
        // FindChild gives null for a missing path, and reading .gameObject from that throws, so
        // one renamed node halts InitView at that lookup and leaves the later fields unset.
        // GetComponent on a found node that lacks the component returns null instead.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_hrlTitle = this.gameObject.transform.FindChild("m_uipos/m_Label_hrlTitle").GetComponent<UILabel>();
        m_Label_hlrDecTip = this.gameObject.transform.FindChild("m_uipos/m_Label_hlrDecTip").GetComponent<UILabel>();
        m_GameObject_heropos1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos1").gameObject;
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos1/m_Sprite_bg1").GetComponent<UISprite>();
        m_Label_HeroName1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos1/m_Label_HeroName1").GetComponent<UILabel>();
        m_GameObject_heropos2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos2").gameObject;
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos2/m_Sprite_bg2").GetComponent<UISprite>();
        m_Label_HeroName2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos2/m_Label_HeroName2").GetComponent<UILabel>();
        m_GameObject_heropos3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos3").gameObject;
        m_Label_HeroName3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos3/m_Label_HeroName3").GetComponent<UILabel>();
        m_GameObject_heropos4 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos4").gameObject;
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos4/m_Sprite_bg4").GetComponent<UISprite>();
        m_Label_HeroName4 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos4/m_Label_HeroName4").GetComponent<UILabel>();
    }
}
