/*
 * A lazily created singleton keeps floating number transforms in two lists: idle ones in
 * m_BattleNums and playing ones in m_ShowNums. NumPos and CreateSimpleNum take a number through
 * InitShowNum, which reuses an idle transform or instantiates one, and then write its color-tagged
 * text. InitShowNumPos then projects the target's position from the main camera to the UI camera
 * and calls BattleNumber.ReStart. When the animation ends, BattleNumber moves the transform back
 * to the idle list. preInitPool fills the idle list ahead of time.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗飘动数字对象池
/// </summary>
public class BattleNumberPool
{
	/// <summary>
	/// Picks which crit background NumPos shows; none hides both.
	/// </summary>
	public enum Camp
	{
		none = 0,
		player,
		enemy
	}
	
	public List<Transform> m_BattleNums = new List<Transform> ();
	public List<Transform> m_ShowNums = new List<Transform> ();
	
	private static BattleNumberPool _script;
	private float numOff = 0.15f;
		
	public static BattleNumberPool Instance ()
	{
		if (null == _script) {
			_script = new BattleNumberPool ();
		}
		return _script;
	}
	
	/// <summary>
	/// Instantiates the prefab under the UI root and adds the animation and shake components. It is
	/// parked at local y 1000 until InitShowNumPos places it.
	/// </summary>
	private Transform CreatNum ()
	{
		GameObject dynamicSkillNumber = UIPrefabPool.Instance ().DisplayResObj (Enum_PrefabName.UI_battleNumber, Mgr.UI.Root.gameObject);
		dynamicSkillNumber.AddComponent<BattleNumber> ();
		dynamicSkillNumber.AddComponent<ShakeCamera> ();
		dynamicSkillNumber.transform.localPosition = new Vector3 (0, 1000, 0);
		dynamicSkillNumber.SetActive (true);
		return dynamicSkillNumber.transform;
	}
	
	/// <summary>
	/// Depth offset passed to each new number. It grows by one per number and returns to 0 whenever
	/// no number is showing.
	/// </summary>
	private int battleNumDepth;
	
	/// <summary>
	/// go needs RoleStates and BaseUnitAI components. Nothing is drawn while CGMCmd.s_HPTextON is
	/// false. bCrit 1 picks the crit sprite by the target's side.
	/// </summary>
	public void NumPos (GameObject go, float f, float add, int elementType, int bCrit, int hurtExtra)
	{
		if (!CGMCmd.s_HPTextON) {
			return;
		}
		
		BattleNumber bn = InitShowNum ();
		bool isPlayer = go.GetComponent<RoleStates> ().isplayer;
		Camp camp = Camp.none;
		if (bCrit == 1) {
			if (isPlayer) {
				camp = Camp.player;
			} else {
				camp = Camp.enemy;
			}
		}	
		
		// The element bonus is taken out of f so the main number shows the base part next to
		// "(+add)". E.g. f = 150, add = 30 and elementType 2 on an enemy give "[ffffff]-120[-]"
		// and "[29D3FF](+30)[-]".
		if (add != 0) {
			f -= add;
		}
		
		string extra = string.Empty;
		string extraColor = string.Empty;
		// Element types 1 to 6 get a color tag. Any other value leaves the bonus text with no tag
		// of its own.
		switch (elementType) {
			case 1:
				extraColor = "[FF2929]";
				break;
			case 2:
				extraColor = "[29D3FF]";
				break;
			case 3:
				extraColor = "[CC897A]";
				break;
			case 4:
				extraColor = "[FF6715]";
				break;
			case 5:
				extraColor = "[8C6FFF]";
				break;
			case 6:
				extraColor = "[FFFD82]";
				break;
			default :
				break;
		}

		// Non-negative values are shown with "-", using a tag that depends on the target's side.
		// Negative values get "+". The sign is then stripped, since the prefix carries it.
		string mColor = string.Empty;
		if (f >= 0) {
			if (!isPlayer) {
				mColor = "[ffffff]-";
			} else {
				mColor = "[ff8080]-";
			}
		} else {
			mColor = "[26ff78]+";
		}

		if (add != 0) {
			extra = extraColor + "(+" + add + ")[-]";
		}

		if (f < 0) {
			f *= -1;
		}
		
		BattleNumberUI m_UIInfo = bn.GetComponent<BattleNumberUI> ();
		
		bool showPlayerBg = camp == Camp.player;
		if (m_UIInfo.m_Sprite_double_own.gameObject.activeSelf != showPlayerBg) {
			m_UIInfo.m_Sprite_double_own.gameObject.SetActive (showPlayerBg);
		}
		
		bool showEnemyBg = camp == Camp.enemy;
		if (m_UIInfo.m_Sprite_double_enemy.gameObject.activeSelf != showEnemyBg) {
			m_UIInfo.m_Sprite_double_enemy.gameObject.SetActive (showEnemyBg);
		}
	
		// E.g. f = 120 and hurtExtra = 20 show "-100" and then "+20" in a separate tag.
		if (hurtExtra == 0) {
			m_UIInfo.m_BattleNumber.text = mColor + f + "[-]";
		} else {
			m_UIInfo.m_BattleNumber.text = mColor + (f - hurtExtra) + "[-][ff9e45]+" + hurtExtra + "[-]";
		}
		
		m_UIInfo.m_Label.text = extra;
		
		bn.upOff = .2f;
		
		InitShowNumPos (go, bn);
		
		// Only non-player targets get HitBlush. It is added on first hit, and ShowRedInit is
		// skipped while rander is null or the target is iced.
		if (!isPlayer) {
			HitBlush redHit = go.GetComponent<HitBlush> ();
			if (redHit == null) {
				redHit = go.AddComponent<HitBlush> ();
			}
			if (redHit.rander != null && go.GetComponent<RoleStates> ().isIce == false) {
				redHit.ShowRedInit ();
			}
		}
	}
	
	private void InitShowNumPos (GameObject go, BattleNumber battleNumber)
	{
		// Jitter of x within ±0.15 and y within 0 to 0.15.
		float offX = UnityEngine.Random.Range (-numOff, numOff); 
		float offY = UnityEngine.Random.Range (0, numOff);
		
		Vector3 targetPos = go.transform.position;
		BaseUnitAI ai = go.GetComponent<BaseUnitAI> ();
		ObjectOption oo = ai.getOOption ();
		// The jitter and the 0.9 lift apply only when the unit has an ObjectOption. Otherwise the
		// number uses the unit's transform position.
		if (oo != null) {
			targetPos = oo.pos_Body.position + new Vector3 (offX, offY + 0.9f, 0);
		}
			
		// Without an active main camera, the number is neither positioned nor started.
		if (!Camera.main || !Camera.main.gameObject.activeSelf) {
			return;
		}
		/** 受击飘字 **/
		Vector3 v3 = Camera.main.WorldToScreenPoint (targetPos);
		// Converts world to screen with the main camera, then screen to world with the UI camera.
		// z is zeroed so the label lies in the UI plane.
		Vector3 pos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint (v3);
		pos -= new Vector3 (0, 0, pos.z);
		battleNumber.transform.position = pos;
		
		// uiLabel is looked up only until StartPlay has finished once.
		if (!battleNumber.notOnce) {
			battleNumber.uiLabel = battleNumber.GetComponent<UILabel> ();
		}
		battleNumber.ReStart ();
	}
	
	/// <summary>
	/// Takes the first idle transform or creates one, and moves it to m_ShowNums. Both texts and
	/// both crit sprites are cleared so content from the previous use does not carry over.
	/// </summary>
	private BattleNumber InitShowNum ()
	{
		if (m_ShowNums.Count == 0) {
			battleNumDepth = 0;
		}
		
		Transform dynamicSkillNumber;
		if (m_BattleNums.Count == 0) {
			dynamicSkillNumber = CreatNum ();
		} else {
			dynamicSkillNumber = m_BattleNums [0];
			m_BattleNums.Remove (dynamicSkillNumber);
		}
		
		dynamicSkillNumber.gameObject.SetActive(true);
		m_ShowNums.Add (dynamicSkillNumber);
		BattleNumber bn = dynamicSkillNumber.GetComponent<BattleNumber> ();
		bn.ChangeDepth (battleNumDepth ++);
		
		BattleNumberUI m_UIInfo = bn.GetComponent<BattleNumberUI> ();
		m_UIInfo.m_BattleNumber.text = string.Empty;
		m_UIInfo.m_Label.text = string.Empty;
		
		if (m_UIInfo.m_Sprite_double_enemy.gameObject.activeSelf) {
			m_UIInfo.m_Sprite_double_enemy.gameObject.SetActive (false);
		}

		if (m_UIInfo.m_Sprite_double_own.gameObject.activeSelf) {
			m_UIInfo.m_Sprite_double_own.gameObject.SetActive (false);
		}
		
		return bn;
	}
	
	/// <summary>
	/// E.g. color "ff0000" and num -35 give "[ff0000]-35[-]". A zero shows "0" with no sign.
	/// </summary>
	public void CreateSimpleNum (GameObject target, string color, int num)
	{
		BattleNumber bn = InitShowNum ();
		BattleNumberUI m_UIInfo = bn.GetComponent<BattleNumberUI> ();
		string symbol = string.Empty;
		if (num > 0) {
			symbol = "+";
		} else if (num < 0) {
			symbol = "-";
		}
		m_UIInfo.m_BattleNumber.text = "[" + color + "]" + symbol + Mathf.Abs (num) + "[-]";
		InitShowNumPos (target, bn);
	}
	
	/// <summary>
	/// Destroys only idle numbers. Those in m_ShowNums stay alive and tracked.
	/// </summary>
	public void ClearBattleNum ()
	{
		foreach (Transform t in m_BattleNums) {
			Object.Destroy (t.gameObject);
		}
		
		m_BattleNums.Clear ();
	}

	/// <summary>
	/// Replaces the idle pool with 40 new, inactive numbers.
	/// </summary>
	public void preInitPool ()
	{
		ClearBattleNum ();
		for (int i = 0; i < 40; ++ i) {
			Transform dynamicSkillNumber = CreatNum ();
			if (null != dynamicSkillNumber) {
				dynamicSkillNumber.gameObject.SetActive (false);
				m_BattleNums.Add (dynamicSkillNumber);
			}
		}
	}
}
