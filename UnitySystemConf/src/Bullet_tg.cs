/*
 * Bullet data on top of HeroProperty: attack values, grid position, body anchor transforms and an
 * effect list; reset empties the list and DeadMe destroys the game object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bullet_tg : HeroProperty {
	protected const float gameGrid = 0.3f;

	public List<string[]> bot_eff;

	public string bot_eff_pos;


	public int attTag = 2;
	//用于判定攻击目标
	public int attack;
	//攻击力
	public int currentGrid;
	//当前所在格子X
	public int off_x = 1;
	public int off_y = 1;

	public Transform pos_Head;
	public Transform pos_Body;
	public Transform pos_LeftHand;
	public Transform pos_RightHand;
	public Transform pos_Foot;

	public string bindTargetSE;

	public Bullet_tg() {
	}

	public void reset() {
		// Guarded because bot_eff starts null and is not created here.
		if (bot_eff != null)
			bot_eff.Clear();
	}

	public void DeadMe(float hit) {
		Object.Destroy(gameObject);
	}
}
