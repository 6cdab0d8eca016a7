/*
 * Base combat-unit component that owns a swappable model instance, plays its legacy animations,
 * simulates being launched into the air and landing, and swaps render shaders for floating,
 * normal, death-dissolve and outline looks. changeUnit destroys and re-instantiates m_Model, and
 * onModelChanged then caches that model's shader, main colour and shadow; renderObject and the
 * shader switches all read that cached model. A launch goes through OnFloatingEvent, which sets
 * the arc parameters and sets m_isRefresh. OnFloatingRefresh then steps the height by dt, calls
 * OnCallBackDown at the apex and clamps to the ground. OnFlyEnd resets everything and runs
 * OnCallBackFloor, which plays the break animation, spawns dust and reports airtime to the
 * ping-pong condition. Init must run before switch2DeathShader can use the shared noise material.
 */
using UnityEngine;

using System.Collections.Generic;



namespace UnitySystemConf {
    public class BaseUnitAIBase : MonoBehaviour {

        public int posNum = 1;
		public float closeCameraPX;
		public float closeCameraPY;
		public float closeCameraPZ;
		public float closeCameraRX;
		public float closeCameraRY;
		public float closeCameraRZ;
		public float closeCameraTime;
		public string cameraBk;
        public int attackType = 0;

        public int unit_id = -1;

        public float currentGrid;
        public GameObject gbt;
        public GameObject tagob;
        /// <summary>
        /// Constants of the launch arc: on a fresh launch the start speed is 0.5*1.3*6 = 3.9, the
        /// apex comes after 3.9/6 = 0.65 s, and the apex height is 3.9*0.65 - 0.5*6*0.65² = 1.2675.
        /// </summary>
        protected float m_TL = 1.3f;
        protected float m_Acc = 6.0f;

        public Vector3 player_forword;
        public bool isPaused = false;
        public bool isFightSt = false;

        public bool isTouchSkillState = false;

        public CharLockType eLockType;

        public float animation_time = 0;
        public bool isStartFrist = true;
        public bool isZhengDui;
        public GameObject bulletManager;
        public GameObject moveTaget;
        protected Quaternion m_DstRotation;
        public List<GameObject> m_StartEffs;

        public GameObject ft1;
        public GameObject ft2;
        public GameObject ft3;

        #region Protected internal fields
        protected bool m_Trigger = false;
        /// <summary>
        /// m_So is the height at which the current rise started, m_Sc is the apex height of the
        /// current rise, m_Su is the distance covered since the last direction change, and m_Vt
        /// holds the next step's speed.
        /// </summary>
        protected float m_Vo = 0, m_So = 0, m_Sx = 0, m_Sc = 0, m_Su = 0, m_Vt = 0; 						//速度v，以及每次位移s
        protected float m_Tx = 0; 	//时间t
        protected float m_MoveDisY = 0;
        /// <summary>
        /// The sign enters the speed update as m_Acc*dt*m_Dir, so speed shrinks while rising and
        /// grows while falling.
        /// </summary>
        protected int m_Dir = 1;	    	//-1:上升阶段，1：下降阶段
        protected bool m_First = true;
        /// <summary>
        /// Cached by onModelChanged from the first render object and restored by
        /// switch2NormalShader, which does nothing while this is null.
        /// </summary>
        private Shader m_shaderNormal = null;
        #endregion

        #region Public interface

        public const string UNIT_NORMAL_ANIMA = "fight_idle";
        public const string UNIT_ROTATION_ANIMA = "fight_idle";
        public const string UNIT_RUN_ANIMA = "run";
        public const string UNIT_WALK_ANIMA = "walk";
        public const string UNIT_CHASE_ANIMA = "fight_idle";
        public const string UNIT_ATTACK_ANIMA = "attack";
        public const string UNIT_DEAD_ANIMA = "dead_default";
        public const string UNIT_BEATTACK_ANIMA = "beattack";
        public const string UNIT_SPECIALIDLE_ANIMA = "specialidle";
        public const string UNIT_FLYDOWN_ANIMA = "befly_down";
        public const string UNIT_FLYUP_ANIMA = "befly_up";
        public const string UNIT_FLYBEATTACK_ANIMA = "beattack_fly";
        public const string UNIT_FLYDOWNBLEND_ANIMA = "befly_down_blend";
        public const string UNIT_BREAK_ANIMA = "break";
        public const string UNIT_BREAKDEAD_ANIMA = "break_dead";
        public const string UNIT_CITYIDLE_ANIMA = "city_idle";
        protected const string UNIT_VERIGO_ANIMA = "verigo";
        public const int UNIT_NORMAL = 0;
        public const int UNIT_ROTATION = 1;
        public const int UNIT_RUN = 2;
        public const int UNIT_CHASE = 3;
        public const int UNIT_ATTACK = 4;
        public const int UNIT_ATTACK_LOOP = 14;
        public const int UNIT_DEAD = 25;
       
