/// <summary>
/// Exposes BaseUnitAI to Lua. Register builds one table that maps Lua method names to the static
/// callbacks below and a second table of field getters and setters, then passes both to
/// LuaScriptMgr.RegisterLib under the name BaseUnitAI, with BaseUnitAIBase as the parent type. Each
/// callback follows the Lua C calling convention: it reads its arguments from the Lua stack through
/// L, calls the matching BaseUnitAI member, pushes any result and returns how many values it
/// pushed. Instance methods read self at stack index 1 and their parameters from index 2 on. The
/// static members playSkillEffect and PosDef2Pos read their parameters from index 1. Field getters
/// read the object at index 1, and setters take the new value from index 3.
/// </summary>
public class BaseUnitAIWrap
{
	public BaseUnitAIWrap() { }
	/// <summary>
	/// Computed once, when the class is first used, so GetClassType can push the same Type object
	/// on every call without evaluating typeof again.
	/// </summary>
	private static System.Type classType = typeof(BaseUnitAI);

	/// <summary>
	/// Must run against a live Lua state before any Lua script refers to BaseUnitAI. Nothing here
	/// guards against a second call, so calling it twice registers everything again under the same
	/// name.
	/// </summary>
	public static void Register(System.IntPtr L)
    {
		// The string in each entry is the name Lua code uses, and the delegate is what runs. The
		// string and the C# method name only need to match by convention. For example, "New" maps
		// to _CreateBaseUnitAI, and "__eq" maps to Lua_Eq, the metamethod Lua calls when code
		// compares two BaseUnitAI values with ==. The names are kept exactly as they are,
		// including getPostion, because existing scripts call them by these strings.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("resetAI", resetAI),
			new LuaMethod("SetFightStart", SetFightStart),
			new LuaMethod("setTeamType", setTeamType),
			new LuaMethod("snap_one", snap_one),
			new LuaMethod("snapshoots", snapshoots),
			new LuaMethod("circleOutSnap", circleOutSnap),
			new LuaMethod("Awake", Awake),
			new LuaMethod("setPosition", setPosition),
			new LuaMethod("getPostion", getPostion),
			new LuaMethod("isMoving", isMoving),
			new LuaMethod("isAttacking", isAttacking),
			new LuaMethod("isCanNextWave", isCanNextWave),
			new LuaMethod("myUpdate", myUpdate),
			new LuaMethod("SummonForce2Die", SummonForce2Die),
			new LuaMethod("GetCurrentRoleAttackBase", GetCurrentRoleAttackBase),
			new LuaMethod("GetCurrentSkillActionBase", GetCurrentSkillActionBase),
			new LuaMethod("GetCurrentUnitSkillBase", GetCurrentUnitSkillBase),
			new LuaMethod("OnPausedSameEffect", OnPausedSameEffect),
			new LuaMethod("OnPlaySameEffect", OnPlaySameEffect),
			new LuaMethod("modifySkillEffectsLayer", modifySkillEffectsLayer),
			new LuaMethod("restoreSkillEff2ItsOwnLayer", restoreSkillEff2ItsOwnLayer),
			new LuaMethod("DestoryEffs", DestoryEffs),
			new LuaMethod("OnPausedAI", OnPausedAI),
			new LuaMethod("OnPlayAI", OnPlayAI),
			new LuaMethod("isTargetInRang", isTargetInRang),
			new LuaMethod("idle", idle),
			new LuaMethod("setMoveDst", setMoveDst),
			new LuaMethod("getCurRoleAtt", getCurRoleAtt),
			new LuaMethod("getNextRoleAtt", getNextRoleAtt),
			new LuaMethod("getRoleAtt", getRoleAtt),
			new LuaMethod("hasMoreEnemy", hasMoreEnemy),
			new LuaMethod("hasMoreFriend", hasMoreFriend),
			new LuaMethod("getEnemyList", getEnemyList),
			new LuaMethod("getTeamateList", getTeamateList),
			new LuaMethod("isTargetPosOccupied", isTargetPosOccupied),
			new LuaMethod("DeadMe", DeadMe),
			new LuaMethod("RestAIMov", RestAIMov),
			new LuaMethod("FindNearestEmy", FindNearestEmy),
			new LuaMethod("interuptSkill", interuptSkill),
			new LuaMethod("GetGridSelf", GetGridSelf),
			new LuaMethod("ShakeCamer", ShakeCamer),
			new LuaMethod("Hitme", Hitme),
			new LuaMethod("DesLoopEffAtt", DesLoopEffAtt),
			new LuaMethod("EndSkill", EndSkill),
			new LuaMethod("SetPlayerAnimi", SetPlayerAnimi),
			new LuaMethod("switch2DeadAction", switch2DeadAction),
			new LuaMethod("switch2VerigoAction", switch2VerigoAction),
			new LuaMethod("switch2RunAction", switch2RunAction),
			new LuaMethod("switch2SpcIdleAction", switch2SpcIdleAction),
			new LuaMethod("canUseActiveSkill", canUseActiveSkill),
			new LuaMethod("faceTarget", faceTarget),
			new LuaMethod("GetTheOneTg", GetTheOneTg),
			new LuaMethod("SetTargetList", SetTargetList),
			new LuaMethod("calDamageListBySkill", calDamageListBySkill),
			new LuaMethod("CheckInteruptSkill", CheckInteruptSkill),
			new LuaMethod("setRunEffect", setRunEffect),
			new LuaMethod("enableRunEff", enableRunEff),
			new LuaMethod("playSkillEffect", playSkillEffect),
			new LuaMethod("isDead", isDead),
			new LuaMethod("isRealDead", isRealDead),
			new LuaMethod("EndSkillDaDuan", EndSkillDaDuan),
			new LuaMethod("PosDef2Transform", PosDef2Transform),
			new LuaMethod("PosDef2Pos", PosDef2Pos),
			new LuaMethod("calOrgBonePos", calOrgBonePos),
			new LuaMethod("getOrgBonePos", getOrgBonePos),
			new LuaMethod("addDeadBeChecked", addDeadBeChecked),
			new LuaMethod("canYourEnemyReal2Die", canYourEnemyReal2Die),
			new LuaMethod("real2Die", real2Die),
			new LuaMethod("canBeTarget", canBeTarget),
			new LuaMethod("getOOption", getOOption),
			new LuaMethod("calSummonProperty", calSummonProperty),
			new LuaMethod("SkillStart", SkillStart),
			new LuaMethod("OnSelfCreateCombEff", OnSelfCreateCombEff),
			new LuaMethod("DelAllOwnCombEff", DelAllOwnCombEff),
			new LuaMethod("Lock", Lock),
			new LuaMethod("Unlock", Unlock),
			new LuaMethod("setDark", setDark),
			new LuaMethod("setOutlineAnim", setOutlineAnim),
			new LuaMethod("setDropitemIdx", setDropitemIdx),
			new LuaMethod("getDropitemCount", getDropitemCount),
			new LuaMethod("showRender", showRender),
			new LuaMethod("freeRes", freeRes),
			new LuaMethod("New", _CreateBaseUnitAI),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field has one getter and one setter. s_fAIDelayCell and m_sID are static on
		// BaseUnitAI, so their accessors never read the object argument, and every instance seen
		// from Lua shares the same value. The other fields are read from and written to the
		// specific object being indexed.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("trigerSkill", get_trigerSkill, set_trigerSkill),
			new LuaField("s_fAIDelayCell", get_s_fAIDelayCell, set_s_fAIDelayCell),
			new LuaField("m_sID", get_m_sID, set_m_sID),
			new LuaField("skillcd", get_skillcd, set_skillcd),
			new LuaField("m_savedTarget", get_m_savedTarget, set_m_savedTarget),
			new LuaField("LastAttTime", get_LastAttTime, set_LastAttTime),
			new LuaField("GroupSkillFnshTm", get_GroupSkillFnshTm, set_GroupSkillFnshTm),
			new LuaField("SnapColor", get_SnapColor, set_SnapColor),
			new LuaField("SnapAddtive", get_SnapAddtive, set_SnapAddtive),
			new LuaField("UnitName", get_UnitName, set_UnitName),
			new LuaField("IsSummon", get_IsSummon, set_IsSummon),
			new LuaField("SummonOwner", get_SummonOwner, set_SummonOwner),
			new LuaField("AutoDeadTm", get_AutoDeadTm, set_AutoDeadTm),
			new LuaField("SummonBornEff", get_SummonBornEff, set_SummonBornEff),
			new LuaField("SummonBornEffSc", get_SummonBornEffSc, set_SummonBornEffSc),
			new LuaField("IsDarked", get_IsDarked, set_IsDarked),
			new LuaField("IsBench", get_IsBench, set_IsBench),
		};

