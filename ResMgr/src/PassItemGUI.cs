/*
 * Component holding the sprites and title label of a pass list item: backgrounds, head, three star
 * slots, lock, map shading and boss logo.
 */
using UnityEngine;

public class PassItemGUI : MonoBehaviour {
	public UISprite BG_Sprite;
    public UISprite Sprite_AchievementDonePicList;
	public UILabel TitleLabel;
	public UISprite Sprite_EctypeBG;
	public UISprite Sprite_EctypeHead;
	public UISprite[] Sprite_starSprite = new UISprite[3];
	public UISprite Sprite_starlost;
	public UISprite Sprite_lock;
	public UISprite Sprite_MapShaderLeft;
	public UISprite Sprite_MapShaderRight;
	
	public UISprite m_Sprite_EctypeBossLogo;
}
