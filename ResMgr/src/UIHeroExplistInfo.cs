/*
 * Component holding one hero's widgets in an experience list (head, level, experience slider,
 * quality, star, selection and max-level sprites, name) plus its id, order, level and index.
 */
using UnityEngine;

public class UIHeroExplistInfo : MonoBehaviour {
	//--------------------
	//首次是一键继承辅助组件
	//--------------------
	//传入组件
	public UISprite headPic;
	public UILabel heroLv;
	public UISlider ExpSlider;
	public UISprite heroQuality;
	public UISprite Sprite_StarLv;
	
	//id
	public int id = 25;
	public int order;
	public UISprite Sprite_Select;
	
	public UISprite Sprite_maxlv;
	public int HeroLevel;
	public int Heroindex;
	
	public UILabel HeroName;
	
	void Start(){
	}
	void Update(){
	}
	
}