        public float distanTp = 1000; //距离目标的距离
        /// <summary>
        /// Stays -1 until GetUpGird finds a target.
        /// </summary>
        public float offgird = -1;

        public int player_pos = 1;
        public bool isON = true;

        public bool isGunSkill{get;set;} 
        public int GunSklIdx{get;set;}
        public float animi_xi = 0.8f;
        public string animation_name = "Idle";

        public bool isOnceLife = false;
        public bool isSkill = false;
        public bool isSkill_kill = false;
        public int unit_statues = 0;
        public List<GameObject> skill_eff_list;
        public HeroProperty m_Pro;
        public RoleStates baseRs;
        protected BaseRole baseRole;
        protected BetterMain baseBt;
        protected BaseAttack baseAt;
        public const float gameGrid = 0.3f;
        protected const float biggameGrid = 0.3f;

        public string role_se;
        public string rolegunsound;
        public int isRunSt = 0; //是否在跑动 0 静止，1跑动

        public AudioSource se1;
        public AudioSource se2;
        public AudioSource se3;
        public int flystatue = 0;//0not fly 1 fly up 2 fly down
        /// <summary>
        /// True while the arc is being simulated; it is also what isFloating reports, so pausing
        /// makes the unit read as not floating.
        /// </summary>
        protected bool m_isRefresh = false;

        public bool isAttack = false; //是否在攻击
        public int player_sort;

        public int monstertype = 0;

        public enum TeamType
        {

            PlayerTeam,
            EmenyTeam,

        }

		/// <summary>
		/// Airtime summed by OnFloatingRefresh and reset only on a fresh launch, so repeated hits
		/// in mid-air extend one total; OnCallBackFloor publishes it to the ping-pong condition.
		/// </summary>
		private float m_fFloatTime;

        public TeamType myTeam = TeamType.PlayerTeam;

        protected bool m_isStarted = false;

        protected ObjectOption m_ObjOption = null;
        protected GameObject m_Model = null;
        protected Transform m_Shadow = null;
        /// <summary>
        /// 渲染对象
        /// </summary>
        public List<GameObject> renderObject
        {
            get
            {
                if (m_Model == null)
                    return null;

                ObjectOption objOpt = m_Model.GetComponent<ObjectOption>();
                if (objOpt == null)
                    return null;

				return objOpt.renderObject;
            }
        }
		public List<GameObject> effSing;
		public List<GameObject> effAttStopTemp;
		public List<GameObject> loopEffAtt;
        public Transform shadow
        {
            get
            {
                return m_Shadow;
            }
        }
        
        protected Color m_shadowClr = Color.white;

        public Transform RotTform
        {
            get
            {
                return transform;
            }
        }

        /// <summary>
        /// Effects bind to the model when one exists, otherwise to this unit's own transform.
        /// </summary>
        public Transform FollowEffBind
        {
            get
            {
                if (m_Model != null)
                    return m_Model.transform;

                return transform;
            }
        }
		/// <summary>
		/// Resource name of the dust effect spawned on landing by OnCallBackFloor.
		/// </summary>
		private string _yanchenEffectName = "common_yanchen01";
        public int BornEffectID{get;set;}
        public float BodyScale{get;set;}
        protected Vector3[] m_ptOgrBones = new Vector3[16];
        /// <summary>
        /// Zeroes the arc and sets m_First so the next OnFloatingEvent starts a full fresh launch
        /// instead of re-launching from the current height.
        /// </summary>
        protected void OnInitFloatingData()
        {
            m_Vo = 0;												//速度
            m_So = 0;												//第Tl秒时x轴的高度
            m_Sx = 0;												//第Tx秒时x轴的高度
            m_Sc = 0;												//最后高度
            m_Su = 0;												//每次位移
            m_Vt = 0;
            m_Tx = 0;
            m_Dir = 1;												//方向
            m_MoveDisY = 0f;
            m_First = true;
            m_Trigger = true;
        }

