/*
 * Binds the scene-loading screen's prefab children to public fields when InitView runs: a group of
 * five star sprites, a progress slider with its info label and a light node, two sprites, an
 * effect object and a background texture. Each lookup is a path relative to this object's
 * transform, storing the GameObject or the named component.
 */
using UnityEngine;

public class UI_ScenesLoadingUI : UIScriptInfo
{
    public GameObject m_GameObject_StarStar;
    public UISprite m_Sprite_Star1;
    public UISprite m_Sprite_Star2;
    public UISprite m_Sprite_Star3;
    public UISprite m_Sprite_Star4;
    public UISprite m_Sprite_Star5;
    public GameObject m_LoadingBarPos;
    public UISlider m_ProgressBar_loading;
    public GameObject m_common_ui_xingdian;
    public UILabel m_Label_LoadingInfo;
    public UISprite m_Sprite_bgblack;
    public UISprite m_Sprite_ShotChange;
    public GameObject m_effectUI;
    public UITexture m_texBkgnd;
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        // Star1 to Star5 are siblings under this group, each fetched as its own UISprite.
        m_GameObject_StarStar = gameObject.transform.FindChild("m_GameObject_StarStar").gameObject;
        m_Sprite_Star1 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star1").GetComponent<UISprite>();
        m_Sprite_Star2 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star2").GetComponent<UISprite>();
        m_Sprite_Star3 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star3").GetComponent<UISprite>();
        m_Sprite_Star4 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star4").GetComponent<UISprite>();
        m_Sprite_Star5 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star5").GetComponent<UISprite>();
        m_LoadingBarPos = gameObject.transform.FindChild("m_LoadingBarPos").gameObject;
        m_ProgressBar_loading = gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading").GetComponent<UISlider>();
        // Reached through GameObject_light/GameObject_lightpos1, which have no fields; moving the
        // light node in the prefab breaks this path.
        m_common_ui_xingdian = gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading/GameObject_light/GameObject_lightpos1/m_common_ui_xingdian").gameObject;
        m_Label_LoadingInfo = gameObject.transform.FindChild("m_LoadingBarPos/m_Label_LoadingInfo").GetComponent<UILabel>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
        m_Sprite_ShotChange = gameObject.transform.FindChild("m_Sprite_ShotChange").GetComponent<UISprite>();
        // The field carries an m_ prefix but the child is looked up as plain effectUI, so renaming
        // one does not rename the other.
        m_effectUI = gameObject.transform.FindChild("effectUI").gameObject;
        // Fetched as a UITexture rather than a UISprite, so the node must carry that component or
        // the field is null.
        m_texBkgnd = gameObject.transform.FindChild("m_texBkgnd").GetComponent<UITexture>();
    }
}
