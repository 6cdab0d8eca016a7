/*
 * Exposes the UnitySystemConf.BaseUnitAIBase component to Lua scripts through the LuaScriptMgr
 * bridge. Register hands the library two tables keyed by Lua-visible names: one of callable
 * methods and one of fields, where each field pairs a getter callback with a setter callback or
 * null. Every instance getter and setter reads the target object from stack slot 1 and checks it.
 * Each then moves one value between the Lua stack and that object. Method callbacks check the
 * argument count, convert each argument from its slot in order, call the component and push at
 * most one result. The callbacks share only the static classType and keep no state between calls,
 * but none of these names resolve in Lua until Register has run on that Lua state.
 */
using LuaInterface;

public class UnitySystemConf_BaseUnitAIBaseWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes. It names the same type that Register passes to
	/// RegisterLib, so the Lua table and the Type object Lua can ask for describe the same class.
	/// </summary>
	private static System.Type classType = typeof(UnitySystemConf.BaseUnitAIBase);

	/// <summary>
	/// Must be given the handle of the Lua state that will use the binding. Until it runs on that
	/// state, the UnitySystemConf.BaseUnitAIBase table and every name listed below are unknown to
	/// scripts there.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// The first array maps method names to callbacks. "New" goes to a creator that always
		// raises an error, and "__eq" goes to Lua_Eq, the metamethod Lua consults for ==. The
		// second array maps fields. An entry whose setter is null has only a getter: the UNIT_*
		// constants, gameGrid, renderObject, shadow, RotTform and FollowEffBind. MonoBehaviour is
		// passed last as the base type.
		LuaScriptMgr.RegisterLib(L, "UnitySystemConf.BaseUnitAIBase", typeof(UnitySystemConf.BaseUnitAIBase), new LuaMethod[]
		{
			new LuaMethod("OnFloatingEvent", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.OnFloatingEvent)),
			new LuaMethod("OnPausedStart", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.OnPausedStart)),
			new LuaMethod("OnPausedEnd", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.OnPausedEnd)),
			new LuaMethod("isFloating", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.isFloating)),
			new LuaMethod("OnFlyEnd", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.OnFlyEnd)),
			new LuaMethod("TrunSelf", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.TrunSelf)),
			new LuaMethod("Init", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.Init)),
			new LuaMethod("Start", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.Start)),
			new LuaMethod("SetStates", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.SetStates)),
			new LuaMethod("GetUpGird", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.GetUpGird)),
			new LuaMethod("StartEff_zhi", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.StartEff_zhi)),
			new LuaMethod("changeUnit", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.changeUnit)),
			new LuaMethod("getCurrentAniState", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.getCurrentAniState)),
			new LuaMethod("isPlayingAnim", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.isPlayingAnim)),
			new LuaMethod("playAnim", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.playAnim)),
			new LuaMethod("getAnimation", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.getAnimation)),
			new LuaMethod("New", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap._CreateUnitySystemConf_BaseUnitAIBase)),
			new LuaMethod("GetClassType", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.Lua_Eq))
		}, new LuaField[]
		{
			new LuaField("UNIT_NORMAL_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_NORMAL_ANIMA), null),
			new LuaField("UNIT_ROTATION_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_ROTATION_ANIMA), null),
			new LuaField("UNIT_RUN_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_RUN_ANIMA), null),
			new LuaField("UNIT_WALK_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_WALK_ANIMA), null),
			new LuaField("UNIT_CHASE_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_CHASE_ANIMA), null),
			new LuaField("UNIT_ATTACK_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_ATTACK_ANIMA), null),
			new LuaField("UNIT_DEAD_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_DEAD_ANIMA), null),
			new LuaField("UNIT_BEATTACK_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_BEATTACK_ANIMA), null),
			new LuaField("UNIT_SPECIALIDLE_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_SPECIALIDLE_ANIMA), null),
			new LuaField("UNIT_FLYDOWN_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_FLYDOWN_ANIMA), null),
			new LuaField("UNIT_FLYUP_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_FLYUP_ANIMA), null),
			new LuaField("UNIT_FLYBEATTACK_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_FLYBEATTACK_ANIMA), null),
			new LuaField("UNIT_FLYDOWNBLEND_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_FLYDOWNBLEND_ANIMA), null),
			new LuaField("UNIT_BREAK_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_BREAK_ANIMA), null),
			new LuaField("UNIT_BREAKDEAD_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_BREAKDEAD_ANIMA), null),
			new LuaField("UNIT_CITYIDLE_ANIMA", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_CITYIDLE_ANIMA), null),
			new LuaField("UNIT_NORMAL", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_NORMAL), null),
			new LuaField("UNIT_ROTATION", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_ROTATION), null),
			new LuaField("UNIT_RUN", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_RUN), null),
			new LuaField("UNIT_CHASE", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_CHASE), null),
			new LuaField("UNIT_ATTACK", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_ATTACK), null),
			new LuaField("UNIT_ATTACK_LOOP", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_ATTACK_LOOP), null),
			new LuaField("UNIT_DEAD", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_UNIT_DEAD), null),
			new LuaField("gameGrid", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_gameGrid), null),
			new LuaField("m_Pro", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_m_Pro), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_m_Pro)),
			new LuaField("baseRs", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_baseRs), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_baseRs)),
			new LuaField("role_se", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_role_se), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_role_se)),
			new LuaField("rolegunsound", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_rolegunsound), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_rolegunsound)),
			new LuaField("isRunSt", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isRunSt), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isRunSt)),
			new LuaField("isAttack", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isAttack), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isAttack)),
			new LuaField("monstertype", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_monstertype), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_monstertype)),
			new LuaField("isOnceLife", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isOnceLife), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isOnceLife)),
			new LuaField("posNum", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_posNum), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_posNum)),
			new LuaField("unit_id", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_unit_id), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_unit_id)),
			new LuaField("isSkill", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isSkill), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isSkill)),
			new LuaField("isSkill_kill", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isSkill_kill), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isSkill_kill)),
			new LuaField("unit_statues", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_unit_statues), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_unit_statues)),
			new LuaField("skill_eff_list", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_skill_eff_list), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_skill_eff_list)),
			new LuaField("se1", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_se1), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_se1)),
			new LuaField("se2", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_se2), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_se2)),
			new LuaField("se3", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_se3), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_se3)),
			new LuaField("flystatue", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_flystatue), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_flystatue)),
			new LuaField("player_pos", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_player_pos), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_player_pos)),
			new LuaField("player_sort", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_player_sort), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_player_sort)),
			new LuaField("myTeam", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_myTeam), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_myTeam)),
			new LuaField("effSing", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_effSing), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_effSing)),
			new LuaField("effAttStopTemp", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_effAttStopTemp), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_effAttStopTemp)),
			new LuaField("loopEffAtt", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_loopEffAtt), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_loopEffAtt)),
			new LuaField("closeCameraPX", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_closeCameraPX), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_closeCameraPX)),
			new LuaField("closeCameraPY", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_closeCameraPY), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_closeCameraPY)),
			new LuaField("closeCameraPZ", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_closeCameraPZ), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_closeCameraPZ)),
			new LuaField("closeCameraRX", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_closeCameraRX), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_closeCameraRX)),
			new LuaField("closeCameraRY", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_closeCameraRY), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_closeCameraRY)),
			new LuaField("closeCameraRZ", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_closeCameraRZ), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_closeCameraRZ)),
			new LuaField("closeCameraTime", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_closeCameraTime), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_closeCameraTime)),
			new LuaField("cameraBk", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_cameraBk), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_cameraBk)),
			new LuaField("attackType", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_attackType), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_attackType)),
			new LuaField("currentGrid", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_currentGrid), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_currentGrid)),
			new LuaField("gbt", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_gbt), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_gbt)),
			new LuaField("tagob", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_tagob), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_tagob)),
			new LuaField("player_forword", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_player_forword), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_player_forword)),
			new LuaField("isON", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isON), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isON)),
			new LuaField("isPaused", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isPaused), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isPaused)),
			new LuaField("isFightSt", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isFightSt), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isFightSt)),
			new LuaField("isTouchSkillState", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isTouchSkillState), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isTouchSkillState)),
			new LuaField("eLockType", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_eLockType), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_eLockType)),
			new LuaField("animation_time", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_animation_time), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_animation_time)),
			new LuaField("animation_name", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_animation_name), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_animation_name)),
			new LuaField("distanTp", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_distanTp), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_distanTp)),
			new LuaField("offgird", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_offgird), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_offgird)),
			new LuaField("animi_xi", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_animi_xi), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_animi_xi)),
			new LuaField("isStartFrist", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isStartFrist), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isStartFrist)),
			new LuaField("isZhengDui", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isZhengDui), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isZhengDui)),
			new LuaField("bulletManager", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_bulletManager), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_bulletManager)),
			new LuaField("moveTaget", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_moveTaget), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_moveTaget)),
			new LuaField("m_StartEffs", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_m_StartEffs), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_m_StartEffs)),
			new LuaField("ft1", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_ft1), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_ft1)),
			new LuaField("ft2", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_ft2), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_ft2)),
			new LuaField("ft3", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_ft3), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_ft3)),
			new LuaField("m_mainColor", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_m_mainColor), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_m_mainColor)),
			new LuaField("isGunSkill", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_isGunSkill), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_isGunSkill)),
			new LuaField("GunSklIdx", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_GunSklIdx), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_GunSklIdx)),
			new LuaField("renderObject", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_renderObject), null),
			new LuaField("shadow", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_shadow), null),
			new LuaField("RotTform", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_RotTform), null),
			new LuaField("FollowEffBind", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_FollowEffBind), null),
			new LuaField("BornEffectID", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_BornEffectID), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_BornEffectID)),
			new LuaField("BodyScale", new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.get_BodyScale), new LuaCSFunction(UnitySystemConf_BaseUnitAIBaseWrap.set_BodyScale))
		}, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound to "New" in Register. It never builds an object and only raises a Lua error naming the
	/// class, so Lua code must receive BaseUnitAIBase instances from C# rather than create them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUnitySystemConf_BaseUnitAIBase(System.IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the script that called New sees
		// this message as an error.
		LuaDLL.luaL_error(L, "UnitySystemConf.BaseUnitAIBase class does not have a constructor function");

		// Zero results, which only satisfies the int-returning LuaCSFunction signature, because
		// the error above has already left the function.
		return 0;
	}

	/// <summary>
	/// Reads no arguments, so it returns the same Type however it is called. It gives Lua exactly
	/// one result, which is why it returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached static field instead of calling typeof on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static getter: it reads no stack slot, so the value it pushes does not depend on which
	/// object, if any, was indexed. Register gives UNIT_NORMAL_ANIMA a null setter, so Lua can read
	/// it but has no path here to change it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_NORMAL_ANIMA(System.IntPtr L)
	{
		// One pushed value, matched by the return count of 1 below. Lua uses that count to decide
		// how many stack values form the result.
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_NORMAL_ANIMA);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_ROTATION_ANIMA. Like every UNIT_* getter, it takes the value straight
	/// from the type and pushes it as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_ROTATION_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ROTATION_ANIMA);
		return 1;
	}

	/// <summary>
	/// Pushes the static UNIT_RUN_ANIMA. It ignores the object in slot 1, so two different units
	/// report the same value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_RUN_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_RUN_ANIMA);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_WALK_ANIMA with no receiver check. Nothing can be wrong with slot 1 for
	/// this getter to reject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_WALK_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_WALK_ANIMA);
		return 1;
	}

	/// <summary>
	/// Pushes UNIT_CHASE_ANIMA from the type. With no setter registered, it stays whatever C# has
	/// set it to.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_CHASE_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_CHASE_ANIMA);
		return 1;
	}

	/// <summary>
	/// Returns UNIT_ATTACK_ANIMA to Lua as one value. The pattern matches the other *_ANIMA
	/// constants.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_ATTACK_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ATTACK_ANIMA);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_DEAD_ANIMA. Because it reads nothing from the stack, a call with extra
	/// arguments pushes the same single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_DEAD_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_DEAD_ANIMA);
		return 1;
	}

	/// <summary>
	/// Pushes UNIT_BEATTACK_ANIMA from the type, read-only from Lua because Register passes null as
	/// its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_BEATTACK_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_BEATTACK_ANIMA);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_SPECIALIDLE_ANIMA, pushed as the getter's single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_SPECIALIDLE_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_SPECIALIDLE_ANIMA);
		return 1;
	}

	/// <summary>
	/// Pushes UNIT_FLYDOWN_ANIMA. It is one of the four FLY* constants, which are all read the same
	/// static way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_FLYDOWN_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYDOWN_ANIMA);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_FLYUP_ANIMA, with no object needed in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_FLYUP_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYUP_ANIMA);
		return 1;
	}

	/// <summary>
	/// Pushes UNIT_FLYBEATTACK_ANIMA as one result and returns 1 to say so.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_FLYBEATTACK_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYBEATTACK_ANIMA);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_FLYDOWNBLEND_ANIMA, which Lua can read but not assign.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_FLYDOWNBLEND_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYDOWNBLEND_ANIMA);
		return 1;
	}

	/// <summary>
	/// Pushes the static UNIT_BREAK_ANIMA, independent of any instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_BREAK_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_BREAK_ANIMA);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_BREAKDEAD_ANIMA. It follows the same one-value pattern as the other
	/// UNIT_*_ANIMA getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_BREAKDEAD_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_BREAKDEAD_ANIMA);
		return 1;
	}

	/// <summary>
	/// Pushes UNIT_CITYIDLE_ANIMA, the last of the *_ANIMA constants in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_CITYIDLE_ANIMA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_CITYIDLE_ANIMA);
		return 1;
	}

	/// <summary>
	/// First of the UNIT_* constants without the _ANIMA suffix. It is static and read-only from
	/// Lua, like the constants above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_NORMAL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_NORMAL);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_ROTATION. It is a separate field from UNIT_ROTATION_ANIMA and is pushed
	/// by its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_ROTATION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ROTATION);
		return 1;
	}

	/// <summary>
	/// Pushes the static UNIT_RUN. It ignores slot 1 entirely.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_RUN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_RUN);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_CHASE, pushed as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_CHASE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_CHASE);
		return 1;
	}

	/// <summary>
	/// Pushes UNIT_ATTACK from the type. The field table gives it no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_ATTACK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ATTACK);
		return 1;
	}

	/// <summary>
	/// Static read of UNIT_ATTACK_LOOP. It appears only in this non-_ANIMA group, with no _ANIMA
	/// counterpart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_ATTACK_LOOP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ATTACK_LOOP);
		return 1;
	}

	/// <summary>
	/// Pushes the static UNIT_DEAD as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNIT_DEAD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_DEAD);
		return 1;
	}

	/// <summary>
	/// gameGrid is read from the type, not from an instance, so every BaseUnitAIBase shows Lua the
	/// same value. Its setter is null in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameGrid(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.gameGrid);
		return 1;
	}

	/// <summary>
	/// Instance getter pattern shared by every getter that follows. Slot 1 holds the indexed
	/// object, which is cast to BaseUnitAIBase and rejected with a Lua error when null. Otherwise
	/// the field value is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_Pro(System.IntPtr L)
	{
		// Turns slot 1 back into the C# object it stands for. When slot 1 carries no such object,
		// the null check below handles it.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// An explicit cast: a non-null object of some other class throws InvalidCastException
		// here, before either error message below. Null passes through the cast unchanged.
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			// The Lua type only picks the wording of the error. A table in slot 1 is reported as
			// an unknown member, and anything else is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Pro");
			}
			else
			{
				// The else branch covers nil and every other non-table type in slot 1, such as a
				// number or a string. All of them give the same "nil value" message.
				LuaDLL.luaL_error(L, "attempt to index m_Pro on a nil value");
			}
		}

		// Reached only when the receiver is non-null, because luaL_error above does not return.
		// The Push overload is chosen from the declared type of m_Pro, which set_m_Pro fills from
		// a HeroProperty.
		LuaScriptMgr.Push(L, baseUnitAIBase.m_Pro);
		return 1;
	}

	/// <summary>
	/// Same receiver check as get_m_Pro. It pushes baseRs, which set_baseRs assigns from a
	/// RoleStates converted with GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_baseRs(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name baseRs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index baseRs on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.baseRs);
		return 1;
	}

	/// <summary>
	/// Pushes role_se after the receiver check. set_role_se fills this field from a Lua string read
	/// out of slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_role_se(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name role_se");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index role_se on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.role_se);
		return 1;
	}

	/// <summary>
	/// Returns rolegunsound, a field that set_rolegunsound assigns from a string, so Lua reads back
	/// the text last stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rolegunsound(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rolegunsound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rolegunsound on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.rolegunsound);
		return 1;
	}

	/// <summary>
	/// Pushes isRunSt. Despite the name, set_isRunSt stores a truncated number into it, so Lua gets
	/// a number here, not a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isRunSt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isRunSt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isRunSt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isRunSt);
		return 1;
	}

	/// <summary>
	/// Returns the isAttack flag. set_isAttack writes it with GetBoolean, so it round-trips as a
	/// Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isAttack(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isAttack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isAttack);
		return 1;
	}

	/// <summary>
	/// Pushes monstertype, which the setter stores as an int truncated from a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_monstertype(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name monstertype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index monstertype on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.monstertype);
		return 1;
	}

	/// <summary>
	/// Returns the isOnceLife flag after the same slot-1 check as every instance getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isOnceLife(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOnceLife");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOnceLife on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isOnceLife);
		return 1;
	}

	/// <summary>
	/// Pushes posNum. A Lua assignment of 4.9 reaches here as 4, because set_posNum truncates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_posNum(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name posNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index posNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.posNum);
		return 1;
	}

	/// <summary>
	/// Returns unit_id. It is writable from Lua through set_unit_id, so scripts can change the id
	/// the component holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unit_id(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name unit_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index unit_id on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.unit_id);
		return 1;
	}

	/// <summary>
	/// Pushes the isSkill flag for the object in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isSkill(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isSkill);
		return 1;
	}

	/// <summary>
	/// Returns isSkill_kill, a boolean separate from isSkill with its own getter and setter pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isSkill_kill(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isSkill_kill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isSkill_kill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isSkill_kill);
		return 1;
	}

	/// <summary>
	/// Pushes unit_statues, which set_unit_statues stores as an int taken from a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unit_statues(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name unit_statues");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index unit_statues on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.unit_statues);
		return 1;
	}

	/// <summary>
	/// Uses PushObject rather than a typed Push overload for skill_eff_list, whose setter expects a
	/// List&lt;GameObject&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_skill_eff_list(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skill_eff_list");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skill_eff_list on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, baseUnitAIBase.skill_eff_list);
		return 1;
	}

	/// <summary>
	/// Pushes se1, which set_se1 fills with an AudioSource converted through GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_se1(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name se1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index se1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.se1);
		return 1;
	}

	/// <summary>
	/// Same as get_se1 for the second AudioSource field, se2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_se2(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name se2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index se2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.se2);
		return 1;
	}

	/// <summary>
	/// Returns se3, the third AudioSource field, under the same receiver check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_se3(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name se3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index se3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.se3);
		return 1;
	}

	/// <summary>
	/// Pushes flystatue, an int field written by set_flystatue with the usual truncation of slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_flystatue(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name flystatue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index flystatue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.flystatue);
		return 1;
	}

	/// <summary>
	/// Returns player_pos. It is numeric, because set_player_pos writes it from GetNumber cast to
	/// int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_player_pos(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name player_pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index player_pos on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.player_pos);
		return 1;
	}

	/// <summary>
	/// Pushes player_sort, another int field whose setter drops any fractional part of the Lua
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_player_sort(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name player_sort");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index player_sort on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.player_sort);
		return 1;
	}

	/// <summary>
	/// Returns myTeam, whose setter converts slot 3 to the nested
	/// UnitySystemConf.BaseUnitAIBase.TeamType enum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_myTeam(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name myTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index myTeam on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.myTeam);
		return 1;
	}

	/// <summary>
	/// effSing is pushed with PushObject, like the other List&lt;GameObject&gt; fields:
	/// skill_eff_list, effAttStopTemp, loopEffAtt and m_StartEffs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_effSing(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effSing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effSing on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, baseUnitAIBase.effSing);
		return 1;
	}

	/// <summary>
	/// PushObject of effAttStopTemp, a List&lt;GameObject&gt; field that Lua can also replace
	/// through its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_effAttStopTemp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effAttStopTemp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effAttStopTemp on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, baseUnitAIBase.effAttStopTemp);
		return 1;
	}

	/// <summary>
	/// Returns loopEffAtt with PushObject. Its setter accepts a List&lt;GameObject&gt; from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loopEffAtt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loopEffAtt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loopEffAtt on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, baseUnitAIBase.loopEffAtt);
		return 1;
	}

	/// <summary>
	/// Pushes closeCameraPX, the first of six float fields in the closeCamera P/R X/Y/Z group.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_closeCameraPX(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraPX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraPX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.closeCameraPX);
		return 1;
	}

	/// <summary>
	/// Returns closeCameraPY, which set_closeCameraPY narrows from a Lua double to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_closeCameraPY(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraPY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraPY on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.closeCameraPY);
		return 1;
	}

	/// <summary>
	/// Pushes closeCameraPZ. It completes the P trio with closeCameraPX and closeCameraPY.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_closeCameraPZ(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraPZ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraPZ on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.closeCameraPZ);
		return 1;
	}

	/// <summary>
	/// Returns closeCameraRX, the first of the R trio of float fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_closeCameraRX(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraRX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraRX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.closeCameraRX);
		return 1;
	}

	/// <summary>
	/// Pushes closeCameraRY after the usual receiver check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_closeCameraRY(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraRY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraRY on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.closeCameraRY);
		return 1;
	}

	/// <summary>
	/// Returns closeCameraRZ. Its setter, like every closeCamera* setter, stores a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_closeCameraRZ(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraRZ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraRZ on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.closeCameraRZ);
		return 1;
	}

	/// <summary>
	/// Pushes closeCameraTime, a float that Lua sets through set_closeCameraTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_closeCameraTime(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.closeCameraTime);
		return 1;
	}

	/// <summary>
	/// Returns cameraBk, a string field written by set_cameraBk from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cameraBk(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cameraBk");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cameraBk on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.cameraBk);
		return 1;
	}

	/// <summary>
	/// Pushes attackType, which its setter stores as an int truncated from the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attackType(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attackType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attackType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.attackType);
		return 1;
	}

	/// <summary>
	/// Returns currentGrid. Unlike most numeric fields here, its setter narrows to float, so
	/// fractions such as 2.5 survive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currentGrid(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentGrid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentGrid on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.currentGrid);
		return 1;
	}

	/// <summary>
	/// Pushes gbt, which set_gbt fills with a GameObject converted via GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gbt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gbt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gbt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.gbt);
		return 1;
	}

	/// <summary>
	/// Returns tagob, a GameObject field with a matching setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tagob(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tagob");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tagob on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.tagob);
		return 1;
	}

	/// <summary>
	/// Pushes player_forword, which set_player_forword assigns from GetVector3, so Lua reads back a
	/// Vector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_player_forword(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name player_forword");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index player_forword on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.player_forword);
		return 1;
	}

	/// <summary>
	/// Returns the isON flag for the receiver in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isON(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isON");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isON on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isON);
		return 1;
	}

	/// <summary>
	/// Pushes isPaused. set_isPaused writes the field directly, without calling OnPausedStart or
	/// OnPausedEnd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isPaused(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPaused");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPaused on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isPaused);
		return 1;
	}

	/// <summary>
	/// Returns the isFightSt flag, which its setter writes from GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isFightSt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFightSt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFightSt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isFightSt);
		return 1;
	}

	/// <summary>
	/// Pushes isTouchSkillState, a boolean that scripts can both read and write.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isTouchSkillState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isTouchSkillState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isTouchSkillState on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isTouchSkillState);
		return 1;
	}

	/// <summary>
	/// Returns eLockType, whose setter converts slot 3 to CharLockType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eLockType(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eLockType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index eLockType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.eLockType);
		return 1;
	}

	/// <summary>
	/// Pushes animation_time, a float field separate from the values that getCurrentAniState and
	/// getAnimation return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_animation_time(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animation_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animation_time on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.animation_time);
		return 1;
	}

	/// <summary>
	/// Returns animation_name, a string field set by set_animation_name. Nothing in this binding
	/// ties it to playAnim's name argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_animation_name(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animation_name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animation_name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.animation_name);
		return 1;
	}

	/// <summary>
	/// Pushes distanTp, a float written by its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_distanTp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name distanTp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index distanTp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.distanTp);
		return 1;
	}

	/// <summary>
	/// Returns offgird, which set_offgird stores as a float, so 0.5 stays 0.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offgird(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name offgird");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index offgird on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.offgird);
		return 1;
	}

	/// <summary>
	/// Pushes animi_xi, a float field with a matching setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_animi_xi(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animi_xi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animi_xi on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.animi_xi);
		return 1;
	}

	/// <summary>
	/// Returns the isStartFrist flag after the slot-1 check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isStartFrist(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStartFrist");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStartFrist on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isStartFrist);
		return 1;
	}

	/// <summary>
	/// Pushes the isZhengDui flag, written from GetBoolean by its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isZhengDui(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isZhengDui");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isZhengDui on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isZhengDui);
		return 1;
	}

	/// <summary>
	/// Returns bulletManager, a GameObject field that set_bulletManager fills through
	/// GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bulletManager(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bulletManager");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bulletManager on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.bulletManager);
		return 1;
	}

	/// <summary>
	/// Pushes moveTaget, a GameObject field, read with the same receiver check as the rest.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_moveTaget(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveTaget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveTaget on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.moveTaget);
		return 1;
	}

	/// <summary>
	/// PushObject of m_StartEffs, a List&lt;GameObject&gt; field that Lua can replace through
	/// set_m_StartEffs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_StartEffs(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_StartEffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_StartEffs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, baseUnitAIBase.m_StartEffs);
		return 1;
	}

	/// <summary>
	/// Returns ft1, the first of three GameObject fields ft1 to ft3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ft1(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ft1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ft1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.ft1);
		return 1;
	}

	/// <summary>
	/// Pushes ft2, which is checked and pushed exactly like ft1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ft2(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ft2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ft2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.ft2);
		return 1;
	}

	/// <summary>
	/// Returns ft3, the last of the ft GameObject fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ft3(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ft3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ft3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.ft3);
		return 1;
	}

	/// <summary>
	/// Pushes m_mainColor, which set_m_mainColor fills from GetColor, so Lua reads back a Color.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_mainColor(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_mainColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_mainColor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.m_mainColor);
		return 1;
	}

	/// <summary>
	/// Returns the isGunSkill flag, paired in the field table with GunSklIdx.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isGunSkill(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isGunSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isGunSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.isGunSkill);
		return 1;
	}

	/// <summary>
	/// Pushes GunSklIdx, an int field that its setter truncates from the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GunSklIdx(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GunSklIdx");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GunSklIdx on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.GunSklIdx);
		return 1;
	}

	/// <summary>
	/// Getter only: Register passes null as the setter, so renderObject is readable but not
	/// assignable from Lua. It is pushed with PushObject, unlike shadow below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_renderObject(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderObject on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, baseUnitAIBase.renderObject);
		return 1;
	}

	/// <summary>
	/// Read-only shadow. It is pushed with the typed Push overload, and Register gives it no
	/// setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shadow(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shadow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shadow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.shadow);
		return 1;
	}

	/// <summary>
	/// Returns RotTform, another field with no setter, so Lua can read it but not replace it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RotTform(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RotTform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RotTform on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.RotTform);
		return 1;
	}

	/// <summary>
	/// Pushes FollowEffBind, the last read-only instance field in the table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FollowEffBind(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FollowEffBind");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FollowEffBind on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.FollowEffBind);
		return 1;
	}

	/// <summary>
	/// Returns BornEffectID, an int field written by set_BornEffectID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BornEffectID(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BornEffectID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BornEffectID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.BornEffectID);
		return 1;
	}

	/// <summary>
	/// Pushes BodyScale, which set_BodyScale narrows to float. It is the last getter in the field
	/// table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BodyScale(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, baseUnitAIBase.BodyScale);
		return 1;
	}

	/// <summary>
	/// Instance setter pattern used by every writable field. Slot 1 is the receiver, checked
	/// exactly as in the getters, and slot 3 is the new value. Slot 2 is never read. Nothing is
	/// pushed, so it returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_Pro(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		// Same null receiver check as the getters. luaL_error leaves the function, so the
		// assignment below runs only for a real object.
		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Pro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Pro on a nil value");
			}
		}

		// GetUnityObject reads slot 3 with HeroProperty as the expected type, and the explicit
		// cast follows. Because the right side is evaluated first, a conversion or cast failure
		// leaves m_Pro unchanged.
		baseUnitAIBase.m_Pro = (HeroProperty)LuaScriptMgr.GetUnityObject(L, 3, typeof(HeroProperty));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_baseRs(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name baseRs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index baseRs on a nil value");
			}
		}

		// Reads a RoleStates from slot 3. Any failure in the conversion or the cast happens before
		// baseRs is written.
		baseUnitAIBase.baseRs = (RoleStates)LuaScriptMgr.GetUnityObject(L, 3, typeof(RoleStates));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_role_se(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name role_se");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index role_se on a nil value");
			}
		}

		// Stores the string from slot 3 into role_se. The value is read from slot 3, not slot 2.
		baseUnitAIBase.role_se = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rolegunsound(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rolegunsound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rolegunsound on a nil value");
			}
		}

		// Assigns rolegunsound from slot 3 as a string, the same way as role_se.
		baseUnitAIBase.rolegunsound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isRunSt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isRunSt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isRunSt on a nil value");
			}
		}

		// GetNumber returns a double, and the (int) cast truncates toward zero: 3.7 stores 3 and
		// -3.7 stores -3. A double outside the int range, such as 3e9, has no defined int result
		// under an unchecked cast.
		baseUnitAIBase.isRunSt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isAttack(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isAttack on a nil value");
			}
		}

		// GetBoolean reads slot 3 into isAttack. No other field is touched, so any state tied to
		// this flag follows only from the component's own code.
		baseUnitAIBase.isAttack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_monstertype(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name monstertype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index monstertype on a nil value");
			}
		}

		// Truncating cast: assigning 2.99 from Lua stores 2 in monstertype.
		baseUnitAIBase.monstertype = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isOnceLife(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOnceLife");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOnceLife on a nil value");
			}
		}

		// Boolean write of isOnceLife from slot 3, with no side effects in this setter.
		baseUnitAIBase.isOnceLife = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_posNum(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name posNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index posNum on a nil value");
			}
		}

		// posNum receives the truncated slot-3 number. For example, 7.5 becomes 7 and -0.5 becomes
		// 0.
		baseUnitAIBase.posNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unit_id(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name unit_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index unit_id on a nil value");
			}
		}

		// unit_id is overwritten with the truncated number. No uniqueness or range check happens
		// here, so duplicates are accepted.
		baseUnitAIBase.unit_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isSkill(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isSkill on a nil value");
			}
		}

		// Sets isSkill from slot 3 without changing isSkill_kill.
		baseUnitAIBase.isSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isSkill_kill(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isSkill_kill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isSkill_kill on a nil value");
			}
		}

		// Sets isSkill_kill from slot 3 without changing isSkill.
		baseUnitAIBase.isSkill_kill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unit_statues(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name unit_statues");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index unit_statues on a nil value");
			}
		}

		// unit_statues takes the int part of slot 3, so 1.9 stores 1.
		baseUnitAIBase.unit_statues = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_skill_eff_list(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skill_eff_list");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skill_eff_list on a nil value");
			}
		}

		// The explicit cast checks that GetNetObject returned a List<GameObject>. If it returns
		// null instead, the cast passes null on and skill_eff_list becomes null.
		baseUnitAIBase.skill_eff_list = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_se1(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name se1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index se1 on a nil value");
			}
		}

		// Converts slot 3 with AudioSource as the expected type and stores it in se1.
		baseUnitAIBase.se1 = (UnityEngine.AudioSource)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.AudioSource));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_se2(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name se2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index se2 on a nil value");
			}
		}

		// Same conversion as set_se1, but the AudioSource lands in se2.
		baseUnitAIBase.se2 = (UnityEngine.AudioSource)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.AudioSource));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_se3(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name se3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index se3 on a nil value");
			}
		}

		// Stores the slot-3 AudioSource in se3, the last of the three.
		baseUnitAIBase.se3 = (UnityEngine.AudioSource)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.AudioSource));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_flystatue(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name flystatue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index flystatue on a nil value");
			}
		}

		// flystatue gets the truncated number. A value of 1.0 and a value of 1.6 both store 1.
		baseUnitAIBase.flystatue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_player_pos(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name player_pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index player_pos on a nil value");
			}
		}

		// player_pos takes the int part of slot 3. A negative value such as -2.5 stores -2.
		baseUnitAIBase.player_pos = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_player_sort(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name player_sort");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index player_sort on a nil value");
			}
		}

		// player_sort is written with the same truncation, so 10.99 stores 10.
		baseUnitAIBase.player_sort = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_myTeam(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name myTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index myTeam on a nil value");
			}
		}

		// GetNetObject returns slot 3 boxed. It is unboxed as int and then converted to TeamType,
		// and no check limits the result to the enum's named members, so 99 would be stored as
		// (TeamType)99.
		baseUnitAIBase.myTeam = (UnitySystemConf.BaseUnitAIBase.TeamType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(UnitySystemConf.BaseUnitAIBase.TeamType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_effSing(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effSing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effSing on a nil value");
			}
		}

		// Replaces effSing with the List<GameObject> from slot 3 and does not merge it with the
		// existing list.
		baseUnitAIBase.effSing = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_effAttStopTemp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effAttStopTemp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effAttStopTemp on a nil value");
			}
		}

		// Assigns effAttStopTemp the list converted from slot 3, using the same explicit-cast rule
		// as the other list setters.
		baseUnitAIBase.effAttStopTemp = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loopEffAtt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loopEffAtt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loopEffAtt on a nil value");
			}
		}

		// loopEffAtt is replaced by the list from slot 3. Its previous contents are not visited
		// here.
		baseUnitAIBase.loopEffAtt = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_closeCameraPX(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraPX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraPX on a nil value");
			}
		}

		// The double from GetNumber is narrowed to float. For example, 0.1 is stored as about
		// 0.100000001, and doubles beyond the float range become infinity.
		baseUnitAIBase.closeCameraPX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_closeCameraPY(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraPY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraPY on a nil value");
			}
		}

		// closeCameraPY gets the slot-3 number narrowed to float.
		baseUnitAIBase.closeCameraPY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_closeCameraPZ(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraPZ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraPZ on a nil value");
			}
		}

		// closeCameraPZ gets the narrowed slot-3 value, the same conversion as the other P fields.
		baseUnitAIBase.closeCameraPZ = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_closeCameraRX(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraRX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraRX on a nil value");
			}
		}

		// Stores closeCameraRX as a float. A whole number such as 45 is stored exactly.
		baseUnitAIBase.closeCameraRX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_closeCameraRY(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraRY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraRY on a nil value");
			}
		}

		// closeCameraRY receives the float-narrowed value from slot 3.
		baseUnitAIBase.closeCameraRY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_closeCameraRZ(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraRZ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraRZ on a nil value");
			}
		}

		// closeCameraRZ receives the narrowed value. This completes the six closeCamera position
		// and rotation setters.
		baseUnitAIBase.closeCameraRZ = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_closeCameraTime(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name closeCameraTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index closeCameraTime on a nil value");
			}
		}

		// closeCameraTime is stored as a float. No check rejects zero or negative values here.
		baseUnitAIBase.closeCameraTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cameraBk(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cameraBk");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cameraBk on a nil value");
			}
		}

		// cameraBk is replaced with the string read from slot 3.
		baseUnitAIBase.cameraBk = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attackType(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attackType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attackType on a nil value");
			}
		}

		// attackType takes the truncated int, so 3.5 stores 3.
		baseUnitAIBase.attackType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currentGrid(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentGrid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentGrid on a nil value");
			}
		}

		// currentGrid keeps fractions because it is narrowed to float, not truncated to int. For
		// example, 4.25 stays 4.25.
		baseUnitAIBase.currentGrid = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gbt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gbt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gbt on a nil value");
			}
		}

		// Stores the GameObject converted from slot 3 into gbt.
		baseUnitAIBase.gbt = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tagob(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tagob");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tagob on a nil value");
			}
		}

		// tagob receives the slot-3 GameObject, under the same conversion and cast as gbt.
		baseUnitAIBase.tagob = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_player_forword(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name player_forword");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index player_forword on a nil value");
			}
		}

		// GetVector3 reads slot 3 as a Vector3, and that vector is assigned to player_forword. No
		// normalisation is done here.
		baseUnitAIBase.player_forword = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isON(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isON");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isON on a nil value");
			}
		}

		// Boolean write of isON from slot 3.
		baseUnitAIBase.isON = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isPaused(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPaused");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPaused on a nil value");
			}
		}

		// Writes isPaused directly. Unlike calling OnPausedStart or OnPausedEnd through the
		// methods below, this assignment runs no pause logic of its own.
		baseUnitAIBase.isPaused = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isFightSt(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFightSt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFightSt on a nil value");
			}
		}

		// Sets isFightSt from slot 3.
		baseUnitAIBase.isFightSt = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isTouchSkillState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isTouchSkillState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isTouchSkillState on a nil value");
			}
		}

		// Sets isTouchSkillState from slot 3, with nothing else changing.
		baseUnitAIBase.isTouchSkillState = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_eLockType(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eLockType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index eLockType on a nil value");
			}
		}

		// Same boxed-int route as set_myTeam. The slot-3 value is unboxed as int and then
		// converted to CharLockType without a range check.
		baseUnitAIBase.eLockType = (CharLockType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(CharLockType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_animation_time(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animation_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animation_time on a nil value");
			}
		}

		// animation_time is narrowed to float. This setter does not start or seek any animation.
		baseUnitAIBase.animation_time = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_animation_name(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animation_name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animation_name on a nil value");
			}
		}

		// Stores the slot-3 string in animation_name. This write does not call playAnim.
		baseUnitAIBase.animation_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_distanTp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name distanTp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index distanTp on a nil value");
			}
		}

		// distanTp gets the float-narrowed number from slot 3.
		baseUnitAIBase.distanTp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offgird(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name offgird");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index offgird on a nil value");
			}
		}

		// offgird gets the narrowed number, so a fractional offset such as 0.5 is kept.
		baseUnitAIBase.offgird = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_animi_xi(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animi_xi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animi_xi on a nil value");
			}
		}

		// animi_xi is stored as a float from slot 3.
		baseUnitAIBase.animi_xi = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isStartFrist(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStartFrist");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStartFrist on a nil value");
			}
		}

		// Sets isStartFrist from slot 3.
		baseUnitAIBase.isStartFrist = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isZhengDui(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isZhengDui");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isZhengDui on a nil value");
			}
		}

		// Sets isZhengDui from slot 3.
		baseUnitAIBase.isZhengDui = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bulletManager(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bulletManager");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bulletManager on a nil value");
			}
		}

		// Stores the slot-3 GameObject in bulletManager.
		baseUnitAIBase.bulletManager = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_moveTaget(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveTaget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveTaget on a nil value");
			}
		}

		// moveTaget receives the slot-3 GameObject, with the same conversion and cast as
		// bulletManager.
		baseUnitAIBase.moveTaget = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_StartEffs(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_StartEffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_StartEffs on a nil value");
			}
		}

		// Replaces m_StartEffs with the list converted from slot 3. If that conversion yields
		// null, the field becomes null.
		baseUnitAIBase.m_StartEffs = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ft1(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ft1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ft1 on a nil value");
			}
		}

		// Stores the slot-3 GameObject in ft1.
		baseUnitAIBase.ft1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ft2(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ft2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ft2 on a nil value");
			}
		}

		// Stores the slot-3 GameObject in ft2.
		baseUnitAIBase.ft2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ft3(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ft3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ft3 on a nil value");
			}
		}

		// Stores the slot-3 GameObject in ft3.
		baseUnitAIBase.ft3 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_mainColor(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_mainColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_mainColor on a nil value");
			}
		}

		// GetColor reads slot 3 as a Color, and that Color becomes m_mainColor. Nothing is clamped
		// here.
		baseUnitAIBase.m_mainColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isGunSkill(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isGunSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isGunSkill on a nil value");
			}
		}

		// Sets isGunSkill from slot 3. GunSklIdx is set separately through its own setter.
		baseUnitAIBase.isGunSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_GunSklIdx(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GunSklIdx");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GunSklIdx on a nil value");
			}
		}

		// GunSklIdx takes the int part of slot 3, so 2.7 stores 2.
		baseUnitAIBase.GunSklIdx = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BornEffectID(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BornEffectID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BornEffectID on a nil value");
			}
		}

		// BornEffectID takes the truncated slot-3 number, the same way unit_id does.
		baseUnitAIBase.BornEffectID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BodyScale(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnitySystemConf.BaseUnitAIBase baseUnitAIBase = (UnitySystemConf.BaseUnitAIBase)obj;

		if (baseUnitAIBase == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyScale on a nil value");
			}
		}

		// BodyScale is narrowed to float from slot 3. No check rejects zero or negative values.
		baseUnitAIBase.BodyScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Method bridge pattern. CheckArgsCount counts the receiver, so 1 here means a colon call such
	/// as unit:OnFloatingEvent() with no further arguments. The receiver is then read from slot 1
	/// and the method is called. Nothing is pushed, so the return value is 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnFloatingEvent(System.IntPtr L)
	{
		// A dot call such as unit.OnFloatingEvent() puts nothing in slot 1. Its count of 0 does
		// not match 1, so this check rejects it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf reads slot 1 and is given the class name for its messages. The
		// explicit cast then insists on a BaseUnitAIBase.
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnFloatingEvent();
		return 0;
	}

	/// <summary>
	/// Runs OnPausedStart on the receiver. It takes no arguments beyond self, and it is separate
	/// from assigning the isPaused field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPausedStart(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnPausedStart();
		return 0;
	}

	/// <summary>
	/// Runs OnPausedEnd on the receiver. Like OnPausedStart, it expects exactly one stack value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPausedEnd(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnPausedEnd();
		return 0;
	}

	/// <summary>
	/// Receiver-only call that returns a boolean. The result is pushed, and the return of 1 tells
	/// Lua there is one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isFloating(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		bool o = obj.isFloating();
		// Pushes isFloating's result so that `if unit:isFloating() then` sees a Lua boolean.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls OnFlyEnd on the receiver. The count check requires that only self is passed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnFlyEnd(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnFlyEnd();
		return 0;
	}

	/// <summary>
	/// Calls TrunSelf with no arguments beyond the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TrunSelf(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.TrunSelf();
		return 0;
	}

	/// <summary>
	/// Two stack values: slot 1 is the receiver and slot 2 is a BetterMain. Both are converted
	/// before Init runs, so a bad slot 2 fails before any of Init's work starts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		// GetUnityObject expects a BetterMain in slot 2. The explicit cast rejects an object of
		// another type.
		BetterMain arg0 = (BetterMain)LuaScriptMgr.GetUnityObject(L, 2, typeof(BetterMain));
		obj.Init(arg0);
		return 0;
	}

	/// <summary>
	/// Bridges the component's Start method so that Lua can call it directly, with only the
	/// receiver on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Start(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.Start();
		return 0;
	}

	/// <summary>
	/// Takes two values: the receiver and a number in slot 2. The number is truncated to int, so
	/// SetStates(2.5) passes 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetStates(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		// GetNumber yields a double, and the (int) cast drops the fraction toward zero before the
		// call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetStates(arg0);
		return 0;
	}

	/// <summary>
	/// Calls GetUpGird with only the receiver and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUpGird(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.GetUpGird();
		return 0;
	}

	/// <summary>
	/// Three slots: slot 2 becomes the first GameObject argument and slot 3 the second, in that
	/// order. The GameObject that StartEff_zhi returns is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartEff_zhi(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject o = obj.StartEff_zhi(arg0, arg1);
		// Pushes the returned GameObject, which Lua receives as the call's value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read as a string and slot 3 as a number narrowed to float. The GameObject that
	/// changeUnit returns is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int changeUnit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Narrowing to float, so a Lua value of 1.5 arrives as exactly 1.5f. Long fractions lose
		// precision.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject o = obj.changeUnit(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Receiver-only call. It pushes the UnityEngine.AnimationState that getCurrentAniState
	/// returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getCurrentAniState(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		UnityEngine.AnimationState o = obj.getCurrentAniState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is the animation name string. The boolean answer from isPlayingAnim is pushed as one
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isPlayingAnim(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.isPlayingAnim(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three slots: the receiver, a name string in slot 2 and a WrapMode in slot 3. The boolean
	/// result of playAnim is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int playAnim(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The WrapMode arrives boxed from GetNetObject and is unboxed as int, then converted. No
		// check limits it to WrapMode's named members.
		UnityEngine.WrapMode arg1 = (UnityEngine.WrapMode)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WrapMode));
		bool o = obj.playAnim(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the UnityEngine.Animation that getAnimation returns, with only self on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		UnityEngine.Animation o = obj.getAnimation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Backs the __eq entry from Register. Lua calls it with the two operands of == in slots 1 and
	/// 2, and it pushes one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		// Exactly two values are required: the left and right operands of ==.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The `as` cast turns anything that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// With both sides typed as UnityEngine.Object, Unity's == overload is used. A destroyed
		// object compares equal to null, and two operands that both became null compare as true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
