/*
 * Drives the battle combo counter on screen. Each hit passed to PlusCombo raises a counter, adds
 * to a bonus-damage total, and refreshes the number label, the tier word sprites, tier music and
 * short-lived effects. ChangeComboState maps the counter to the highest of six tier thresholds in
 * m_comboList. On each tier change it swaps which of two word sprites shows the new tier.
 * RefreshFadeOut adds Time.deltaTime, so it has to be called once per frame from outside; after
 * m_fadetime seconds without a hit it starts the fade tweens, whose finish callback resets
 * everything through InitCombo.
 */
using UnityEngine;
using System.Collections.Generic;


public class Combo : UnityEngine.MonoBehaviour
{
	public int m_ComboHurt = 0;
	public UILabel m_numberlabel;
	public UISprite[] m_Word;
	public UILabel m_exHurt;
	public UILabel m_exHurtNum;
	public UISprite m_exHurtBg;

	[System.Serializable]
		struct ComboStruct
	{
		public int m_node;
		public string m_spritename;
		public string musicName;
	}
	/// <summary>
	/// Static, so it is shared by every instance and rebuilt by each InitCombo. It holds boxed
	/// ComboStruct entries in ascending m_node order, which ChangeComboState relies on when it
	/// keeps the last threshold reached.
	/// </summary>
	public static List<object> m_comboList;

	/// <summary>
	/// InitCombo sets this to 0, so the first hit after a reset shows 1.
	/// </summary>
	private int m_combonumber = 1;
	private float m_fadetime = 4f;
	private float curFadeTime = 0.0f;
	public static string m_comboeffect = "common_beijing";
	public static string m_comboHurtEffect = "common_ui_comboAddValue";
	public UnityEngine.Transform m_hurteffectcamera;
	public Vector3 m_targetNumberLocal;
	public float m_originNumberScale = 1.2f;
	/// <summary>
	/// Selects which slot of m_Word holds the current tier word: true means slot 0. It is toggled
	/// on every tier change, so the previous word can tween out from the other slot.
	/// </summary>
	private bool bFirstWord = false;
	public bool beFade = false;
	/// <summary>
	/// Last tier index shown, or -1 for none. A word is only swapped in when the tier differs from
	/// this.
	/// </summary>
	private int index = -1;
	public string musicPath = "Sounds/Other/";
	void Start()
	{
		InitCombo();
	}

	public void OnInit()
	{
		m_hurteffectcamera = Mgr.UI.Root.ui_2D_Camera.transform;
		bFirstWord = true;
		m_numberlabel = UIBattleMain.Instance().m_UIInfo.m_Number;
		m_Word = new UISprite[2] {
			UIBattleMain.Instance ().m_UIInfo.m_StateDescription1, UIBattleMain.Instance ().m_UIInfo.m_StateDescription2
		};
		m_exHurt = UIBattleMain.Instance().m_UIInfo.m_Label_comboAddValueText;
		m_exHurtNum = UIBattleMain.Instance().m_UIInfo.m_Label_comboAddValue;
		m_exHurtBg = UIBattleMain.Instance().m_UIInfo.m_Sprite_comboAddValue;
		InitCombo();
	}

	public void InitCombo()
	{

		m_combonumber = 0;
		List<object> list = new List<object>();
		list.Add(
			new ComboStruct() { m_node = 6, m_spritename = "uisource_combolv1", musicName = "1DIRTY" }
		);
		list.Add(
			new ComboStruct() { m_node = 12, m_spritename = "uisource_combolv2", musicName = "2CRUEL" }
		);
		list.Add(
			new ComboStruct() { m_node = 18, m_spritename = "uisource_combolv3", musicName = "3WONDERFUL" }
		);
		list.Add(
			new ComboStruct() { m_node = 27, m_spritename = "uisource_combolv4", musicName = "4ANARCHIC" }
		);
		list.Add(
			new ComboStruct() { m_node = 36, m_spritename = "uisource_combolv5", musicName = "5UNBELIEVABLE" }
		);
		list.Add(
			new ComboStruct() { m_node = 45, m_spritename = "uisource_combolv6", musicName = "6SENSATIONAL" }
			);
		m_comboList = list;
		// Zeroes the shared EctypeCondition combo counters along with the local state.
		// s_CombMaxCount is left as it is.
		EctypeCondition.s_FloatCombCount = 0;
		EctypeCondition.s_HitDCombCount = 0;
		EctypeCondition.s_DDaCombCount = 0;
		this.index = -1;
		m_ComboHurt = 0;
		this.InitComboShow();
	}