        /// <summary>
        /// Starts or extends the air arc and sets flystatue to 1 (rising).
        /// </summary>
        public void OnFloatingEvent()
        {
            flystatue = 1;
            m_isRefresh = true;

			var aniObj = getAnimation();
			if(null != aniObj)
			{
            	aniObj.Play(UNIT_FLYUP_ANIMA);
			}

            if (m_First)
            {
                m_First = false;
                m_Vo = 0.5f * m_TL * m_Acc;
                m_Tx = m_Vo / m_Acc;
                m_Sc = m_Vo * m_Tx - 0.5f * m_Acc * m_Tx * m_Tx;
                m_Dir = -1;
                m_fFloatTime = 0;
            }
            else
            {
                // Finds the current height: while rising, add the distance covered since the last
                // computation; while falling, it is the apex minus the distance fallen. Either way
                // the unit now rises again.
                if (m_Dir == -1)
                {
                    m_So += m_Su;
                }
                else
                {
                    m_So = m_Sc - m_Su;
                    m_Dir = -1;
                }

                // Equals m_TL/2 - m_So/(m_Acc*m_TL), so the higher the unit already is, the
                // shorter and slower its new rise. Example: at m_So = 0.39, m_Tx = 0.65 - 0.05 =
                // 0.6, m_Vo = 3.6, the added rise is 0.5*6*0.36 = 1.08, and the new apex m_Sc is
                // 1.47.
                m_Tx = (m_Acc * m_TL * m_TL - 2 * m_So) / (2 * m_Acc * m_TL);
                m_Vo = m_Acc * m_Tx;
                m_Sx = m_Vo * m_Tx - 0.5f * m_Acc * m_Tx * m_Tx;
                m_Sc = m_So + m_Sx;
                m_Su = 0;
            }

            m_Trigger = true;
        }

        /// <summary>
        /// Per-frame integration of the arc, applied to the model's transform if present, else to
        /// this one.
        /// </summary>
        protected void OnFloatingRefresh(float dt)
        {
			m_fFloatTime += dt;
            // Speed near zero while m_Trigger is set marks the apex. The direction flips to
            // falling, the counters restart from zero, and OnCallBackDown fires once, because
            // m_Trigger is cleared until the next OnFloatingEvent.
            if (m_Vo <= 0.01f && m_Trigger)
            {
                m_Trigger = false;
                m_Su = 0;
                m_So = 0;
                m_Dir = 1;

                OnCallBackDown();
            }

            m_Vt = m_Vo + m_Acc * dt * m_Dir;											//速度= 速度 + 加速度 * 时间
            m_MoveDisY = m_Vo * dt + 0.5f * m_Acc * dt * dt * m_Dir;	//移动距离
            m_Vo = m_Vt;
            m_Su += m_MoveDisY;																//位移累加
            // m_MoveDisY is a distance in the current direction; multiplying by -m_Dir turns it
            // into an upward offset while rising and a downward one while falling.
            float offsetY = m_MoveDisY * m_Dir * -1;
            Transform tForm = transform;
            if (m_Model != null)
                tForm = m_Model.transform;

            Vector3 ps = tForm.position;
            ps.y += offsetY;
            // Truncates y to four decimals via the int cast, e.g. 1.23456789 becomes 1.2345.
            int tmp = (int)(ps.y * 10000f);
            ps.y = tmp / 10000.0f;
            // Landing: clamp to ground and stop. The first flight special state on this object has
            // its remaining time capped at 0.02 so it ends almost at once, then per-frame floating
            // stops.
            if (ps.y < 0)
            {
                ps.y = 0;
                m_Vo = 0;
                RoleStates rs = GetComponent<RoleStates> ();
                for (int i = 0; i < rs.stateList.Count; i++) {
                    StateBase state = rs.stateList [i];
                    int spckind = (int)state.m_effectInfo.m_Value0;
                    if (state.m_effectInfo.m_OperEnum == (int)OperateType.OT_STATE && spckind == (int)StateLogic.Enum_Special.flight) {
                        if (state.chanTatolTime > 0.02f) {
                            state.chanTatolTime = 0.02f;
                        }
                        break;
                    }
                }
                m_isRefresh = false;
            }

            tForm.position = ps;
        }

