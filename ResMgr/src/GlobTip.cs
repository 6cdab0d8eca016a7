/*
 * Component that holds the widgets of a shared tip panel: one group for items (icon, quality,
 * description, level, sell price, name, count) and one for monsters (head, quality, level, name,
 * type, nation). TipType names those two kinds; Start and Update do nothing.
 */
using UnityEngine;

public class GlobTip : MonoBehaviour {

	#region public info
	public enum TipType
	{
		ItemTip = 0,
		MonsterTip = 1,
	};
	#endregion
	
	#region public info
	public UISprite Spr_TipBG;
	public UISprite Spr_BGline;
	//道具类
	public UISprite Spr_ItemIcon;
	public UISprite Spr_ItemQuality;
	public UISprite Spr_Corner;
	public UILabel Lab_ItemDes;
	public UILabel Lab_ItemPro;
	public UILabel Lab_Level;
	public UISprite Spr_Sell;
	public UILabel Lab_Sell;
	public UILabel Lab_ItemName;
	public UILabel Lab_ItemNum;
	//怪物类
	public UILabel Lab_MonsterDes;
	public UISprite Spr_MonsterHead;
	public UISprite Spr_MonsterQuality;
	public UILabel Lab_MonsterLevel;
	public UILabel Lab_MonsterName;
	public UILabel Lab_MonsterType;
	public UILabel m_monster_Nation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    #endregion

}