	//is a combo 
	public void PlusCombo(int num)
	{
		// When CGMCmd.s_ComTextON is false, hits are dropped entirely and neither the counter nor
		// the bonus changes.
		if (!CGMCmd.s_ComTextON)
			return;

		// Each hit re-arms the fade and restarts its timer, so the fade begins only after a full
		// m_fadetime with no hits.
		this.beFade = true;
		this.curFadeTime = 0.0f;
		PlusCombo();
		this.m_ComboHurt += num;
		this.ComboHurt();
	}

	public void ComboHurt()
	{
		// The bonus label and its effect appear only from the second hit on.
		if (m_combonumber >= 2)
		{
			bool isLow = PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low;
			if (!isLow && CGMCmd.s_ComEffON)
			{
				Game.ResourceManager.Instance.TryGetResObj(m_comboHurtEffect, this.CreateHurtEffect);
			}
			if (this.m_ComboHurt != 0)
			{
				if (!this.m_exHurt.enabled)
					this.m_exHurt.enabled = true;
				if (!this.m_exHurtBg.enabled)
					this.m_exHurtBg.enabled = true;
				// The bonus accumulates across hits: hits of 10 and 25 show "+35".
				m_exHurtNum.text = "+" + this.m_ComboHurt;
			}
		}
	}

	private void PlusCombo()
	{
		m_combonumber++;
		// Records the highest count reached as a ushort.
		if (EctypeCondition.s_CombMaxCount < m_combonumber)
			EctypeCondition.s_CombMaxCount = (ushort)m_combonumber;
		ChangeComboState();
	}

	public void SubCombo(int num)
	{
		// Subtracts without clamping. ChangeComboState then picks the tier for the lower count.
		m_combonumber -= num;
		ChangeComboState();
	}

	//change showing state
	void ChangeComboState()
	{
		if (m_combonumber >= 2)
		{
			TweenAnim();
		}
		// This local shadows the field. The loop keeps the last threshold met: a count of 20 meets
		// 6, 12 and 18, giving index 2 and "uisource_combolv3".
		int index = -1;
		for (int i = 0; i < m_comboList.Count; ++i)
		{
			ComboStruct cstruct = (ComboStruct)m_comboList[i];
			if (m_combonumber >= cstruct.m_node)
			{
				index = i;
			}
		}
		if (index < 0)
		{
			// Below the first threshold (a count under 6), the word in the current slot is hidden.
			int first = this.bFirstWord ? 0 : 1;
			if (m_Word[first].enabled)
				m_Word[first].enabled = false;
		}
		else
		{
			if (this.index != index)
			{
				this.index = index;
				// Toggling first means the new word enters in the slot that was not showing.
				bFirstWord = !bFirstWord;
				int first = this.bFirstWord ? 0 : 1;
				TweenEnter(m_Word[first], true);
				ComboStruct config = (ComboStruct)m_comboList[index];
				m_Word[first].spriteName = config.m_spritename;
				MusicPlayer.StartPlayMusic(musicPath + config.musicName, false, 1f, true);
				// From a count of 12 on, the other slot holds the previous tier word, so it tweens
				// out.
				if (m_combonumber >= ((ComboStruct)m_comboList[1]).m_node)
				{
					TweenEnter(m_Word[(first + 1) % 2], false);
				}
			}
		}
		m_numberlabel.text = m_combonumber + "";
	}
	//Combo is on or not
	bool IsOnCombo(ref int index)
	{
		for (int i = 0; i < m_comboList.Count; ++i)
		{
			ComboStruct cstruct = (ComboStruct)m_comboList[i];
			// Matches only an exact threshold: 12 gives index 1, while 13 returns false and leaves
			// index unchanged.
			if (m_combonumber == cstruct.m_node)
			{
				index = i;
				return true;
			}
		}
		return false;
	}


	//do fadeout
	private void FadeOut()
	{
		// TweenAlphaCallBack runs when this alpha tween finishes, and it calls InitCombo.
		TweenAlpha ta = base.GetComponent<TweenAlpha>();
		ta.ResetToBeginning();
		ta.PlayForward();
		ta.SetOnFinished(this.TweenAlphaCallBack);
		int first = this.bFirstWord ? 0 : 1;

		//change comonent text
		if (m_combonumber >= ((ComboStruct)m_comboList[0]).m_node)
		{
			TweenAlphaWord(m_Word[first], false);
			if (m_combonumber >= ((ComboStruct)m_comboList[1]).m_node)
			{
				TweenAlphaWord(m_Word[(first + 1) % 2], false);
			}
		}
		this.RefreshComboHurt();
	}

