/*
 * Serializable record of one applied effect or skill state: its table data, level, timing, the
 * heroes involved, positions and the effect objects it spawned. RoleStates keeps these in lists
 * and ends them by zeroing chanTatolTime.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class StateBase 
{
	public CData_effect_Element m_effectInfo;
	public int effectID;
	public int curEffLayer = 1;

	public int effectLevel;
	public float chanTatolTime; // total time or cd time
	public int chanIntTime;

	public CData_Skill_Element m_skillInfo;

	public int CurEffExistTime;
	public float protect;
	public HeroProperty player;
	public HeroProperty enemy;
	public Transform movetarget;
	public float targetForward;
	
	public int hurtValue;

#region 效果表现相关
	/// <summary>
	/// 受击音效表现
	/// </summary>
	public GameObject hitSoundobj = null;
	
	/// <summary>
	/// 受击特效表现
	/// </summary>
	public List<GameObject> hitEffobj = new List<GameObject>();
	
	/// <summary>
	/// 飞行特效
	/// </summary>
	public List<GameObject> keepEffobj = new List<GameObject>();
#endregion

	public bool haveSame = false;
	
	public int beCrit;
	
	public Vector3 origPos = new Vector3();
	public Vector3 targetPos = new Vector3();
	public Vector3 midTargetPos = new Vector3();
	
	public Vector3 timeAdd = Vector3.zero;
	public Vector3 timeAdd2 = Vector3.zero;
	
	public bool firstTarget = true;

	public float[] changeRecord = new float[4];
	
	public StateBase(){}
	
	//MemberwiseClone
	public StateBase Clone()
	{
		// MemberwiseClone copies fields shallowly, so table data, heroes and the changeRecord
		// array stay shared. Only the two effect lists are replaced with empty ones, so the copy
		// never holds the original's objects.
		StateBase newState = (StateBase)MemberwiseClone();
		newState.hitEffobj = new List<GameObject>();
		newState.keepEffobj = new List<GameObject>();
		return newState;
	}	
}
