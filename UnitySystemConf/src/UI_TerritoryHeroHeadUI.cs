/*
 * Caches three widgets that sit directly under the prefab root, two UISprite components and one
 * UILabel, looking each up by its bare name once InitView has found base.gameObject to be
 * non-null.
 */
using UnityEngine;

	public class UI_TerritoryHeroHeadUI : UIScriptInfo
	{
		public UISprite m_Sprite_bg;
		public UISprite m_Hero_HeadIcon;
		public UILabel m_Label_MapTitle;


		public override void InitView(){
            var gameObject = base.gameObject;
            if (null == gameObject)
            {
                return;
            }
            m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
            m_Hero_HeadIcon = gameObject.transform.FindChild("m_Hero_HeadIcon").GetComponent<UISprite>();
            m_Label_MapTitle = gameObject.transform.FindChild("m_Label_MapTitle").GetComponent<UILabel>();
  		}
	}
