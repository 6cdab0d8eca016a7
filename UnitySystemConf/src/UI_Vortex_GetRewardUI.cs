/*
 * Looks up fixed paths under m_GameObject_GetReward and stores the nodes, or their UISprite and
 * UILabel components, in public fields for other code to read after InitView runs.
 */
using UnityEngine;
using LitJson;

public class UI_Vortex_GetRewardUI : UIScriptInfo
{
	public GameObject m_GameObject_GetReward;
	public GameObject m_Button_Confirm;
	public GameObject m_HaveGet;
	public GameObject m_NoGet;
	public UISprite m_Background_BuyConfirm2;
	public UISprite m_RewardPos;
	public UILabel m_Label_WinNumTitle;
	public UISprite m_Sprite_BackGround;
	public GameObject m_TuchOpen;
	public UISprite m_TuchOpen_BackGround;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_GameObject_GetReward = gameObject.transform.FindChild("m_GameObject_GetReward").gameObject;
		m_Button_Confirm = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm").gameObject;
		// m_HaveGet and m_NoGet are siblings under the confirm button, and
		// m_Background_BuyConfirm2 is found inside m_NoGet, so moving m_NoGet changes that path
		// too.
		m_HaveGet = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_HaveGet").gameObject;
		m_NoGet = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_NoGet").gameObject;
		m_Background_BuyConfirm2 = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_NoGet/m_Background_BuyConfirm2").gameObject.GetComponent<UISprite>();
		// m_RewardPos is read as a UISprite, so the node at that path must carry a UISprite
		// component or the field ends up null.
		m_RewardPos = gameObject.transform.FindChild("m_GameObject_GetReward/m_RewardPos").gameObject.GetComponent<UISprite>();
		// The title label is reached through GameObject_titletext, which has no field of its own.
		m_Label_WinNumTitle = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Label_WinNumTitle").gameObject.GetComponent<UILabel>();
		m_Sprite_BackGround = gameObject.transform.FindChild("m_GameObject_GetReward/m_Sprite_BackGround").gameObject.GetComponent<UISprite>();
		m_TuchOpen = gameObject.transform.FindChild("m_GameObject_GetReward/m_TuchOpen").gameObject;
		m_TuchOpen_BackGround = gameObject.transform.FindChild("m_GameObject_GetReward/m_TuchOpen/m_TuchOpen_BackGround").gameObject.GetComponent<UISprite>();
	}
}
