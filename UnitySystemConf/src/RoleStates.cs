/*
 * Holds a unit's active states, immunity and restriction flags, and drives its skill energy. The
 * caller runs Init to supply the battle controller, Unity's Start links the unit to its skill
 * button, and myUpdate is then called with a frame time. While the unit is alive and the battle
 * runs unpaused, myUpdate adds energy through AddMPTimer, which unlocks the button once energy is
 * full. DeleteState and DistroyEffect end timed states and clear the button effects.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleStates : MonoBehaviour 
{
	//====自动技能相关
	//攻击像前走，同时每个目标释放一个技能
	public List<StateBase> state_14_Auto = new List<StateBase>();
	
	public bool effectIsFirst = true;
	
	public List<StateBase> stateList = new List<StateBase>();
	public Dictionary<int,int> specials = new Dictionary<int,int>();
	
	[HideInInspector]
	public List<StateBase> HaloInfo = new List<StateBase>(); 
	public Vector3 savePos = new Vector3();
	public float saveHurt = 0.0f;
	
	public List<Vector3> haveHalo = new List<Vector3>();
	
	public int hitTotalValue = 0;
	
	public bool isplayer = false;
	public bool isMoving = false;
	public bool isIce = false;
	public bool isSavingHurt = false;
	public bool haveProtect = false;
	
	public bool isFlight = false;
	public bool isFlightPause = false;
	
	public bool phyNullity = false;
	public bool magNullity = false;
	public bool moveNullity = false;
	public bool controlNulity = false;
	public bool changeProNulity = false;
	public bool stateNulity = false;
	
	public bool canotMoving = false;
	public bool canotNurmalAtt = false;
	public bool canotSkill = false; //1 
	public bool canotBeTarget = false; //2 
	public bool canotShowModel = false; //3 
	
	[HideInInspector]
	public List<StateBase> phyReboundList = new List<StateBase>();
	[HideInInspector]
	public List<StateBase> magReboundList = new List<StateBase>();
	
	public HeroProperty m_HeroProperty = null;
	
	public GameObject gameRun = null;
	
	public GameObject m_UIButton = null;
	//============================
	
	public Transform m_effPos;
	public BetterMain m_BetterMain = null;
	
	public GameObject m_effect_1 = null;
	public GameObject m_effect_2 = null;
	
	//技能准备好啦!
	private bool canCastSkill = false;
	
	//受到的伤害
	public float m_AllHurtNum = 0f;
	
	private void SetCanCastSkill(bool gFlag)
	{
		canCastSkill = gFlag;
	}
	
	private bool GetCanCastSkill()
	{
		return canCastSkill;
	}
	
	//删除持续性状态,之前每个状态有自己的计时代码，这里集合在一起方便看
	public void DeleteState()
	{
		// Every state except effectID 10 whose chanTatolTime is not negative gets its kept effect
		// objects hidden and its list emptied. The times are zeroed in a second pass afterwards,
		// and DistroyEffect then clears the button effects.
		List<StateBase> delState = new List<StateBase>();
		for(int i=0;i<this.stateList.Count;++i)
		{
			if(10 != stateList[i].effectID)
			{
				if(stateList[i].chanTatolTime >= 0)
				{	
					delState.Add(stateList[i]);					
					for(int j = 0; j < stateList[i].keepEffobj.Count; ++j)
					{
						GameObject gobj = stateList[i].keepEffobj[j];
						if(null == gobj)
						{
							continue;	
						}
						gobj.SetActive(false);
					}
					stateList[i].keepEffobj.Clear();
				}				
			}
		}
		
		for(int i=0;i<delState.Count;++i)
		{
			delState[i].chanTatolTime = 0.0f;			
		}
		
		DistroyEffect();	
	}
	
	/// <summary>
	/// When curMP reaches m_Mp, this unlocks the skill button, may start a tutorial step for the
	/// player and sets canCastSkill; at exactly zero it clears the flag. Energy then grows by
	/// m_MpTimeGrowth * dt in every branch and is not capped here, e.g. growth 2 with dt 0.5 adds
	/// 1.
	/// </summary>
	public void AddMPTimer( float dt )
	{
		// Fetched lazily in case Init has not run yet.
		if(null == m_HeroProperty){
			m_HeroProperty = this.gameObject.GetComponent<HeroProperty>();
		}			
		
		if(m_HeroProperty.curMP >= m_HeroProperty.m_Mp)
		{
			//按扭
			if(null != m_UIButton)
			{
				m_UIButton.collider.enabled = true;
				
				if(isplayer)
				{
					CData_Hero_Element tHeroInfo = CData_Hero.GetInstance().GetValue_ByID(m_HeroProperty.heroID); 
					if(!tHeroInfo.GetError())
					{
						int tTriggerId = CTutorial.CheckBattleGuide(CTutorial.TutorialFightOp.FOP_SkillBtn,m_HeroProperty.heroID,tHeroInfo.m_UseSkill);

						// The guide starts only for a positive trigger id that the current guide
						// has not passed.
						if(tTriggerId>0 && CTutorial.GetGuideId() <= tTriggerId)
						{
							CTutorial.StartGuide(tTriggerId,CTutorial.GetStepId(),m_BetterMain);
						}
					}
					
					//技能图标上特效显示
					if(PreformanceStrategy.Instance.customPreformanceLv != ePreformanceLv.Low)
					{
						UIBattleMain.Instance().ShowButtonEffect(this);
					}
				}
			}
			
			//设置能够点击图标啦
			SetCanCastSkill(true);
			
			// Turning the component off and rechecking the button happen only when a button is
			// linked.
			if(null != m_UIButton)
			{
				 this.enabled = false;
				//设置按钮变灰
				UIBattleMain.Instance().CheckSkillBtnState(m_UIButton);
			}
			
		}
		else if(m_HeroProperty.curMP == 0)
		{
			if(null != m_UIButton)
			{
				//这里发现技能触发时一直为true
				bool tNowStatus = GetCanCastSkill();
				//更改状态
				if(tNowStatus)
				{
					//设置能够点击图标啦
					SetCanCastSkill(false);
				}
			}
			//死亡之后会调用此函数，闪烁特效需要移除
			if (isplayer)
			{
				DistroyEffect();
			}
		}
		
        m_HeroProperty.curMP += m_HeroProperty.m_MpTimeGrowth * dt;

	}
	
	//销毁特效
	public void DistroyEffect()
	{
		// The first effect is destroyed but the second is only deactivated; effectIsFirst goes
		// back to true.
		if(null != m_effect_1)
		{
			GameObject.Destroy(m_effect_1);
		}
		
		if(null != m_effect_2)
		{
			m_effect_2.SetActive(false);
		}
		
		effectIsFirst = true;
	}
	
	#region 初始化
	/// <summary>
	/// Must run before myUpdate does anything, since myUpdate returns while m_BetterMain is null;
	/// it also drops any earlier state list.
	/// </summary>
	public void Init(BetterMain bm)
	{
		stateList = new List<StateBase>();
		m_HeroProperty = base.GetComponent<HeroProperty>();
		
		m_BetterMain = bm;
		
		m_AllHurtNum = 0;
	}
	
	public void Start()
	{
		BaseUnitAI baseUnit = this.gameObject.GetComponent<BaseUnitAI>();
		
		if(!baseUnit.IsBench) //如果是场上出战的英雄
		{
			//通过唯一ID获取对应ui上头像按钮
			int num = UIBattleMain.Instance().GetButton(this.gameObject);
			
			if(num >= 0)  //找到了
			{
				m_UIButton = UIBattleMain.Instance().m_heroButton[num];
			}
			else //没有找到
			{
				HeroProperty heroPro = this.gameObject.GetComponent<HeroProperty>();

				if(null != heroPro)
				{
					if(heroPro.heroID == 1 || heroPro.heroID == 2) //如果是小兵或者水晶 其技能图标显示在怒气显示框上
					{
						GameObject[] objs = UIBattleMain.Instance().m_heroButton;
							
						if(objs.Length > 0)
						{
							// Falls back to the last entry of m_heroButton; with an empty array no
							// button is linked.
							m_UIButton = UIBattleMain.Instance().m_heroButton[objs.Length - 1];
						}
					}
				}
			}
		}
	}
	#endregion

	public void myUpdate( float dt )
	{
		// Dead units, and units lacking Init or a HeroProperty, gain no energy.
		if((null == m_HeroProperty) || (null == m_BetterMain) || (m_HeroProperty.curHP <= 0) )
		{
			return;
		}

		// Energy accrues only while fighting, with the screen not locked and AI not paused.
		if(m_BetterMain.m_Fighting && !m_BetterMain.isLockScr() && !m_BetterMain.m_bAllPauseAI)
		{
			AddMPTimer(dt);
		}

	}
}
