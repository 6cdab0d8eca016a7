/*
 * Animates one combo banner: on Awake it schedules its own removal, caches the effect anchor and
 * may load a particle effect. Update then runs a small state machine that slides the banner to its
 * row, lets it sit, and fades it out. The row is m_LinePos, and each SetDown call pushes the
 * banner one row lower; moving states steer toward local position (m_moveTarPos, m_DownTarPos *
 * m_LinePos). SetPicShow picks the text sprite and hero head to show. Removal is timed separately,
 * because DestroyGo fires after m_deleSpeed seconds whatever state the animation is in.
 */
using UnityEngine;
public class FlightComboShow : MonoBehaviour   
{
	public UI_FightShowUI m_UIInfo;
	public GameObject m_effect;
	public Vector3 m_orgPos = Vector3.zero;
	public float m_moveTarPos = -200f;
	public float m_DownTarPos = -45f;
	/// <summary>
	/// Smooth times in seconds passed to Vector3.SmoothDamp; smaller values reach the target
	/// faster.
	/// </summary>
	public float m_moveSpeed = 0.2f;
	public float m_downSpeed = 0.2f;
	
	/// <summary>
	/// Alpha subtracted per frame once fading starts; from an alpha of 1, steps of 0.03 take 34
	/// frames to reach zero.
	/// </summary>
	public float m_disSpeed = 0.03f;
	/// <summary>
	/// Counted in frames, not seconds: Update decrements it once per frame in the disappear state
	/// before fading begins.
	/// </summary>
	public int m_disDelay = 50;
	public float m_deleSpeed = 5f;
	/// <summary>
	/// Row index; target y is m_DownTarPos times this, so row 2 with -45 aims at y = -90.
	/// </summary>
	public int m_LinePos = 0;
	/// <summary>
	/// Velocity carried between frames through SmoothDamp's ref argument, shared by every moving
	/// state.
	/// </summary>
	public Vector3 m_curPos = Vector3.zero;
	public UIState m_state = UIState.none;
	
	private string effectName = "common_ui_fightshow";
	private Vector3 nEffOrgPos;
	
	public enum ComboType
	{
		none = 0,
		flight = 1,
		skyHit = 2,
		breakDown = 3,
		breakHit = 4,
		crane = 5,
		craneHit = 6
	}
	public enum UIState
	{
		none = 0,
		move = 1,
		moveDown = 2,
		down = 3,
		disappear = 4,
		disDown = 5,
		delete = 6
	}
	
	private void Initialization()
	{
		// Removal is scheduled by time, independent of the fade finishing.
		Invoke("DestroyGo", m_deleSpeed);
		FlightCombo.Instance();
		m_UIInfo = GetComponent<UI_FightShowUI>();
		nEffOrgPos = m_UIInfo.m_GameObject_effectpos.transform.localPosition;
		// The effect loads only when the performance level is not Low; otherwise m_effect stays
		// null.
		if(PreformanceStrategy.Instance.customPreformanceLv != ePreformanceLv.Low)
		{
			Game.ResourceManager.Instance.AddTaskLoad(effectName,InstEff);
		}
	}
	/// <summary>
	/// Load callback: spawns the effect at the anchor's world position with no rotation, then sets
	/// its render queue.
	/// </summary>
	private void InstEff(Object obj)
	{
		if(null == obj)
		{
			ILog.Debug("Load Model " + effectName + " failed!");
			return;
		}
		m_UIInfo.m_GameObject_effectpos.transform.localPosition = nEffOrgPos;
		Vector3 pos = m_UIInfo.m_GameObject_effectpos.transform.position;
		m_UIInfo.m_GameObject_effectpos.transform.localPosition = nEffOrgPos;
		m_effect = Instantiate(obj,pos,Quaternion.identity) as GameObject;	
		ChangeRenderQueue.SetTargetRenderQueue(m_effect, 3333);
	}
	private void DestroyGo()
	{
		FlightCombo.Instance().DeleteCombo();
	}
	/// <summary>
	/// Hides all four text sprites, then enables one: skyHit, breakHit and craneHit all use the
	/// SkyHit sprite, and none leaves every text hidden. The head sprite name comes from the id, so
	/// hero 12 gives battlehead_12. Does nothing if Awake found no m_UIInfo.
	/// </summary>
	public void SetPicShow(int heroid,ComboType comboType)
	{
		if(!m_UIInfo)
		{
			return;
		}
		m_UIInfo.m_Sprite_FightShowTextFly.enabled = false;
		m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = false;
		m_UIInfo.m_Sprite_FightShowTextBreakdown.enabled = false;
		m_UIInfo.m_Sprite_FightShowTextCrane.enabled = false;
		switch(comboType)
		{
		case ComboType.flight:
			m_UIInfo.m_Sprite_FightShowTextFly.enabled = true;
			break;
		case ComboType.skyHit:
			m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = true;
			break;
		case ComboType.breakDown:
			m_UIInfo.m_Sprite_FightShowTextBreakdown.enabled = true;
			break;
		case ComboType.breakHit:
			m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = true;
			break;
			
		case ComboType.crane:
			m_UIInfo.m_Sprite_FightShowTextCrane.enabled = true;
			break;
		case ComboType.craneHit:
			m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = true;
			break;
		}
		m_UIInfo.m_Sprite_FightShowHeroHead.spriteName = "battlehead_" + heroid;
	}
	