        /// <summary>
        /// Linear search of baseRs for a state whose operate type equals oper and whose Value0
        /// truncated to int equals spckind; false when baseRs is unset.
        /// </summary>
        protected bool isOwnState(int oper, int spckind)
        {
            if (null == baseRs) {
                return false;
            }
            int i = 0;
            for (int c = baseRs.stateList.Count; i < c; i++) {
                StateBase state = baseRs.stateList [i];
                int _spckind = (int)state.m_effectInfo.m_Value0;
                if (state.m_effectInfo.m_OperEnum == oper && _spckind == spckind) {
                    return true;
                }
            }
            return false;
        }

        public void OnPausedStart()
        {
            m_isRefresh = false;
        }

        public void OnPausedEnd()
        {
            m_isRefresh = true;
        }

        public bool isFloating()
        {
            return m_isRefresh;
        }

        /// <summary>
        /// Snaps the unit back to ground height, clears the arc so the next launch is fresh, then
        /// runs the floor callback.
        /// </summary>
        public void OnFlyEnd()
        {
            flystatue = 0;
            Transform tForm = transform;
            if (m_Model != null)
                tForm = m_Model.transform;
            tForm.position = new Vector3(tForm.position.x, 0, tForm.position.z);
            OnInitFloatingData();
            OnCallBackFloor();
        }

        /// <summary>
        /// Marks the falling phase; ClampForever holds the blend's last frame until another
        /// animation replaces it. Does nothing more if the clip is missing.
        /// </summary>
        protected virtual void OnCallBackDown()
        {
            flystatue = 2;
			var animation = getAnimation();
            if (!animation || animation[UNIT_FLYDOWNBLEND_ANIMA] == null)
                return;
            animation[UNIT_FLYDOWNBLEND_ANIMA].wrapMode = WrapMode.ClampForever;
            animation.CrossFade(UNIT_FLYDOWNBLEND_ANIMA);
        }

