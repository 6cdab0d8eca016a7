/*
 * Binds the controls of the hero list screen to children of this object's GameObject: a top title
 * bar with its close button, several background sprites, the hero list with its scroll bar, and
 * five tabs under View/Stance. InitView resolves every field once by a path relative to the root,
 * so each path string must match the prefab hierarchy exactly. Each tab is made of a button
 * object, a label nested two levels deeper, and a pair of background objects for its selected and
 * not-selected looks.
 */
using UnityEngine;
public class UI_herolistUI : UIScriptInfo
{
    public GameObject m_TopTitle;

    public UISprite m_Sprite_TopBG;

    public GameObject m_CloseButton;

    public UISprite m_Sprite_bgblack;

    public UISprite m_Sprite_bg;

    public UISprite m_Sprite_bg1;

    public UISprite m_Sprite_bgc1;

    public UISprite m_Sprite_bgc2;

    public GameObject m_heroList;

    public GameObject m_Scroll_Bar_hero;

    public GameObject m_AllButton;

    public UILabel m_Label_All;

    public GameObject m_AllButtonSelBG;

    public GameObject m_AllButtonNotSelBG;

    public GameObject m_ForButton;

    public UILabel m_Label_For;

    public GameObject m_ForButtonSelBG;

    public GameObject m_ForButtonNotSelBG;

    public GameObject m_MidButton;

    public UILabel m_Label_Mid;

    public GameObject m_MidButtonSelBG;

    public GameObject m_MidButtonNotSelBG;

    public GameObject m_BackButton;

    public UILabel m_Label_Back;

    public GameObject m_BackButtonSelBG;

    public GameObject m_BackButtonNotSelBG;

    public GameObject m_BackRecommend;

    public UILabel m_Label_Recommend;

    public GameObject m_BackRecommendSelBG;

    public GameObject m_RecommendNotSelBG;

    public override void InitView()
    {
        // Without a GameObject there is no transform to search, so all fields keep their prior
        // values.
        if(null == this.gameObject)
        {
            return;
        }
        // Every lookup starts at the root and goes through View. A node missing from the path
        // makes FindChild return null, the following .gameObject or GetComponent call then throws,
        // and the method stops before the later fields are set.
        m_TopTitle = this.gameObject.transform.FindChild("View/m_TopTitle").gameObject;
        m_Sprite_TopBG = this.gameObject.transform.FindChild("View/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_CloseButton = this.gameObject.transform.FindChild("View/m_TopTitle/m_CloseButton").gameObject;
        // The four background sprites sit directly under View, as siblings of the title bar.
        m_Sprite_bgblack = this.gameObject.transform.FindChild("View/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Sprite_bg = this.gameObject.transform.FindChild("View/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_bg1 = this.gameObject.transform.FindChild("View/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bgc1 = this.gameObject.transform.FindChild("View/m_Sprite_bgc1").GetComponent<UISprite>();
        m_Sprite_bgc2 = this.gameObject.transform.FindChild("View/m_Sprite_bgc2").GetComponent<UISprite>();
        // These two are stored as plain GameObjects, with no component looked up on them here.
        m_heroList = this.gameObject.transform.FindChild("View/m_heroList").gameObject;
        m_Scroll_Bar_hero = this.gameObject.transform.FindChild("View/m_Scroll_Bar_hero").gameObject;
        // The tabs repeat one layout: the button node, its label under <Name>Move/<Name>LabelPos,
        // and the SelBG and NotSelBG children directly under the button.
        m_AllButton = this.gameObject.transform.FindChild("View/Stance/m_AllButton").gameObject;
        m_Label_All = this.gameObject.transform.FindChild("View/Stance/m_AllButton/AllButtonMove/AllButtonLabelPos/m_Label_All").GetComponent<UILabel>();
        m_AllButtonSelBG = this.gameObject.transform.FindChild("View/Stance/m_AllButton/m_AllButtonSelBG").gameObject;
        m_AllButtonNotSelBG = this.gameObject.transform.FindChild("View/Stance/m_AllButton/m_AllButtonNotSelBG").gameObject;
        m_ForButton = this.gameObject.transform.FindChild("View/Stance/m_ForButton").gameObject;
        m_Label_For = this.gameObject.transform.FindChild("View/Stance/m_ForButton/ForButtonMove/ForButtonLabelPos/m_Label_For").GetComponent<UILabel>();
        m_ForButtonSelBG = this.gameObject.transform.FindChild("View/Stance/m_ForButton/m_ForButtonSelBG").gameObject;
        m_ForButtonNotSelBG = this.gameObject.transform.FindChild("View/Stance/m_ForButton/m_ForButtonNotSelBG").gameObject;
        m_MidButton = this.gameObject.transform.FindChild("View/Stance/m_MidButton").gameObject;
        m_Label_Mid = this.gameObject.transform.FindChild("View/Stance/m_MidButton/MidButtonMove/MidButtonLabelPos/m_Label_Mid").GetComponent<UILabel>();
        m_MidButtonSelBG = this.gameObject.transform.FindChild("View/Stance/m_MidButton/m_MidButtonSelBG").gameObject;
        m_MidButtonNotSelBG = this.gameObject.transform.FindChild("View/Stance/m_MidButton/m_MidButtonNotSelBG").gameObject;
        m_BackButton = this.gameObject.transform.FindChild("View/Stance/m_BackButton").gameObject;
        m_Label_Back = this.gameObject.transform.FindChild("View/Stance/m_BackButton/BackButtonMove/BackButtonLabelPos/m_Label_Back").GetComponent<UILabel>();
        m_BackButtonSelBG = this.gameObject.transform.FindChild("View/Stance/m_BackButton/m_BackButtonSelBG").gameObject;
        m_BackButtonNotSelBG = this.gameObject.transform.FindChild("View/Stance/m_BackButton/m_BackButtonNotSelBG").gameObject;
        // The fifth tab breaks the naming pattern: its node is m_BackRecommend, its label sits
        // under RecommendMove/RecommendLabelPos, and its not-selected background is
        // m_RecommendNotSelBG. These paths must be kept as written rather than built from the
        // other tabs' pattern.
        m_BackRecommend = this.gameObject.transform.FindChild("View/Stance/m_BackRecommend").gameObject;
        m_Label_Recommend = this.gameObject.transform.FindChild("View/Stance/m_BackRecommend/RecommendMove/RecommendLabelPos/m_Label_Recommend").GetComponent<UILabel>();
        m_BackRecommendSelBG = this.gameObject.transform.FindChild("View/Stance/m_BackRecommend/m_BackRecommendSelBG").gameObject;
        m_RecommendNotSelBG = this.gameObject.transform.FindChild("View/Stance/m_BackRecommend/m_RecommendNotSelBG").gameObject;
    }
}
