/*
 * Freezes and resumes battle units and hit effects around a skill. OnPauseAI records the attacker,
 * gathers all players and the current wave's enemies into the static m_RoleArray, pauses each of
 * them except the attacker through OnRoleAction(false), and halts the hit effects. OnResetAI walks
 * that same array to resume the units with OnRoleAction(true), restarts the effects and clears the
 * attacker list. A pause is therefore undone only by the matching reset. The animation helpers
 * look up states by name on the legacy Animation component.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleActionEvent : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Snapshot filled by OnPauseAI and read by OnResetAI. It keeps the units from the latest
    /// pause.
    /// </summary>
    private static BaseUnitAI[] m_RoleArray;
    /// <summary>
    /// Every object passed to OnPauseAI is appended here, and the list is emptied only by
    /// OnResetAI.
    /// </summary>
    private static List<GameObject> m_AttackObjList = new List<GameObject>();

    /// <summary>
    /// 获取当前正在播放动画状态
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string GetCurreAnimitionName(GameObject obj)
    {
        if (obj == null)
        {
            return string.Empty;
        }

        // Returns the first state, in enumeration order, that IsPlaying reports. It returns an
        // empty string for a null object or when nothing is playing.
        foreach (AnimationState state in obj.animation)
        {
            if(obj.animation.IsPlaying(state.name)){
                return state.name;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 是否存在指定动画名称
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool isExsitAnimationName(GameObject obj, string name){
        foreach (AnimationState state in obj.animation)
        {
            // Exact, case-sensitive comparison with each state's name.
            if(state.name == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 播放角色动作
    /// </summary>
    /// <param name="obj">需要播放的游戏对象</param>
    /// <param name="isOk">true表示[时间流]，false表示[时间停止，不再所住行为的其他角色继续行动]</param>
    public static void OnRoleAction(GameObject obj, bool isOk)
    {
        if (isOk)
        {
            RoleStates role = obj.GetComponent<RoleStates>();
            BaseUnitAI roleAi = obj.GetComponent<BaseUnitAI>();
            // Flying units get OnPausedEnd in addition to the common resume steps.
            if (role.isFlight)
            {
                roleAi.OnPausedEnd();
            }

            roleAi.OnPlaySameEffect();

			Animation ani = roleAi.getAnimation();
		    if(null != ani){
				foreach (AnimationState state in ani)
		        {
					// The pause sets speed 0 instead of stopping, so clips keep their time, and
					// restoring 1 resumes them where they were.
					ani[state.name].speed = 1f;
		        }
			}
			
            roleAi.isFightSt = true;

            // A moving unit's isPaused flag is left unchanged.
            if (!role.isMoving)
            {
                roleAi.isPaused = false;
            }
        }
        else
        {
            BaseUnitAI roleAi = obj.GetComponent<BaseUnitAI>();
            roleAi.OnPausedStart();
            roleAi.OnPausedSameEffect();

			Animation ani = roleAi.getAnimation();
			if(null != ani){
				foreach (AnimationState state in ani)
		        {
					ani[state.name].speed = 0f;
		        }
			}

            roleAi.isPaused = true;
            roleAi.isFightSt = false;
        }
    }

    /// <summary>
    /// Most recent attacker. A second OnPauseAI overwrites it, and OnResetAI then skips only that
    /// one.
    /// </summary>
    private static GameObject m_AttackObj;
	public static GameObject getAttackObj(){ return m_AttackObj; }
    /// <summary>
    /// 暂停AI
    /// </summary>
    /// <param name="p_AttackObj">攻击角色对象</param>
    public static void OnPauseAI(GameObject p_AttackObj)
    {
        m_AttackObj = p_AttackObj;
        m_AttackObjList.Add(p_AttackObj);
        // A null attacker is accepted: no unit is skipped, so every unit is paused.
        if (m_AttackObj)
        {
            BaseUnitAI ai = m_AttackObj.GetComponent<BaseUnitAI>();
            ai.isTouchSkillState = true;
        }

        BetterMain main = GameObject.FindObjectOfType(typeof(BetterMain)) as BetterMain;
        
		{
        	// curreWave is 1-based. With 3 players and 4 enemies in wave 2 (emenyAllList[1]), the
        	// array has 7 slots, with players at 0 to 2 and enemies at 3 to 6.
        	int rlen = main.playerList.Count;
        	int elen = main.emenyAllList[main.curreWave - 1].emenyList.Count;
        	m_RoleArray = new BaseUnitAI[rlen + elen];
        	main.playerList.CopyTo(m_RoleArray);
        	main.emenyAllList[main.curreWave - 1].emenyList.CopyTo(m_RoleArray, rlen);
		}

        for (int j = 0; j < m_RoleArray.Length; j++)
        {
            if (null != m_RoleArray[j])
            {
                // The attacker is skipped so it keeps acting while everyone else is frozen.
                if (m_AttackObj != null && m_AttackObj == m_RoleArray[j].gameObject)
                {
                    continue;
                }
                OnRoleAction(m_RoleArray[j].gameObject, false);
            }
        }


        // Hit effects are halted three ways: legacy animations stopped, Animators set to speed 0
        // and particles paused.
        for (int i = 0; i < main.m_ListHitEffects.Count; i++)
        {
            if (main.m_ListHitEffects[i])
            {
                Animation[] ans = main.m_ListHitEffects[i].GetComponentsInChildren<Animation>();
                for (int j = 0; j < ans.Length; j++)
                {
                    ans[j].Stop();
                }
                Animator[] aniors = main.m_ListHitEffects[i].GetComponentsInChildren<Animator>();
                for (int j = 0; j < aniors.Length; j++)
                {
                    aniors[j].speed = 0f;
                }
                ParticleSystem[] pss = main.m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>();
                for (int j = 0; j < pss.Length; j++)
                {
                    pss[j].Pause();
                }
            }
        }
    }
    /// <summary>
    /// 重置角色AI
    /// </summary>
    public static void OnResetAI()
    {
        ObjectManager.OnDeleteMaskPlane();
        ObjectManager.OnDeleteCamera();
        if (m_RoleArray != null)
        {
            for (int i = 0; i < m_RoleArray.Length; i++)
            {
                if (null != m_RoleArray[i])
                {
                    // The attacker is skipped again here, so its isTouchSkillState is not cleared
                    // by this loop.
                    if (m_AttackObj != null && m_AttackObj == m_RoleArray[i].gameObject)
                    {
                        continue;
                    }
                    
                    BaseUnitAI ai = m_RoleArray[i].GetComponent<BaseUnitAI>();
                    ai.isTouchSkillState = false;
                    OnRoleAction(m_RoleArray[i].gameObject, true);
                }
            }
        }

        BetterMain main = GameObject.FindObjectOfType(typeof(BetterMain)) as BetterMain;
        for (int i = 0; i < main.m_ListHitEffects.Count; i++)
        {
            if (main.m_ListHitEffects[i])
            {
                Animation[] ans = main.m_ListHitEffects[i].GetComponentsInChildren<Animation>();
                for (int j = 0; j < ans.Length; j++)
                {
                    // Stop in OnPauseAI rewinds legacy animations, so Play here starts the default
                    // clip over rather than resuming it.
                    ans[j].Play();
                }
                Animator[] aniors = main.m_ListHitEffects[i].GetComponentsInChildren<Animator>();
                for (int j = 0; j < aniors.Length; j++)
                {
                    aniors[j].speed = 1f;
                }
                ParticleSystem[] pss = main.m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>();
                for (int j = 0; j < pss.Length; j++)
                {
                    pss[j].Play();
                }
            }
        }
        // Clearing the list here is what pairs one reset with the pauses before it.
        m_AttackObjList.Clear();
    }


    #region 播放技能摄像机
    /// <summary>
    /// 角色摄像机聚焦（播放技能） 
    /// </summary>
    /// <param name="go">角色游戏对象</param>
    /// <param name="pos">角色摄像机相对角色的位置</param>
    /// <param name="rot">角色摄像机相对角色的旋转</param>
    public static void OnCameraFocus(GameObject go, Vector3 pos, Vector3 rot)
    {
        ObjectManager.OnModificationLayer(go, 19, -1);
    }

    public static void OnDestroyCamera()
    {

    }
}
#endregion