	//init component
	public void InitComboShow()
	{
		// Everything is hidden by alpha rather than by disabling it, so TweenAnim can show it
		// again by setting alpha.
		m_numberlabel.alpha = 0f;
		UISprite[] comList = GetComponentsInChildren<UISprite>();
		foreach (UISprite com in comList)
		{
			com.alpha = 0f;
		}
		this.RefreshComboHurt();
	}

	/// <summary>
	/// 刷新额外伤害加成
	/// </summary>
	public void RefreshComboHurt()
	{
		// Hides the bonus widgets and zeroes the total, so the next combo starts its bonus from
		// nothing.
		this.m_exHurt.enabled = false;
		this.m_exHurtBg.enabled = false;
		this.m_exHurtNum.text = string.Empty;
		this.m_ComboHurt = 0;
	}

	public void TweenPosNumCallBack()
	{
		// The fade timer restarts when the number's scale tween ends, so the delay counts from the
		// end of that pop.
		curFadeTime = 0f;
	}

	public void TweenAlphaCallBack()
	{
		InitCombo();
	}
	/// <summary>
	/// TweenAnim
	/// </summary>
	void TweenAnim()
	{
		//Num Alpha
		m_numberlabel.alpha = 1;
		// The child sprites of the number label are hidden by InitComboShow, so they are shown
		// again here.
		UISprite[] sprites = m_numberlabel.GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in sprites)
		{
			sprite.alpha = 1;
		}
		
		PlayNumScale();
		
		if (CGMCmd.s_ComEffON)
		{
			Game.ResourceManager.Instance.TryGetResObj(m_comboeffect, this.CreateEffect);
		}
	}

	void CreateEffect(UnityEngine.Object obj)
	{
		if (null == obj)
		{
			ILog.Debug("Load Model common_beijing failed!");
			return;
		}
		
		// The effect is placed at the UI camera's transform and removed after 0.5 seconds.
		GameObject effect = (GameObject)UnityEngine.Object.Instantiate(obj, m_hurteffectcamera.position, m_hurteffectcamera.rotation);
		UnityEngine.Object.Destroy(effect, 0.5f);
	}

	void CreateHurtEffect(UnityEngine.Object obj)
	{
		if (null == obj)
		{
			return;
		}
		
		GameObject effect = (GameObject)UnityEngine.Object.Instantiate(obj, UIBattleMain.Instance().m_UIInfo.m_comboAddValuePos.transform.position, Quaternion.identity);
		ChangeRenderQueue.SetGoBeforeTarget(effect, this.m_exHurtNum);
		
		UnityEngine.Object.Destroy(effect, 0.5f);
	}

	void HandleTween()
	{
		curFadeTime = 0f;
		// Resets the timer and sets this object's alpha to 1 with a zero-length tween.
		TweenAlpha.Begin(base.gameObject, 0f, 1f);
	}

	void TweenPos(GameObject go, float time, Vector3 origin, Vector3 target, float scale)
	{
		// Snaps to the start position and scale, then tweens to target at unit scale over time.
		go.transform.localPosition = origin;
		go.transform.localScale = Vector3.one * scale;
		TweenPosition.Begin(go, time, target);
		TweenScale.Begin(go, time, Vector3.one);
	}

	private void TweenEnter(UISprite target, bool enter)
	{
		if (!target.enabled)
			target.enabled = true;
		// Position tweens are grouped by tweenGroup: group 1 plays on enter and group 0 on exit.
		UITweener[] uis = target.GetComponents<TweenPosition>();
		int tag = enter ? 1 : 0;
		foreach (UITweener ui in uis)
		{
			if (ui.tweenGroup == tag)
			{
				ui.ignoreTimeScale = false;
				ui.ResetToBeginning();
				ui.PlayForward();
			}
		}
		// An exiting word also fades out, while an entering word is made fully opaque at once.
		if (!enter)
		{
			TweenAlphaWord(target, enter);
		}
		else
		{
			target.alpha = 1;
		}
	}

	private void TweenAlphaWord(UISprite target, bool enter)
	{
		UITweener ua = target.GetComponent<TweenAlpha>();
		if (enter)
		{
			target.alpha = 1;
		}
		// Restarting from the beginning lets the same tween replay on every call.
		ua.ResetToBeginning();
		ua.PlayForward();
	}

	void PlayNumScale()
	{
		TweenScale ts = m_numberlabel.GetComponent<TweenScale>();
		ts.ResetToBeginning();
		ts.PlayForward();
		ts.SetOnFinished(this.TweenPosNumCallBack);
	}

	public void RefreshFadeOut()
	{
		if (!this.beFade)
			return;
		// FadeOut fires once per arming, because beFade is cleared right after.
		curFadeTime += Time.deltaTime;
		if (curFadeTime >= m_fadetime)
		{
			FadeOut();
			this.beFade = false;
		}
	}

}
