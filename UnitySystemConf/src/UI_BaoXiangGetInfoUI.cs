/*
 * Binds a UIScriptInfo view to its prefab: InitView caches fifteen nodes found from the root
 * transform, most of them sprites under m_BoxIcon. A missing path makes its lookup throw, so the
 * fields after it stay unset.
 */
using UnityEngine;
public class UI_BaoXiangGetInfoUI : UIScriptInfo {
	public GameObject m_Button_Close;
	public UILabel m_Label;
	public GameObject m_BoxIcon;
	public UISprite m_Sprite_Light;
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public UISprite m_Sprite_Star6;
	public UISprite m_Sprite_Star7;
	public UISprite m_Sprite_Star8;
	public GameObject m_BoxPos;
	public GameObject m_ItemGroup;
	public UISprite m_Sprite_BlackBG;
	public override void InitView(){
		if(null == gameObject)
			return;
		m_Button_Close = gameObject.transform.FindChild("m_Button_Close").gameObject;
		// Found under m_Button_Close, so this label is the close button's child.
		m_Label = gameObject.transform.FindChild("m_Button_Close/m_Label").GetComponent<UILabel>();
		m_BoxIcon = gameObject.transform.FindChild("m_BoxIcon").gameObject;
		m_Sprite_Light = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Light").GetComponent<UISprite>();
		// The eight star sprites are separate fields, not an array; adding another star needs a
		// new field and a new lookup line.
		m_Sprite_Star1 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star1").GetComponent<UISprite>();
		m_Sprite_Star2 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star5").GetComponent<UISprite>();
		m_Sprite_Star6 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star6").GetComponent<UISprite>();
		m_Sprite_Star7 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star7").GetComponent<UISprite>();
		m_Sprite_Star8 = gameObject.transform.FindChild("m_BoxIcon/m_Sprite_Star8").GetComponent<UISprite>();
		m_BoxPos = gameObject.transform.FindChild("m_BoxPos").gameObject;
		m_ItemGroup = gameObject.transform.FindChild("m_ItemGroup").gameObject;
		m_Sprite_BlackBG = gameObject.transform.FindChild("m_Sprite_BlackBG").GetComponent<UISprite>();
	}
}
