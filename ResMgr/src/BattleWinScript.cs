/*
 * Component that holds the inspector-assigned widgets of a battle-win panel: account experience
 * slider and labels, reward labels and backgrounds, condition labels, lock and star sprites; Start
 * does nothing.
 */
using UnityEngine;

public class BattleWinScript : MonoBehaviour {
	public UISlider AccountExp;
    
    public UILabel Label_AccountExp;
    public UILabel Label_AccountLv;
    public GameObject RewardObj;
    public UILabel[] Label_Reward;
    public UISprite[] Sprite_Rewardbg;
    public UILabel[] Condition;
    public UISprite[] Sprite_Lock;
    public UISprite[] Sprite_Star;
    public UILabel Label_EXPPercent;
	// Use this for initialization
	void Start () {
	}
}