	/// <summary>
	/// Moves the banner one row down and redirects the state so the next Update eases it there; a
	/// fading banner goes to disDown and keeps its x, while other states only change the row.
	/// </summary>
	public void SetDown()
	{
		m_LinePos++;
		
		switch(m_state)
		{
		case UIState.move:
			m_state = UIState.moveDown;
			break;
		case UIState.down:
			m_state = UIState.moveDown;
			break;
		case UIState.disappear:
			m_state = UIState.disDown;
			break;
		}
	}
	private void Awake()
	{
		Initialization();
	}
	private void Start()
	{
		// The first slide begins here; in state none, Update would disable the component.
		m_state = UIState.move;
	}
	private void Update()
	{
		switch(m_state)
		{
		case UIState.none:
			enabled = false;
			break;
		case UIState.move:
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,new Vector3(m_moveTarPos,m_DownTarPos*m_LinePos,0f),ref m_curPos,m_moveSpeed);
			// SmoothDamp only approaches its target, so the slide ends once x is within 0.1 of it.
			if(transform.localPosition.x <= m_moveTarPos + 0.1f)
			{
				m_state = UIState.disappear;
			}
			break;
		case UIState.moveDown:
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,new Vector3(m_moveTarPos,m_DownTarPos*m_LinePos,0f),ref m_curPos,m_downSpeed);
			// Only y is checked; after reaching the new row, state move finishes the horizontal
			// slide.
			if(transform.localPosition.y <= m_DownTarPos*m_LinePos + 0.1f)
			{
				m_state = UIState.move;
			}
			break;
		case UIState.down:
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,new Vector3(m_moveTarPos,m_DownTarPos*m_LinePos,0f),ref m_curPos,m_downSpeed);
			if(transform.localPosition.y <= m_DownTarPos*m_LinePos + 0.1f)
			{
				m_state = UIState.disappear;
			}
			break;
		case UIState.disappear:
			// If the banner sits above its row, it switches to down, which returns here once the
			// row is reached; the delay and fade still run this frame.
			if(transform.localPosition.y > m_DownTarPos*m_LinePos + 0.1f)
			{
				m_state = UIState.down;
			}
			if(m_disDelay > 0)
			{
				--m_disDelay;
			}
			else
			{
				// Only the background, head, Fly and SkyHit sprites fade, and the background alpha
				// alone ends the fade. The delete state has no case, so Update then does nothing
				// further.
				m_UIInfo.m_Sprite_FightShowBG.alpha -= m_disSpeed;
				m_UIInfo.m_Sprite_FightShowHeroHead.alpha -= m_disSpeed;
				m_UIInfo.m_Sprite_FightShowTextFly.alpha -= m_disSpeed;
				m_UIInfo.m_Sprite_FightShowTextSkyHit.alpha -= m_disSpeed;
				if(m_UIInfo.m_Sprite_FightShowBG.alpha <= 0f)
				{
					m_state = UIState.delete;	
				}
			}
			break;
		case UIState.disDown:
			// Keeps the current x so a banner that is already fading only drops to the new row.
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,new Vector3(transform.localPosition.x,m_DownTarPos*m_LinePos,0f),ref m_curPos,m_downSpeed);
			if(transform.localPosition.y <= m_DownTarPos*m_LinePos + 0.1f)
			{
				m_state = UIState.disappear;
			}
			break;
		}
	}
}
