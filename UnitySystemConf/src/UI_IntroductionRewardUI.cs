/*
 * Binds an introduction reward panel. InitView finds a background sprite, six reward sprites
 * numbered 1 to 6 and a rank label, all directly under m_uipos, plus one label nested inside each
 * reward sprite. It keeps the components in public fields.
 */
using UnityEngine;

public class UI_IntroductionRewardUI:UIScriptInfo{

	public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_Reward1;
	public UILabel m_Label_Reward1;
	public UISprite m_Sprite_Reward2;
	public UILabel m_Label_Reward2;
	public UISprite m_Sprite_Reward3;
	public UILabel m_Label_Reward3;
	public UISprite m_Sprite_Reward4;
	public UILabel m_Label_Reward4;
	public UISprite m_Sprite_Reward5;
	public UILabel m_Label_Reward5;
	public UISprite m_Sprite_Reward6;
	public UILabel m_Label_Reward6;
	public UILabel m_Label_RankNum;

	/// <summary>
	/// If gameObject is null or destroyed, the method returns early. Otherwise a missing node makes
	/// FindChild return null and the next call throw, which leaves the later fields unset.
	/// </summary>
	public override void InitView(){
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject .transform .FindChild ("m_uipos").gameObject;
		m_Sprite_bg = gameObject .transform .FindChild ("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_Reward1 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward1").GetComponent<UISprite>();
		// Each reward label is looked up beneath its own sprite, so a label moved beside its
		// sprite instead of under it would no longer be found.
		m_Label_Reward1 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward1/m_Label_Reward1").GetComponent<UILabel>();
		m_Sprite_Reward2 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward2").GetComponent<UISprite>();
		m_Label_Reward2 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward2/m_Label_Reward2").GetComponent<UILabel>();
		m_Sprite_Reward3 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward3").GetComponent<UISprite>();
		m_Label_Reward3 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward3/m_Label_Reward3").GetComponent<UILabel>();
		m_Sprite_Reward4 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward4").GetComponent<UISprite>();
		m_Label_Reward4 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward4/m_Label_Reward4").GetComponent<UILabel>();
		m_Sprite_Reward5 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward5").GetComponent<UISprite>();
		m_Label_Reward5 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward5/m_Label_Reward5").GetComponent<UILabel>();
		m_Sprite_Reward6 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward6").GetComponent<UISprite>();
		m_Label_Reward6 = gameObject .transform .FindChild ("m_uipos/m_Sprite_Reward6/m_Label_Reward6").GetComponent<UILabel>();
		// m_Label_RankNum is a direct child of m_uipos, like m_Sprite_bg, rather than of any
		// reward sprite.
		m_Label_RankNum = gameObject .transform .FindChild ("m_uipos/m_Label_RankNum").GetComponent<UILabel>();
	}
}
