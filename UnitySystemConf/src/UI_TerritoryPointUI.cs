/*
 * Resolves the widgets of one prefab into public fields when InitView runs. After a null check on
 * base.gameObject, every lookup goes through the m_uipos child using full paths from the root. It
 * stores either the GameObject or its UILabel or UISprite component. A missing path throws at the
 * .gameObject or GetComponent call that follows it, which stops the method and leaves the
 * remaining fields unset.
 */
using UnityEngine;

	public class UI_TerritoryPointUI : UIScriptInfo
	{
		public GameObject m_uipos;
		public GameObject m_Button_OpenExplore;
		public UILabel m_Label_PointDec;
		public UILabel m_Label_PointDecNum;
		public UISprite m_Sprite_RewardTip;
		public UILabel m_Label_TimeLast;
		public UISprite m_Sprite_TimeLast;
		public GameObject m_GameObject_CanExplore;
		public GameObject m_GameObject_ExploreDone;
		public GameObject m_GameObject_CommonPoint;
		public UILabel m_Label_PointName;
		public GameObject m_GameObject_UnionPoint;
		public UISprite m_Sprite_UnionPoint;
		public UILabel m_Label_UnionPointName;


		public override void InitView(){
            var gameObject = base.gameObject;
            if (null == gameObject)
            {
                return;
            }
            // m_uipos is kept both as a field and as the first segment of every later path. Moving
            // that node would therefore break all of the lookups.
            m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
            m_Button_OpenExplore = gameObject.transform.FindChild("m_uipos/m_Button_OpenExplore").gameObject;
            m_Label_PointDec = gameObject.transform.FindChild("m_uipos/m_Label_PointDec").GetComponent<UILabel>();
            m_Label_PointDecNum = gameObject.transform.FindChild("m_uipos/m_Label_PointDecNum").GetComponent<UILabel>();
            m_Sprite_RewardTip = gameObject.transform.FindChild("m_uipos/m_Sprite_RewardTip").GetComponent<UISprite>();
            m_Label_TimeLast = gameObject.transform.FindChild("m_uipos/m_Label_TimeLast").GetComponent<UILabel>();
            // m_Sprite_TimeLast is a child of the m_Label_TimeLast node, not a sibling of it, so
            // its path passes through the label.
            m_Sprite_TimeLast = gameObject.transform.FindChild("m_uipos/m_Label_TimeLast/m_Sprite_TimeLast").GetComponent<UISprite>();
            m_GameObject_CanExplore = gameObject.transform.FindChild("m_uipos/m_GameObject_CanExplore").gameObject;
            m_GameObject_ExploreDone = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreDone").gameObject;
            // m_GameObject_CommonPoint and m_GameObject_UnionPoint form two parallel groups. Each
            // has its own name label, and the union group also has a sprite, so the point name is
            // held in two separate UILabel fields.
            m_GameObject_CommonPoint = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonPoint").gameObject;
            m_Label_PointName = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonPoint/m_Label_PointName").GetComponent<UILabel>();
            m_GameObject_UnionPoint = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPoint").gameObject;
            m_Sprite_UnionPoint = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPoint/m_Sprite_UnionPoint").GetComponent<UISprite>();
            m_Label_UnionPointName = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPoint/m_Label_UnionPointName").GetComponent<UILabel>();
  		}
	}
