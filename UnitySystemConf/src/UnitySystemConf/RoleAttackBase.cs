/*
 * Serializable per-skill configuration: timings, effect lists, animation names and speeds, and
 * bullet, summon, camera and after-image settings, plus the effects applied to targets. Init,
 * Init1 or InitLoop scale the base times (attack_cd, sing_time, totalChanTime, chanTime) by
 * att_cd_xi/1000 and a speed factor into the *_temp countdown fields. UpdateAtCd then ticks those
 * down by one per call, and the getters expose what remains.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnitySystemConf
{
	[Serializable]
	public class RoleAttackBase
	{
		public int skill_id = 0;
		public float flyspeed;
		public int skill_lv = 0;

		public AudioClip castSe = null;			//技能音效
		/// <summary>
		/// Scale in thousandths applied to every base time: with the default 50, an attack_cd of
		/// 3000 becomes 150.
		/// </summary>
		public int att_cd_xi = 50;			//CD系数，用于锁定加速，减速使用
		public int attack 		= 0;			//0表示非攻击状态，1 表示攻击状态
		public bool isChuFa 	= false;		//技能是否触发，技能触发玩特效后设置为true
		public bool isDaduan 	= false;		//技能是否有效打断（1 有效打断 0 无效打断）
		public byte skill_type 	= 0;			//攻击技能t攻击类型 0 瞬发  1吟唱 2普攻 3弹道 4脱战技能
		/// 全局：0 自动  1 自己跟随(挂载在主角上的特效）2 自己脚下 3 固定到场景 
		/// 普攻： 0 自动  2 自己脚下 3 固定到场景 
		/// 吟唱：0 自动  2 自己脚下 3 固定到场景 
		/// 技能:1 自己跟随(挂载在主角上的特效）2 自己脚下 3 固定到场景 
		/// 弹道:8 弹道 
		public int spellEffType = 0;
		public int unit_statues = 0;				//蹲下的傀儡状态
		public byte pramcan1 = 1;
		public byte pramcan2 = 1;
		public byte pramcan3 = 1;
		public string pramcan4 = "1";
		public int target_tp = 1;
		public string skill_type_tg = "0";			//技能作用目标类型：0自己  1 目标 2周围敌人
		public string chanBrackType = string.Empty;	//吟唱中——霸体类型[boom|frost|neg|rock|null]	
		public GameObject skill_tgob = null;		//子弹继承
		public string singBrackType;				//吟唱霸体类型
		public int bindTarget = 0;					//特效绑定目标 0 全身 1 头部 3 左手 4 右手 
		public float att_far;				//可放技能距离目标
		public string shakeid = "0";
		public List<string[]> attack_type;			//攻击特效
		public GameObject objatttypeins;			//攻击特效实例化列表
		public int attack_cd = 3000;				//攻击CD
		public int totalChanTime;			//吟唱总时间
		public int sing_time = 2000;				//吟唱前摇时间
		public int chanTime;					//吟唱间隔时间
		/// <summary>
		/// These countdown fields start negative until an Init call derives them from the base
		/// times.
		/// </summary>
		public int attack_cd_temp = -3000;			//攻击CD，用于锁定技能
		public int sing_time_temp = -3000;			//吟唱前摇时间
		public int totalChanTime_temp = -300;		//吟唱总时间
		public int chanTime_temp = -300;			//吟唱间隔时间
		public List<string[]> firstEffs;//前摇特效(被触发）
		public Transform firstPos;
		public float firstEff_times;				//前特效播放时间;
		public string firstAnimiName = string.Empty;
		public float firstAnimiSpeed = 1.0f;
		public List<string[]> singEffFst;		//吟唱前摇特效
		public string bulletType;				//弹道类型
		public Vector3 bulletHight;				//弹道高度
		public Transform singEffFst_pos;
		public GameObject singEff;				//吟唱特效（先实例化好）
		public Transform singPos;
		public float singEff_times;				//前摇特效播放时间

		public string singAnimiName = string.Empty;
		public float singAnimiSpeed = 1.0f;
		
		public List<string[]> eff_bindtargets;	//绑定目标动作
		public string strBindTargetSE;
		public byte eff_hit_isloop = 0;
		
		public List<string[]> eff_attack_hits;	//攻击特效
		public byte eff_attack_hit_isloop = 0;
		public string eff_hit_pos = "BODY";		//攻击特效类型（身体或者脚底）

		public string skillLoopAttack = string.Empty;		//循环技能
		public float skillLoopAttackSpeed = 1.0f;				//循环技能速度
		public List<string[]> skillLoopAttackEffect;	//循环技能特效攻击

		public string attackAnimiName = "attack";
		public float attackAnimiSpeed = 1.0f;
		public int addpow = 0;	                //是否能追加气势,0不能追加，1：追加气势
		public int off_x = 0;					//特效偏移
		public int off_y = 0;					//特效偏移
		public int eff1 = 0;					//技能对目标施加效果编号
		public int eff2 = 0;					//技能对目标施加效果编号
		public int efflv1 = 0;					//技能效果等级
		public EffectStatues effst1;
		public EffectStatues effst2;
		public string se1;						//技能特效
		public string se2;						
		public string se3;						
		public bool needSaveTarget;             //部分技能不打死亡检测的目标，打选择的目标，比如上冲技能在冲的过程中目标死了，在冲到目标位置的时候可以打另一个目标
		
		/// <summary>
		/// Read and written only through GetCloseCamera and SetCloseCamera.
		/// </summary>
		private Vector3 m_nCloseCamera;         //镜头拉近
		/// <summary>
		/// Read as [value, stay time] by GetSlowCamera.
		/// </summary>
		private int[] m_arySlowCamera;          //慢镜头

		public int m_ParentSkillID;                   //当修改主动技能等级的时候，如果有被动技能依赖于此等级，被动技能的等级要相应的改变
        public string[][] m_StartBindTargetEffect;    //其实绑定动作时候的特效列表格式[[特效，绑定点]]

		/// <summary>
		/// Zeroes the property settings and blanks SkillName; AfterImageInfo, AfterImageColor,
		/// SummonProType and LuaCon keep their defaults of null or 0.
		/// </summary>
		public RoleAttackBase()
		{
			HoldTarget = 0;
			DisablePowerSkill = 0;
			CastCauseAfterImage = 0;
			CamEffectID = 0;
			BulFirePos = 0;
			BulHitTargetPos = 0;
			LuaSurpport = 0;
			ChannCount = 0;
			ShowSkillName = 0;
			SkillName = string.Empty;
			SummonID = 0;
			SummonPos = Vector3.zero;
			SummonLifeTime = 0;
			SummonBornEff = null;
			effid3 = 0;
			SummonBornType = 0;
		}
	
		void Start () 
		{			
			Init(1.0f);								
		}
		public void Init1()
		{
			// Integer-only form of Init with a speed factor of 1: 3000 x 50 / 1000 = 150.
			attack_cd_temp 		= attack_cd*att_cd_xi/1000;
			sing_time_temp 		= sing_time*att_cd_xi/1000;
			totalChanTime_temp 	= totalChanTime*att_cd_xi/1000;
			chanTime_temp 		= chanTime*att_cd_xi/1000;
			isDaduan 			= false;
		}

		public void Init(float sulv)
		{
			// The integer division runs before the speed factor is applied. Sing_time 2000,
			// att_cd_xi 50 and sulv 0.5 give 100 x 0.5 = 50, but a sing_time of 10 gives 500 /
			// 1000 = 0 at any speed.
			attack_cd_temp 		= (int)(attack_cd*att_cd_xi/1000 * sulv) ;
			sing_time_temp 		= (int)(sing_time*att_cd_xi/1000 * sulv);
			totalChanTime_temp 	= (int)(totalChanTime*att_cd_xi/1000 * sulv);
			chanTime_temp 		= (int)(chanTime*att_cd_xi/1000 * sulv);
			isDaduan 			= false;
		}

		public void InitLoop(float sulv)
		{
			// Resets only the two channel counters, leaving the attack and sing countdowns and
			// isDaduan as they are.
			totalChanTime_temp 	= (int)(totalChanTime*att_cd_xi/1000 * sulv) ;
			chanTime_temp 		= (int)(chanTime*att_cd_xi/1000 * sulv);
		}

		public void UpdateAtCd()
		{
			// One tick: the attack and sing counters always drop, and the channel counters only
			// move once sing has reached 0 or below.
			attack_cd_temp--;
			sing_time_temp--;
			
			if(sing_time_temp <= 0)
			{
				// The total stops at -1 while chanTime_temp keeps going negative. Example: sing 1
				// and total 0 become sing 0 and total -1 after one call, and later calls leave the
				// total at -1.
				if (totalChanTime_temp >= 0)
				{
					totalChanTime_temp--;
				}
				chanTime_temp--;
			}
		}


		public int GetAttackTime() 
		{
			return attack_cd_temp;
		}

		public int GetSingTime()
		{
			return sing_time_temp;
		}

		public int GetTotalChanTimetemp()
		{
			return totalChanTime_temp;
		}
		
		public int GetChanTimeTemp()
		{
			return chanTime_temp;
		}
		
		public void InitChanTime()
		{
			// Recomputes only the interval counter from its base time, with no speed factor.
			chanTime_temp = chanTime*att_cd_xi/1000;
		}
		
		public int GetAttCdXi(float sulv)
		{
			// Unlike Init, the math stays in float until the final cast: attack_cd 3000, att_cd_xi
			// 50 and sulv 1.5 give 225.
			return (int)(attack_cd * att_cd_xi * sulv / 1000.0f);
		}
		
		public int GetSingTimeXi(float sulv)
		{
			return (int)(sing_time * att_cd_xi * sulv / 1000.0f);
		}

        /// <summary>
        /// 特效共享的数据
        /// </summary>
        public int effid3
        {
            get;
            set;
        }
        public int HoldTarget
        {
            get;
            set;
        }
        public int DisablePowerSkill
        {
            get;
            set;
        }
        /// <summary>
        /// 拉近震镜编号
        /// </summary>
        public int CamEffectID
        {
            get;
            set;
        }
        public Vector3 GetCloseCamera()
        {
            return this.m_nCloseCamera;
        }
        public void SetCloseCamera(Vector3 n)
        {
            this.m_nCloseCamera = n;
        }
        /// <summary>
        /// 慢镜头参数
        /// </summary>
        /// <param name="nStayT"></param>
        /// <returns></returns>
        public int GetSlowCamera(out int nStayT)
        {
            // The first element is returned and the second goes out through nStayT; a null array
            // or one shorter than two yields 0 for both.
            nStayT = 0;

            if (m_arySlowCamera != null && m_arySlowCamera.Length >= 2)
            {
                nStayT = m_arySlowCamera[1];
                return m_arySlowCamera[0];
            }
            return 0;
        }
        public void SetSlowCamera(int[] nSlowCamera)
        {
            // Stores the caller's array itself, so later changes to it show up here.
            this.m_arySlowCamera = nSlowCamera;
        }
        //增加是否可以残留幻影
        //增加是否弹残影
        //增加残影的颜色 透明度设置
        public int CastCauseAfterImage
        {
            get;
            set;
        }
        public float[] AfterImageInfo
        {
            get;
            set;
        }
        public float[] AfterImageColor
        {
            get;
            set;
        }
        /// <summary>
        /// 投射物特效发射点位置
        /// </summary>
        public int BulFirePos
        {
            get;
            set;
        }
        /// <summary>
        /// 投射物飞向目标方位置
        /// </summary>
        public int BulHitTargetPos
        {
            get;
            set;
        }
        /// <summary>
        /// 是否走lua通道执行技能
        /// </summary>
        public byte LuaSurpport
        {
            get;
            set;
        }
        /// <summary>
        /// 吟唱数量
        /// </summary>
        public byte ChannCount
        {
            get;
            set;
        }
        /// <summary>
        /// 是否显示技能名
        /// </summary>
        public byte ShowSkillName
        {
            get;
            set;
        }
        /// <summary>
        /// 定制显示技能名
        /// </summary>
        public string SkillName
        {
            get;
            set;
        }
        /// <summary>
        /// 召唤编号
        /// </summary>
        public int SummonID
        {
            get;
            set;
        }
        public Vector3 SummonPos
        {
            get;
            set;
        }
        public int SummonLifeTime
        {
            get;
            set;
        }
        public List<string[]> SummonBornEff
        {
            get;
            set;
        }
        public byte SummonBornType
        {
            get;
            set;
        }
        public byte SummonProType
        {
            get;
            set;
        }
        /// <summary>
        /// Lua执行技能数据
        /// </summary>
        public string[] LuaCon
        {
            get;
            set;
        }
	}
}