        /// <summary>
        /// Landing reaction; also stops floating even if the arc was still running.
        /// </summary>
        protected virtual void OnCallBackFloor()
        {
			var animation = getAnimation();
			if (animation && animation[UNIT_BREAK_ANIMA] != null)
            	animation.Play(UNIT_BREAK_ANIMA);


            m_isRefresh = false;
			CreateFloorEffect(Game.ResourceManager.Instance.TryGetResObj(_yanchenEffectName));

			// When the ping-pong objective is watched, the airtime is shown in the view. An enemy
			// that stayed up at least the goal time may satisfy the map's condition, which ends
			// the fight as a win.
			if(EctypeCondition.s_WatchPingPong)
			{
				EctypeCondition.s_FloatTime = m_fFloatTime;
				EctypeCondition.freshView(EctypeConditionType.PingPong);
				if(m_fFloatTime >= EctypeCondition.s_FloatTimeGoal && myTeam == TeamType.EmenyTeam)
				{
					if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition,EctypeConditionType.PingPong))
					{
						baseBt.ForceTerminate(SituationType.Req_Win);
					}
				}
			}
        }

        /// <summary>
        /// Needs a BaseUnitAI on the same object for its foot anchor; the dust is spawned there,
        /// turned to the unit's yaw minus 90 degrees, and not parented.
        /// </summary>
        private void CreateFloorEffect(Object obj)
        {
            BaseUnitAI ai = GetComponent<BaseUnitAI>();
            var ot = ai.getOOption();
            if (null == obj || null == ot)
                return;
            Object.Instantiate(obj, ot.pos_Foot.position, Quaternion.Euler(new Vector3(0, RotTform.rotation.eulerAngles.y - 90, 0)));
        }

        /// <summary>
        /// Only computes a facing (yaw -90 if the target is at or left of this unit on x, else 90)
        /// into player_forword; it does not rotate anything.
        /// </summary>
        public void TrunSelf()
        {
            if (tagob != null)
            {
                if (tagob.transform.position.x <= transform.position.x)
                    player_forword = new Vector3(0, -90, 0);
                else
                    player_forword = new Vector3(0, 90, 0);
            }
        }


	
		/// <summary>
		/// Re-caches per-model render data: shader and main colour from the first render object
		/// (white if the material has no _Color), ObjectOption, shadow child and layer. Then it
		/// shows the shadow and caches its colour when bShadowOn is false, and hides it when
		/// bShadowOn is true.
		/// </summary>
		virtual protected void onModelChanged()
		{
            m_Shadow = null;
            if (renderObject != null && renderObject.Count > 0)
            {
                m_shaderNormal = renderObject [0].renderer.material.shader;
                if (renderObject [0].renderer.material.HasProperty ("_Color")) {
                    m_mainColor = renderObject [0].renderer.material.color;
                } else {
                    m_mainColor = new Color (1, 1, 1);
                }
            }
            m_shadowClr = Color.white;
			if(m_Model != null)
			{
                m_ObjOption = m_Model.GetComponent<ObjectOption>();
				m_Shadow = m_Model.transform.FindChild("Shadow");

                gameObject.layer = m_Model.layer;
			}
            HitBlush tempHitBlush = GetComponent<HitBlush>();
            if(tempHitBlush)
            {
                tempHitBlush.Initialization();
            }

            if (PreformanceStrategy.Instance.bShadowOn)
            {
                Transform tempShadowTransform = m_Model.transform.FindChild("Shadow");
                if (tempShadowTransform != null)
                {
                    tempShadowTransform.gameObject.SetActive(false);
                }
            }
            else
            {
                Transform tempShadowTransform = m_Model.transform.FindChild("Shadow");
                if (tempShadowTransform != null)
                {
                    m_shadowClr = tempShadowTransform.gameObject.renderer.material.color;
                    tempShadowTransform.gameObject.SetActive(true);
                }
            }
		}

		#region Model process

		public Color m_mainColor = Color.white;

		/// <summary>
		/// Loads the dissolve reference object once into the static s_NoiseObj shared by every unit
		/// and keeps it inactive. If the resource is missing it stays null and a later Init tries
		/// again.
		/// </summary>
		public virtual void Init(BetterMain bm)
		{
			if(m_Model != null)
				m_ObjOption = m_Model.GetComponent<ObjectOption>();

			if(null == s_NoiseObj)
			{
				GameObject refObj = Game.ResourceManager.Instance.TryGetResObj("esfog_dissolve") as GameObject;
				if(null == refObj)
					return;
				s_NoiseObj = Object.Instantiate(refObj) as GameObject;
				s_NoiseObj.SetActive(false);
			}
		}

        public void Start()
        {
            m_isStarted = true;
        }

		/// <summary>
		/// Once a unit is UNIT_DEAD (25) its status can no longer change.
		/// </summary>
		public void SetStates(int statues)
		{
            if (unit_statues != UNIT_DEAD)
            {
                unit_statues = statues;
            }
		}

        /// <summary>
        /// Grid distance from this unit to its target, positive when the target's grid is larger;
        /// the target must carry BaseUnitAIBase.
        /// </summary>
        public void GetUpGird()
        {
            if(tagob!=null)
                offgird = tagob.GetComponent<BaseUnitAIBase>().currentGrid - currentGrid;
        }


		/// <summary>
		/// Spawns an effect at the point the effect's own EffPosSet names on the target, using the
		/// target's x, this unit's y and the target's z minus 0.4. It parents the effect to the
		/// target so it follows, and returns null when the effect has no PartoceSystemManager.
		/// </summary>
		public GameObject StartEff_zhi(GameObject ob,GameObject tagob)
		{
			PartoceSystemManager script = ob.GetComponent<PartoceSystemManager>();
			if(null == script)
				return null;

			var posDef = ((PartoceSystemManagerBase)script).EffPosSet;
			var tgtAI = tagob.GetComponent<BaseUnitAI>();
			var pos = tgtAI.PosDef2Transform(posDef);

			GameObject obj = (GameObject)Object.Instantiate(ob, new Vector3(pos.position.x, transform.position.y, pos.position.z-0.4f), ob.transform.rotation);

			obj.transform.parent = tagob.transform;
			return obj;
		}

		#endregion
		/// <summary>
		/// Gives each render object's main material a white rim-lit look. It stops at the first
		/// object already using that shader and treats the set as switched already.
		/// </summary>
		protected void switch2FloatingShader()
		{
            if (null == m_Model || renderObject == null)
                return;
            Shader shader = Shader.Find("Custom/LightShader1");
            if (shader == null)
                return;
            Color ccWhite = Color.white;
            Color rimColor = new Color(1, 0.78039217f, 0.3882353f, 1);
            foreach (GameObject item in renderObject)
            {
                if (item != null)
                {
                    Shader oriShader = item.renderer.material.shader;
                    if (oriShader.name == "Custom/LightShader1")
                        return;
                    item.renderer.material.shader = shader;
                    item.renderer.material.color = ccWhite;
                    item.renderer.material.SetColor("_RimColor", rimColor);
                    item.renderer.material.SetFloat("_RimWidth", 0.5f);
                }
            }
		}
		
		/// <summary>
		/// Restores the cached normal shader and main colour on every material of every render
		/// object, and the cached shadow colour.
		/// </summary>
		protected void switch2NormalShader()
		{
            if (m_shaderNormal == null || m_Model == null || renderObject == null)
                return;
            foreach (GameObject item in renderObject)
            {
                if (item != null)
                {
                    Material[] mats = item.renderer.materials;
                    for (int i = 0; i < mats.Length; ++i)
                    {
                        mats[i].shader = m_shaderNormal;
                        mats[i].color = m_mainColor;
                    }
                }
            }
            if (shadow != null)
            {
                shadow.gameObject.renderer.material.color = m_shadowClr;
            }
		}

		private static GameObject s_NoiseObj = null;
		/// <summary>
		/// Returns true without changes when body burning is disabled, and false when the shader,
		/// model or render objects are missing. Otherwise it dissolves every material at amount
		/// 0.2, with edge settings from s_NoiseObj when it has a material.
		/// </summary>
		protected bool switch2DeathShader()
		{
            if (!CGMCmd.s_EnableBurnBody)
				return true;
			
			
			Shader shader = Shader.Find("Esfog/Dissolve");
			if(null == shader || null == m_Model || renderObject == null)
				return false;


			Texture tex1 = null,tex2 = null;
			Color color = Color.black;
			float width = 0.5f;
			if(null != s_NoiseObj && s_NoiseObj.renderer != null && s_NoiseObj.renderer.material != null)
			{
				tex2 = s_NoiseObj.renderer.material.GetTexture("_NoiseTex");
				color = s_NoiseObj.renderer.material.GetColor("_EdgeColor");
				width = s_NoiseObj.renderer.material.GetFloat("_EdgeWidth");
			}

			foreach (GameObject item in renderObject)
			{
				if(item != null)
				{
					Material[] mats = item.renderer.materials;
					for(int i = 0; i < mats.Length; ++i)
					{
						// Read before the shader is replaced so the MatCap texture carries over to
						// the dissolve shader.
						tex1 = mats[i].GetTexture("_MatCap");
						mats[i].shader = shader;
						mats[i].SetFloat("_Amount", 0.2f);
						mats[i].SetTexture("_MatCap", tex1);
						if(null != s_NoiseObj && s_NoiseObj.renderer != null && s_NoiseObj.renderer.material != null)
						{
							mats[i].SetFloat("_EdgeWidth", width);
							mats[i].SetColor("_EdgeColor", color);
							mats[i].SetTexture("_NoiseTex", tex2);
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Outlines every material of every render object with width 0.017; false when the shader
		/// or model is missing.
		/// </summary>
		protected bool switch2OutlineAnimShader()
		{
			Shader shader = Shader.Find("MatCap/Detail Outlined");
			if(null == shader)
				return false;
            if (null == m_Model || renderObject == null)
                return false;

            foreach (GameObject item in renderObject)
            {
                if (item != null)
                {
                    Material[] mats = item.renderer.materials;
                    for (int i = 0; i < mats.Length; ++i)
                    {
                        mats[i].shader = shader;
                        mats[i].SetFloat("_Outline", 0.017f);
                    }
                }
            }
			return true;
		}

		/// <summary>
		/// Returns the current model unchanged when the name is empty or no prefab comes back at
		/// once. OnPrefabLoaded is passed as the loader callback, and that path rebuilds with
		/// BodyScale rather than the scale argument.
		/// </summary>
		public GameObject changeUnit(string unitName, float scale = 1f)
		{
			if(!ComFunc.isStringValued(unitName))
				return m_Model;

			GameObject profab = null;
			if(myTeam == TeamType.PlayerTeam && baseRs && baseRs.isplayer)
			{
				profab = Game.ResourceManager.Instance.TryGetResObj(unitName, OnPrefabLoaded) as GameObject;
			}
			else
			{
				profab = Game.ResourceManager.Instance.TryGetResObj(unitName, OnPrefabLoaded) as GameObject;
			}

			if(null == profab)
				return m_Model;
			
			changeUnit(profab, scale);
			return m_Model;
		}

		private GameObject changeUnit(GameObject profab, float scale = 1f)
		{
			// Unity's overloaded equality makes this true for a destroyed component, e.g. when a
			// load callback arrives after the unit is gone.
			if(null == this)
				return null;
			if(null == profab || null == gameObject)
				return null;
			if(m_Model != null)	
			{
				GameObject.Destroy(m_Model);
				m_Model = null;
			}
			// Parenting keeps world position, so the local position and rotation are reset
			// afterwards. A model's PosFix then overrides the zero offset. Scale multiplies the
			// prefab's own local scale.
			m_Model = Object.Instantiate(profab, Vector3.zero, Quaternion.identity) as GameObject;
			Vector3 sc = m_Model.transform.localScale * scale;
			m_Model.transform.localScale = sc;
			
			m_Model.transform.parent = gameObject.transform;
			m_Model.transform.localPosition = Vector3.zero;
			m_Model.transform.localRotation = Quaternion.identity;

			var mo = m_Model.GetComponent<ObjectOption>();
			if(null != mo)
			{
				m_Model.transform.localPosition = mo.PosFix;
				mo.NeedRegEvent = true;
			}

            onModelChanged();
            return m_Model;
		}

		private void OnPrefabLoaded(Object obj)
		{
			changeUnit(obj as GameObject, BodyScale);
		}

		/// <summary>
		/// Returns the first playing state, skipping looping states unless their name contains
		/// "attack". A unit that only idles or runs therefore yields null.
		/// </summary>
		public AnimationState getCurrentAniState()
		{
			var animation = getAnimation();
            if (animation == null)
                return null;

            foreach(AnimationState state in animation)
            {
                if (state.wrapMode == WrapMode.Loop && !state.name.Contains(UNIT_ATTACK_ANIMA))
                    continue;
                if (animation.IsPlaying(state.name))
                {
                    return state;
                }
            }
            return null;
		}

		/// <summary>
		/// True when no qualifying state plays, e.g. during a looping run, or when the current one
		/// has this name.
		/// </summary>
		public bool isPlayingAnim(string name)
		{
			var anim = getCurrentAniState();
			if(null == anim || anim.name == name)
				return true;
			return false;
		}

		/// <summary>
		/// Sets the wrap mode before Play; false when there is no Animation, the name is empty or
		/// the clip is missing.
		/// </summary>
		public bool playAnim(string name, WrapMode mode)
		{
			var animation = getAnimation();
            if (animation == null)
                return false;
			if(!ComFunc.isStringValued(name))
				return false;
			if(animation[name] == null)
				return false;
			animation[name].wrapMode = mode;
			animation.Play(name);
            return true;
		}

		/// <summary>
		/// Prefers an Animation on this object over one on the model.
		/// </summary>
		public Animation getAnimation()
		{
			if(this.animation != null)
				return this.animation;
			if(m_Model != null && m_Model.animation != null)
				return m_Model.animation;
			return null;
		}

        #endregion
		}
}
