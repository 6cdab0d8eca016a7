/*
 * Animates one floating combat number on a UI label. The pool writes its text and screen position,
 * then ReStart restores the widget depths cached in Awake and runs StartPlay. StartPlay raises the
 * number by upOff, then shrinks and fades it or simply waits, depending on the performance level.
 * GotoDepot then moves its transform from the pool's shown list back to the idle list. targetPos,
 * upOff and uiLabel are shared with the pool, so position and upOff must be set before ReStart
 * reads them.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 战斗飘动数字
/// </summary>
public class BattleNumber : MonoBehaviour
{
	#region Var
	/// <summary>
	/// Snapshot of the four widgets' depths, taken in Awake and used to undo ChangeDepth offsets.
	/// </summary>
	public struct UIDepth
	{
		public int m_BattleNumber;
		public int m_Label;
		public int m_Sprite_double_enemy;
		public int m_Sprite_double_own;
	}
	
	[HideInInspector]
	public UILabel uiLabel;
	[HideInInspector]
	public Vector3 targetPos = new Vector3();
	[HideInInspector]
	public float upOff;
	[HideInInspector]
	public bool notOnce;
	private BattleNumberUI m_UIInfo;
	private UIDepth m_orgDepth = new UIDepth ();
	#endregion
	
	public void GetDepth ()
	{
		m_orgDepth.m_BattleNumber = m_UIInfo.m_BattleNumber.depth;
		m_orgDepth.m_Label = m_UIInfo.m_Label.depth;
		m_orgDepth.m_Sprite_double_enemy = m_UIInfo.m_Sprite_double_enemy.depth;
		m_orgDepth.m_Sprite_double_own = m_UIInfo.m_Sprite_double_own.depth;
	}
	
	/// <summary>
	/// The offset is added to the current depths, so repeated calls accumulate until ResetDapth
	/// restores the snapshot.
	/// </summary>
	public void ChangeDepth (int depth)
	{
		m_UIInfo.m_BattleNumber.depth += depth;
		m_UIInfo.m_Label.depth += depth;
		m_UIInfo.m_Sprite_double_enemy.depth += depth;
		m_UIInfo.m_Sprite_double_own.depth += depth;
	}
	
	private void ResetDapth ()
	{
		m_UIInfo.m_BattleNumber.depth = m_orgDepth.m_BattleNumber;
		m_UIInfo.m_Label.depth = m_orgDepth.m_Label;
		m_UIInfo.m_Sprite_double_enemy.depth = m_orgDepth.m_Sprite_double_enemy;
		m_UIInfo.m_Sprite_double_own.depth = m_orgDepth.m_Sprite_double_own;
	}
	
	/// <summary>
	/// critCamp 1 shows the own-side crit sprite, 2 the enemy one, any other value neither.
	/// </summary>
	public void ShowBattleNum (float f, float add, string m_color, string elementColor, int critCamp, int hurtExtra)
	{
		string extra = string.Empty;
		if (add != 0) {
			extra = elementColor + "(+" + add + ")[-]";
		}

		if (f < 0) {
			f *= -1;
		}
		
		bool showPlayerBg = critCamp == 1;
		if (m_UIInfo.m_Sprite_double_own.gameObject.activeSelf != showPlayerBg) {
			m_UIInfo.m_Sprite_double_own.gameObject.SetActive (showPlayerBg);
		}
		
		bool showEnemyBg = critCamp == 2;
		if (m_UIInfo.m_Sprite_double_enemy.gameObject.activeSelf != showEnemyBg) {
			m_UIInfo.m_Sprite_double_enemy.gameObject.SetActive (showEnemyBg);
		}
		
		// With hurtExtra the total is split, e.g. f = 120 and hurtExtra = 20 gives "100" followed
		// by "+20".
		if (hurtExtra == 0) {
			m_UIInfo.m_BattleNumber.text = m_color + f + "[-]";
		} else {
			m_UIInfo.m_BattleNumber.text = m_color + (f - hurtExtra) + "[-]+[ff7895]" + hurtExtra + "[-]";
		}
		
		m_UIInfo.m_Label.text = extra;
		
		upOff = .2f;
	}
	
	public IEnumerator Shake ()
	{
		int shakeId = Random.Range (101, 104);
		GetComponent<ShakeCamera> ().StartShake (shakeId);
		yield return null;
	}
	
	/// <summary>
	/// Multiplies the scale captured at entry by 1.5, 2, ... 4, one step per frame, over six
	/// frames.
	/// </summary>
	public IEnumerator GotoBig ()
	{
		
		Vector3 cur = transform.localScale;
		float size = 1;
		while (size < 4) {
			size += 0.5f;
			transform.localScale = new Vector3 (cur.x * size, cur.y * size, cur.z * size);
			yield return null;
		}
	}
	
	/// <summary>
	/// Starts at 3.5 times the entry scale and steps down by 0.5 per frame, ending after six frames
	/// at the scale it started with.
	/// </summary>
	public IEnumerator Shrink ()
	{
		Vector3 cur = transform.localScale;
		float size = 4;
		while (size > 1) {
			size -= 0.5f;
			transform.localScale = new Vector3 (cur.x * size, cur.y * size, cur.z * size);
			yield return null;
		}
	}
	
	/// <summary>
	/// Rises 0.04 units per frame until targetPos.y, about five frames for an upOff of 0.2.
	/// </summary>
	public IEnumerator Up ()
	{
		float cur = transform.position.y;
		while (cur < targetPos.y) {
			transform.position += new Vector3 (0, 0.04f, 0);
			// Above Height, alpha drops 0.06 per frame in the top half of the rise while it is
			// still at least 0.4.
			if (PreformanceStrategy.Instance.customPreformanceLv > PreformanceLevel.Height && uiLabel.alpha >= 0.4f) {
				if (cur > targetPos.y - upOff / 2) {
					uiLabel.alpha -= 0.06f;
				}
			}
			cur = transform.position.y;
			yield return null;
		}
	}
	
	/// <summary>
	/// Fades 0.04 per frame, about 25 frames from full alpha, then returns the number to the pool.
	/// </summary>
	public IEnumerator Disappear ()
	{
		
		while (uiLabel.alpha > 0) {
			uiLabel.alpha -= 0.04f;
			yield return null;
		}
		
		GotoDepot ();
	}
	
	void GotoDepot ()
	{
		BattleNumberPool.Instance ().m_ShowNums.Remove (transform);
		BattleNumberPool.Instance ().m_BattleNums.Add (transform);
		this.uiLabel.alpha = 0;
		// Only the component is disabled; the GameObject stays active.
		transform.GetComponent<BattleNumber> ().enabled = false;
	}
	
	public void ReStart ()
	{
		ResetDapth ();
		StartCoroutine (StartPlay ());
	}
	
	IEnumerator StartPlay ()
	{
		
		// Uses the position InitShowNumPos has just set.
		targetPos = transform.position + new Vector3 (0, upOff, 0);
		uiLabel.alpha = 1;
		
		// Above Height: Shrink, Up, then Disappear without waiting. Otherwise: a 5-frame pause,
		// Up, a 10-frame hold and a direct GotoDepot.
		if (PreformanceStrategy.Instance.customPreformanceLv > PreformanceLevel.Height) {
			yield return StartCoroutine (Shrink ());
		} else {
			int iWait = 5;
			while (iWait > 0) {
				--iWait;
				yield return null;
			}
		}
		
		yield return StartCoroutine (Up ());
		if (PreformanceStrategy.Instance.customPreformanceLv > PreformanceLevel.Height) {
			StartCoroutine (Disappear ());
		} else {
			int iWait = 10;
			while (iWait > 0) {
				--iWait;
				yield return null;
			}
			
			GotoDepot ();
		}
		
		// Tells the pool that uiLabel has already been fetched.
		notOnce = true;
	}
	
	/// <summary>
	/// Needs a BattleNumberUI on the same object. Depths must be cached here, before any
	/// ChangeDepth.
	/// </summary>
	void Awake ()
	{
		m_UIInfo = GetComponent<BattleNumberUI> ();
		GetDepth ();
	}

	// Use this for initialization
	void Start ()
	{
		
	}
}