		// The Type, the method table and the field table must all describe BaseUnitAI. The name
		// "BaseUnitAI" passed here is also the name used by every GetUnityObjectSelf call below.
		// BaseUnitAIBase is passed as the parent type.
		LuaScriptMgr.RegisterLib(L, "BaseUnitAI", typeof(BaseUnitAI), regs, fields, typeof(UnitySystemConf.BaseUnitAIBase));
	}

	/// <summary>
	/// Registered as "New", so Lua can call BaseUnitAI.New, but that call only reports that the
	/// class has no constructor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBaseUnitAI(System.IntPtr L)
	{
		// In the Lua C API, luaL_error raises an error and does not return. The return 0 on the
		// next line exists only so the method compiles. Instances therefore reach Lua only when C#
		// code pushes an existing BaseUnitAI.
		LuaInterface.LuaDLL.luaL_error(L, "BaseUnitAI class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the Type cached in classType. The method returns 1 because exactly one value is
		// on the stack for Lua.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for an instance field. Index 1 holds whatever Lua indexed, and no other argument is
	/// read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_trigerSkill(System.IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-null object of another .NET type makes this cast throw InvalidCastException. An
		// object that is not found yields null, and the branch below handles that case.
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			// The Lua type is used only to choose the error text. A table at index 1 means the
			// name was looked up on a plain Lua table, so the member is reported as unknown. Any
			// other type, nil included, produces the nil-index message.
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name trigerSkill");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index trigerSkill on a nil value");
		}

		// Reached only when v is non-null, because luaL_error does not return. One value is
		// pushed, so the method returns 1.
		LuaScriptMgr.Push(L, v.trigerSkill);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_s_fAIDelayCell(System.IntPtr L)
    {
		// s_fAIDelayCell is static, so the object at index 1 is neither read nor checked. Indexing
		// any BaseUnitAI from Lua returns the same float.
		LuaScriptMgr.Push(L, BaseUnitAI.s_fAIDelayCell);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_sID(System.IntPtr L)
    {
		// m_sID is static and shared by all instances. A ulong is pushed as a Lua number, which is
		// a double, so values above 2^53 cannot be represented exactly on the Lua side.
		LuaScriptMgr.Push(L, BaseUnitAI.m_sID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_skillcd(System.IntPtr L)
    {
		// Uses the same lookup and error pattern as get_trigerSkill, with the field name used in
		// the error messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name skillcd");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index skillcd on a nil value");
		}

		// skillcd is a float and reaches Lua as a number.
		LuaScriptMgr.Push(L, v.skillcd);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_savedTarget(System.IntPtr L)
    {
		// Same null check as the other instance getters. Only the field name in the messages
		// differs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_savedTarget");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_savedTarget on a nil value");
		}

		// Pushes the saved target GameObject for this unit as stored in the field.
		LuaScriptMgr.Push(L, v.m_savedTarget);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LastAttTime(System.IntPtr L)
    {
		// Same instance check as above, with LastAttTime in the error messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name LastAttTime");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index LastAttTime on a nil value");
		}

		// Pushes the float LastAttTime as a Lua number.
		LuaScriptMgr.Push(L, v.LastAttTime);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GroupSkillFnshTm(System.IntPtr L)
    {
		// Same instance check, with GroupSkillFnshTm in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GroupSkillFnshTm");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GroupSkillFnshTm on a nil value");
		}

		// Pushes the float GroupSkillFnshTm as a Lua number.
		LuaScriptMgr.Push(L, v.GroupSkillFnshTm);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SnapColor(System.IntPtr L)
    {
		// Same instance check, with SnapColor in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SnapColor");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SnapColor on a nil value");
		}

		// SnapColor is a UnityEngine.Color. LuaScriptMgr.Push chooses how the Color is represented
		// in Lua.
		LuaScriptMgr.Push(L, v.SnapColor);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SnapAddtive(System.IntPtr L)
    {
		// Same instance check, with SnapAddtive in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SnapAddtive");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SnapAddtive on a nil value");
		}

		// Pushes the bool SnapAddtive as a Lua boolean.
		LuaScriptMgr.Push(L, v.SnapAddtive);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_UnitName(System.IntPtr L)
    {
		// Same instance check, with UnitName in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name UnitName");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index UnitName on a nil value");
		}

		// Pushes the string UnitName.
		LuaScriptMgr.Push(L, v.UnitName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsSummon(System.IntPtr L)
    {
		// Same instance check, with IsSummon in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsSummon");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsSummon on a nil value");
		}

		// Pushes the bool IsSummon.
		LuaScriptMgr.Push(L, v.IsSummon);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SummonOwner(System.IntPtr L)
    {
		// Same instance check, with SummonOwner in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SummonOwner");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SummonOwner on a nil value");
		}

		// Pushes the GameObject stored in SummonOwner.
		LuaScriptMgr.Push(L, v.SummonOwner);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoDeadTm(System.IntPtr L)
    {
		// Same instance check, with AutoDeadTm in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AutoDeadTm");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AutoDeadTm on a nil value");
		}

		// Pushes the float AutoDeadTm.
		LuaScriptMgr.Push(L, v.AutoDeadTm);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SummonBornEff(System.IntPtr L)
    {
		// Same instance check, with SummonBornEff in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SummonBornEff");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SummonBornEff on a nil value");
		}

		// Pushes the GameObject stored in SummonBornEff.
		LuaScriptMgr.Push(L, v.SummonBornEff);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SummonBornEffSc(System.IntPtr L)
    {
		// Same instance check, with SummonBornEffSc in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SummonBornEffSc");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SummonBornEffSc on a nil value");
		}

		// Pushes the float SummonBornEffSc.
		LuaScriptMgr.Push(L, v.SummonBornEffSc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsDarked(System.IntPtr L)
    {
		// Same instance check, with IsDarked in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsDarked");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsDarked on a nil value");
		}

		// Pushes the bool IsDarked. This only reads the field. The setDark method further down is
		// a separate call.
		LuaScriptMgr.Push(L, v.IsDarked);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsBench(System.IntPtr L)
    {
		// Same instance check, with IsBench in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsBench");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsBench on a nil value");
		}

		// Pushes the bool IsBench.
		LuaScriptMgr.Push(L, v.IsBench);
		return 1;
	}

	/// <summary>
	/// Setter for an instance field. An assignment such as unit.trigerSkill = x arrives as (object,
	/// key, value), so index 1 is the object, index 2 the field name and index 3 the new value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_trigerSkill(System.IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		// The same null check as the getters runs first, so the write below happens only on a real
		// BaseUnitAI.
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name trigerSkill");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index trigerSkill on a nil value");
		}

		// The value is read from index 3, not 2, because index 2 holds the key string. The
		// requested type TrigerSkillBase is passed to GetUnityObject, and the result is then cast.
		// The method returns 0 because an assignment produces no Lua results.
		v.trigerSkill = (TrigerSkillBase)LuaScriptMgr.GetUnityObject(L, 3, typeof(TrigerSkillBase));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_s_fAIDelayCell(System.IntPtr L)
    {
		// Static field, so no object is read. Lua numbers are doubles, and the cast to float
		// rounds to single precision: 0.1 is stored as roughly 0.100000001.
		BaseUnitAI.s_fAIDelayCell = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_sID(System.IntPtr L)
    {
		// Static, so this write changes the ID seen by every BaseUnitAI. The double from Lua is
		// cast to ulong, which drops any fractional part (42.9 becomes 42). IDs above 2^53 cannot
		// be passed in exactly from Lua.
		BaseUnitAI.m_sID = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_skillcd(System.IntPtr L)
    {
		// Same object check as the other instance setters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name skillcd");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index skillcd on a nil value");
		}

		// The value at index 3 is narrowed from double to float.
		v.skillcd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_savedTarget(System.IntPtr L)
    {
		// Same object check, with m_savedTarget in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_savedTarget");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_savedTarget on a nil value");
		}

		// Reads a GameObject from index 3. GetUnityObject is given the GameObject type before the
		// cast.
		v.m_savedTarget = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_LastAttTime(System.IntPtr L)
    {
		// Same object check, with LastAttTime in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name LastAttTime");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index LastAttTime on a nil value");
		}

		// The double from Lua is narrowed to float.
		v.LastAttTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GroupSkillFnshTm(System.IntPtr L)
    {
		// Same object check, with GroupSkillFnshTm in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GroupSkillFnshTm");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GroupSkillFnshTm on a nil value");
		}

		// The double from Lua is narrowed to float.
		v.GroupSkillFnshTm = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SnapColor(System.IntPtr L)
    {
		// Same object check, with SnapColor in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SnapColor");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SnapColor on a nil value");
		}

		// GetColor converts the Lua value at index 3 into a UnityEngine.Color, which is a struct,
		// so the field gets its own copy.
		v.SnapColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SnapAddtive(System.IntPtr L)
    {
		// Same object check, with SnapAddtive in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SnapAddtive");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SnapAddtive on a nil value");
		}

		// GetBoolean reads index 3 as a bool.
		v.SnapAddtive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_UnitName(System.IntPtr L)
    {
		// Same object check, with UnitName in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name UnitName");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index UnitName on a nil value");
		}

		// GetString reads index 3 as a C# string.
		v.UnitName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsSummon(System.IntPtr L)
    {
		// Same object check, with IsSummon in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsSummon");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsSummon on a nil value");
		}

		// GetBoolean reads index 3 as a bool.
		v.IsSummon = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SummonOwner(System.IntPtr L)
    {
		// Same object check, with SummonOwner in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SummonOwner");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SummonOwner on a nil value");
		}

		// The owner is stored as a GameObject read from index 3.
		v.SummonOwner = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoDeadTm(System.IntPtr L)
    {
		// Same object check, with AutoDeadTm in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AutoDeadTm");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AutoDeadTm on a nil value");
		}

		// The double from Lua is narrowed to float.
		v.AutoDeadTm = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SummonBornEff(System.IntPtr L)
    {
		// Same object check, with SummonBornEff in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SummonBornEff");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SummonBornEff on a nil value");
		}

		// Reads a GameObject from index 3.
		v.SummonBornEff = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SummonBornEffSc(System.IntPtr L)
    {
		// Same object check, with SummonBornEffSc in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SummonBornEffSc");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SummonBornEffSc on a nil value");
		}

		// The double from Lua is narrowed to float.
		v.SummonBornEffSc = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsDarked(System.IntPtr L)
    {
		// Same object check, with IsDarked in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsDarked");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsDarked on a nil value");
		}

		// Writes the field directly. Unlike calling setDark, this goes through no BaseUnitAI
		// method.
		v.IsDarked = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsBench(System.IntPtr L)
    {
		// Same object check, with IsBench in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v = (BaseUnitAI)o;
		if (v == null)
        {
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsBench");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsBench on a nil value");
		}

		// GetBoolean reads index 3 as a bool.
		v.IsBench = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int resetAI(System.IntPtr L)
    {
		// The expected count includes self. Calling obj:resetAI(1.5, true) puts obj, 1.5 and true
		// at indexes 1 to 3, which is the 3 checked here.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Self is read from index 1. The class name string is passed along with it.
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// resetAI returns nothing, so nothing is pushed and the method returns 0.
		obj.resetAI(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetFightStart(System.IntPtr L)
    {
		// A count of 1 means only self, so obj:SetFightStart() takes no arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.SetFightStart();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setTeamType(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The value is read as a .NET object and then unboxed. C# unboxing to an enum succeeds
		// only when the boxed value is that enum or its underlying integral type.
		UnitySystemConf.BaseUnitAIBase.TeamType arg0 = (UnitySystemConf.BaseUnitAIBase.TeamType)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.BaseUnitAIBase.TeamType));
		obj.setTeamType(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int snap_one(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The float argument goes to snap_one, and the returned stOnePlayerSnapshoot is pushed as
		// a .NET object, giving one result.
		stOnePlayerSnapshoot o = obj.snap_one(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int snapshoots(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The (int) cast truncates toward zero: 2.9 becomes 2 and -2.9 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// The int comes first and the float second, matching stack indexes 2 and 3.
		obj.snapshoots(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int circleOutSnap(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Both floats are read in stack order, index 2 then index 3, and passed in that order.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.circleOutSnap(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Awake(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Lua can invoke Awake directly through this entry with no arguments besides self.
		obj.Awake();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setPosition(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// GetVector3 converts the Lua value at index 2 into a Vector3.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.setPosition(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getPostion(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Vector3 is a struct, so the value handed to Lua reflects the position at the moment of
		// this call only.
		UnityEngine.Vector3 o = obj.getPostion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isMoving(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// isMoving takes no arguments. Its bool result is pushed as one value.
		bool o = obj.isMoving();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isAttacking(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// isAttacking takes no arguments. Its bool result is pushed as one value.
		bool o = obj.isAttacking();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isCanNextWave(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// isCanNextWave takes no arguments. Its bool result is pushed as one value.
		bool o = obj.isCanNextWave();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int myUpdate(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The single float argument is narrowed from the Lua double and passed to myUpdate.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.myUpdate(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SummonForce2Die(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and returns nothing to Lua.
		obj.SummonForce2Die();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentRoleAttackBase(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The returned RoleAttackBase is pushed with PushObject, so Lua receives the .NET object
		// itself.
		UnitySystemConf.RoleAttackBase o = obj.GetCurrentRoleAttackBase();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentSkillActionBase(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The declared result type is RoleAttackBase, the same as GetCurrentRoleAttackBase, and it
		// is pushed the same way.
		UnitySystemConf.RoleAttackBase o = obj.GetCurrentSkillActionBase();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentUnitSkillBase(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Pushes the UnitSkillBase returned for this unit.
		UnitySystemConf.UnitSkillBase o = obj.GetCurrentUnitSkillBase();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPausedSameEffect(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// OnPausedSameEffect and OnPlaySameEffect below take only self and push nothing.
		obj.OnPausedSameEffect();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPlaySameEffect(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The counterpart of OnPausedSameEffect. It takes only self.
		obj.OnPlaySameEffect();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int modifySkillEffectsLayer(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Both ints are truncated from Lua doubles. The first comes from index 2 and the second
		// from index 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.modifySkillEffectsLayer(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int restoreSkillEff2ItsOwnLayer(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.restoreSkillEff2ItsOwnLayer();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DestoryEffs(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The list is read as a .NET object and cast, so the value at index 2 must already be a
		// List<GameObject>.
		System.Collections.Generic.List<UnityEngine.GameObject> arg0 = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The bool from index 3 is the second argument.
		obj.DestoryEffs(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPausedAI(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// OnPausedAI and OnPlayAI take only self and push nothing.
		obj.OnPausedAI();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPlayAI(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The counterpart of OnPausedAI.
		obj.OnPlayAI();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isTargetInRang(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Lua passes only self. The argument 0 is fixed here, so scripts cannot choose a different
		// value through this entry.
		bool o = obj.isTargetInRang(0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int idle(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The single bool argument is read from index 2.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.idle(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setMoveDst(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The destination Vector3 is read from index 2.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.setMoveDst(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getCurRoleAtt(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Pushes the current RoleAttackBase for this unit.
		UnitySystemConf.RoleAttackBase o = obj.getCurRoleAtt();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getNextRoleAtt(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Pushes the RoleAttackBase returned by getNextRoleAtt.
		UnitySystemConf.RoleAttackBase o = obj.getNextRoleAtt();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getRoleAtt(System.IntPtr L)
    {
		// Four values are expected: self plus three byte arguments.
		LuaScriptMgr.CheckArgsCount(L, 4);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Each byte is cast from a Lua double, which drops any fraction (3.7 becomes 3). Callers
		// need to keep each value within 0 to 255.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 3);
		byte arg2 = (byte)LuaScriptMgr.GetNumber(L, 4);
		// The three bytes are passed in stack order 2, 3, 4, and the resulting RoleAttackBase is
		// pushed.
		UnitySystemConf.RoleAttackBase o = obj.getRoleAtt(arg0,arg1,arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hasMoreEnemy(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// hasMoreEnemy takes no arguments. Its bool result is pushed.
		bool o = obj.hasMoreEnemy();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hasMoreFriend(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// hasMoreFriend takes no arguments. Its bool result is pushed.
		bool o = obj.hasMoreFriend();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getEnemyList(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The List<BaseUnitAI> is pushed with PushObject, so Lua gets the .NET list object.
		System.Collections.Generic.List<BaseUnitAI> o = obj.getEnemyList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getTeamateList(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Pushed the same way as getEnemyList.
		System.Collections.Generic.List<BaseUnitAI> o = obj.getTeamateList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isTargetPosOccupied(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes a position Vector3 from index 2 and a float from index 3.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// The bool answer is pushed as one result.
		bool o = obj.isTargetPosOccupied(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DeadMe(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// Takes a float from index 2 and a GameObject from index 3. The bool returned by DeadMe is
		// pushed.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		bool o = obj.DeadMe(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RestAIMov(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.RestAIMov();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindNearestEmy(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The int is truncated from the Lua number. FindNearestEmy's outcome is not pushed, so Lua
		// receives no value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.FindNearestEmy(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int interuptSkill(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// interuptSkill takes no arguments. Its bool result is pushed.
		bool o = obj.interuptSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetGridSelf(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Nothing is pushed, so Lua receives no value from this call.
		obj.GetGridSelf();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShakeCamer(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// GetLuaString reads index 2 as the string passed to ShakeCamer.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShakeCamer(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Hitme(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The single argument at index 2 is read as a Bullet_tg.
		Bullet_tg arg0 = (Bullet_tg)LuaScriptMgr.GetUnityObject(L, 2, typeof(Bullet_tg));
		obj.Hitme(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DesLoopEffAtt(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.DesLoopEffAtt();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int EndSkill(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.EndSkill();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetPlayerAnimi(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The int is truncated from the Lua number before SetPlayerAnimi receives it.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPlayerAnimi(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int switch2DeadAction(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Unboxed to StateLogic.Enum_Dead, which needs a boxed value of that enum or its
		// underlying type.
		StateLogic.Enum_Dead arg0 = (StateLogic.Enum_Dead)LuaScriptMgr.GetNetObject(L, 2, typeof(StateLogic.Enum_Dead));
		obj.switch2DeadAction(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int switch2VerigoAction(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// switch2VerigoAction, switch2RunAction and switch2SpcIdleAction each take only self.
		obj.switch2VerigoAction();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int switch2RunAction(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.switch2RunAction();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int switch2SpcIdleAction(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.switch2SpcIdleAction();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int canUseActiveSkill(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// canUseActiveSkill takes no arguments. Its bool result is pushed.
		bool o = obj.canUseActiveSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int faceTarget(System.IntPtr L)
    {
		// The two faceTarget overloads are told apart only by stack size, self included. No type
		// check is made.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Three values, for example obj:faceTarget(pos, true), select the overload that takes a
		// Vector3 and a bool.
		if (count == 3)
        {
			BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.faceTarget(arg0,arg1);
			return 0;
		}
		else if (count == 4)
        {
			BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The middle argument is truncated to int.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.faceTarget(arg0,arg1,arg2);
			return 0;
		}

		// Any other count ends here. For example, obj:faceTarget(pos) gives 2 values. luaL_error
		// does not return.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: BaseUnitAI.faceTarget");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetTheOneTg(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The RoleAttackBase at index 2 is read as a .NET object and cast. The GameObject returned
		// by GetTheOneTg is pushed.
		UnitySystemConf.RoleAttackBase arg0 = (UnitySystemConf.RoleAttackBase)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.RoleAttackBase));
		UnityEngine.GameObject o = obj.GetTheOneTg(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetTargetList(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The same RoleAttackBase read as in GetTheOneTg, followed by an int at index 3 that is
		// truncated from the Lua number.
		UnitySystemConf.RoleAttackBase arg0 = (UnitySystemConf.RoleAttackBase)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.RoleAttackBase));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The returned List<GameObject> is pushed as a .NET object.
		System.Collections.Generic.List<UnityEngine.GameObject> o = obj.SetTargetList(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int calDamageListBySkill(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes the RoleAttackBase at index 2 and pushes the List<GameObject> that
		// calDamageListBySkill returns.
		UnitySystemConf.RoleAttackBase arg0 = (UnitySystemConf.RoleAttackBase)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.RoleAttackBase));
		System.Collections.Generic.List<UnityEngine.GameObject> o = obj.calDamageListBySkill(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CheckInteruptSkill(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The int from index 2 is truncated. CheckInteruptSkill's bool result is pushed.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckInteruptSkill(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setRunEffect(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads a GameObject from index 2 for setRunEffect.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.setRunEffect(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int enableRunEff(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads a bool from index 2 for enableRunEff.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.enableRunEff(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int playSkillEffect(System.IntPtr L)
    {
		// playSkillEffect is static, so there is no self and the arguments start at index 1. Both
		// overloads take four values, so the type at index 1 decides which one runs.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// The string-array form is tried first. CheckTypes is asked to match indexes 1 to 4
		// against a string array, a GameObject, a Lua table for the rotation and a bool.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string[]), typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaTable), typeof(bool)))
		{
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			// The rotation is checked as a Lua table and converted here to a
			// UnityEngine.Quaternion.
			UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			// lua_toboolean follows Lua truthiness: only nil and false give false, so a 0 passed
			// here counts as true.
			bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
			// Called on the type, not an instance. The resulting GameObject is pushed.
			UnityEngine.GameObject o = BaseUnitAI.playSkillEffect(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaTable), typeof(bool)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
			UnityEngine.GameObject o = BaseUnitAI.playSkillEffect(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Any other count or type combination ends in this error, which does not return.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: BaseUnitAI.playSkillEffect");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isDead(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// isDead takes no arguments. Its bool result is pushed.
		bool o = obj.isDead();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isRealDead(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// A separate query from isDead. Its bool result is pushed the same way.
		bool o = obj.isRealDead();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int EndSkillDaDuan(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.EndSkillDaDuan();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PosDef2Transform(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The PosEff at index 2 is read as a .NET object and cast. The Transform returned is
		// pushed.
		UnitySystemConf.PosEff arg0 = (UnitySystemConf.PosEff)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.PosEff));
		UnityEngine.Transform o = obj.PosDef2Transform(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PosDef2Pos(System.IntPtr L)
    {
		// Static, so no self: exactly three values, a PosEff at 1, a BaseUnitAI at 2 and a Vector3
		// at 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnitySystemConf.PosEff arg0 = (UnitySystemConf.PosEff)LuaScriptMgr.GetNetObject(L, 1, typeof(UnitySystemConf.PosEff));
		BaseUnitAI arg1 = (BaseUnitAI)LuaScriptMgr.GetUnityObject(L, 2, typeof(BaseUnitAI));
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
		// The Vector3 result is pushed as one value.
		UnityEngine.Vector3 o = BaseUnitAI.PosDef2Pos(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int calOrgBonePos(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.calOrgBonePos();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getOrgBonePos(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		UnitySystemConf.PosEff arg0 = (UnitySystemConf.PosEff)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.PosEff));
		// The PosEff at index 2 selects the position. The returned Vector3 is pushed.
		UnityEngine.Vector3 o = obj.getOrgBonePos(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int addDeadBeChecked(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// A second BaseUnitAI is read from index 2 with GetUnityObject, not as self, and passed to
		// addDeadBeChecked.
		BaseUnitAI arg0 = (BaseUnitAI)LuaScriptMgr.GetUnityObject(L, 2, typeof(BaseUnitAI));
		obj.addDeadBeChecked(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int canYourEnemyReal2Die(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// canYourEnemyReal2Die takes no arguments. Its bool result is pushed.
		bool o = obj.canYourEnemyReal2Die();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int real2Die(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.real2Die();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int canBeTarget(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// canBeTarget takes no arguments. Its bool result is pushed.
		bool o = obj.canBeTarget();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getOOption(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The ObjectOption returned is pushed with Push, not PushObject.
		ObjectOption o = obj.getOOption();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int calSummonProperty(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes a GameObject from index 2 and a byte from index 3.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		// The byte cast drops any fraction, and values need to stay within 0 to 255.
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 3);
		obj.calSummonProperty(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SkillStart(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 4);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes a UISprite at index 2, a GameObject at 3 and an int at 4, in that order.
		UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 2, typeof(UISprite));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// SkillStart's bool result is pushed as one value.
		bool o = obj.SkillStart(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnSelfCreateCombEff(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		// Reads a GameObject from index 2 for OnSelfCreateCombEff.
		obj.OnSelfCreateCombEff(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DelAllOwnCombEff(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.DelAllOwnCombEff();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lock(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Lock and Unlock each take only self and push nothing.
		obj.Lock();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Unlock(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The counterpart of Lock.
		obj.Unlock();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setDark(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// A method call, unlike assigning the IsDarked field from Lua, which writes the field
		// directly.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.setDark(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setOutlineAnim(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 4);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Three floats in stack order 2, 3, 4, each narrowed from the Lua double.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.setOutlineAnim(arg0,arg1,arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setDropitemIdx(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Both values are cast to byte, so fractions are dropped and each must fit 0 to 255.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 3);
		obj.setDropitemIdx(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getDropitemCount(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The byte result reaches Lua as a number from 0 to 255.
		byte o = obj.getDropitemCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showRender(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads a bool from index 2 for showRender.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.showRender(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int freeRes(System.IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes only self and pushes nothing.
		obj.freeRes();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
    {
		// Lua invokes __eq with the two operands of == at indexes 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as operator yields null for a value that is not a UnityEngine.Object, instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, so a destroyed object compares equal to null. Two Lua
		// values that wrap the same live instance compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
