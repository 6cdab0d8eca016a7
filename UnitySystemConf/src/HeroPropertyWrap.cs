/*
 * Exposes HeroProperty to Lua through the LuaInterface binding. Register gives the Lua runtime two
 * tables: the methods scripts may call, and the named members, each paired with a get_ and set_
 * callback. Every callback gets only the Lua state pointer, reads its arguments from fixed stack
 * slots and returns how many values it pushed. All member callbacks share one pattern: resolve the
 * object in slot 1, raise a Lua error naming the member if that gives null, then push the member's
 * value or store a converted value taken from slot 3. The only shared state is the cached Type
 * that GetClassType returns.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// A static-only bridge with no per-instance data. Each callback works on whichever HeroProperty
/// object Lua passes in stack slot 1, so one set of callbacks serves every instance.
/// </summary>
public class HeroPropertyWrap
{
	/// <summary>
	/// Set once during type initialisation, so GetClassType pushes the same Type handle on every
	/// call without evaluating typeof again.
	/// </summary>
	private static Type classType = typeof(HeroProperty);

	/// <summary>
	/// Builds the method table and the member table, then passes both to RegisterLib under the Lua
	/// name HeroProperty. Until this runs, none of the private callbacks below can be reached from
	/// Lua, because this method is the only place that references them.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The Lua-callable functions. New maps to _CreateHeroProperty, which only raises an error.
		// __eq is the metamethod name Lua uses for == between two wrapped values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitPro", InitPro),
			new LuaMethod("Count", Count),
			new LuaMethod("New", _CreateHeroProperty),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		// Each string is the key Lua code indexes with, and the callbacks hard-code which C#
		// member they touch. Renaming a HeroProperty member therefore means editing the string
		// here and the matching get_/set_ pair, because nothing links them automatically.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("heroName", get_heroName, set_heroName),
			new LuaField("heroID", get_heroID, set_heroID),
			new LuaField("heroPic", get_heroPic, set_heroPic),
			new LuaField("heroUnitName", get_heroUnitName, set_heroUnitName),
			new LuaField("m_CraneProfeb", get_m_CraneProfeb, set_m_CraneProfeb),
			new LuaField("m_CraneScale", get_m_CraneScale, set_m_CraneScale),
			new LuaField("heroType", get_heroType, set_heroType),
			new LuaField("monsterType", get_monsterType, set_monsterType),
			new LuaField("m_beHurtType", get_m_beHurtType, set_m_beHurtType),
			new LuaField("PoseType", get_PoseType, set_PoseType),
			new LuaField("heroLevel", get_heroLevel, set_heroLevel),
			new LuaField("sex", get_sex, set_sex),
			new LuaField("m_BossStage", get_m_BossStage, set_m_BossStage),
			new LuaField("CampType", get_CampType, set_CampType),
			new LuaField("Nation", get_Nation, set_Nation),
			new LuaField("Family", get_Family, set_Family),
			new LuaField("Element", get_Element, set_Element),
			new LuaField("Weapon", get_Weapon, set_Weapon),
			new LuaField("curHP", get_curHP, set_curHP),
			new LuaField("curMP", get_curMP, set_curMP),
			new LuaField("m_originalPro", get_m_originalPro, set_m_originalPro),
			new LuaField("m_CurPro", get_m_CurPro, set_m_CurPro),
			new LuaField("BodyRetain", get_BodyRetain, set_BodyRetain),
			new LuaField("bePlayer", get_bePlayer, set_bePlayer),
			new LuaField("MpFullSum", get_MpFullSum, set_MpFullSum),
			new LuaField("m_HpGrowth", get_m_HpGrowth, set_m_HpGrowth),
			new LuaField("m_AttGrowth", get_m_AttGrowth, set_m_AttGrowth),
			new LuaField("m_LightDefGrowth", get_m_LightDefGrowth, set_m_LightDefGrowth),
			new LuaField("m_DarkDefGrowth", get_m_DarkDefGrowth, set_m_DarkDefGrowth),
			new LuaField("m_AttSpeed", get_m_AttSpeed, set_m_AttSpeed),
			new LuaField("m_Mp", get_m_Mp, set_m_Mp),
			new LuaField("m_MpTimeGrowth", get_m_MpTimeGrowth, set_m_MpTimeGrowth),
			new LuaField("m_MpTimeGrowthPer", get_m_MpTimeGrowthPer, set_m_MpTimeGrowthPer),
			new LuaField("m_Ability", get_m_Ability, set_m_Ability),
			new LuaField("m_Hp", get_m_Hp, set_m_Hp),
			new LuaField("m_Att", get_m_Att, set_m_Att),
			new LuaField("m_LightDef", get_m_LightDef, set_m_LightDef),
			new LuaField("m_DarkDef", get_m_DarkDef, set_m_DarkDef),
			new LuaField("m_LightThrough", get_m_LightThrough, set_m_LightThrough),
			new LuaField("m_DarkThrough", get_m_DarkThrough, set_m_DarkThrough),
			new LuaField("m_HitOdds", get_m_HitOdds, set_m_HitOdds),
			new LuaField("m_Dodge", get_m_Dodge, set_m_Dodge),
			new LuaField("m_Sorb", get_m_Sorb, set_m_Sorb),
			new LuaField("m_Crit", get_m_Crit, set_m_Crit),
			new LuaField("m_CritSub", get_m_CritSub, set_m_CritSub),
			new LuaField("m_CritMultAdd", get_m_CritMultAdd, set_m_CritMultAdd),
			new LuaField("m_CritMultSub", get_m_CritMultSub, set_m_CritMultSub),
			new LuaField("m_TreatAdd", get_m_TreatAdd, set_m_TreatAdd),
			new LuaField("m_BeTreatAdd", get_m_BeTreatAdd, set_m_BeTreatAdd),
			new LuaField("m_HpPer", get_m_HpPer, set_m_HpPer),
			new LuaField("m_AttPer", get_m_AttPer, set_m_AttPer),
			new LuaField("m_LightDefPer", get_m_LightDefPer, set_m_LightDefPer),
			new LuaField("m_DarkDefPer", get_m_DarkDefPer, set_m_DarkDefPer),
			new LuaField("m_LightHurtAdd", get_m_LightHurtAdd, set_m_LightHurtAdd),
			new LuaField("m_DarkHurtAdd", get_m_DarkHurtAdd, set_m_DarkHurtAdd),
			new LuaField("m_LightHurtSub", get_m_LightHurtSub, set_m_LightHurtSub),
			new LuaField("m_DarkHurtSub", get_m_DarkHurtSub, set_m_DarkHurtSub),
			new LuaField("m_FloatRes", get_m_FloatRes, set_m_FloatRes),
			new LuaField("m_SilenceRes", get_m_SilenceRes, set_m_SilenceRes),
			new LuaField("m_DizzyRes", get_m_DizzyRes, set_m_DizzyRes),
			new LuaField("m_PushRes", get_m_PushRes, set_m_PushRes),
			new LuaField("m_Block", get_m_Block, set_m_Block),
			new LuaField("m_RealDamage", get_m_RealDamage, set_m_RealDamage),
			new LuaField("m_BaseMp", get_m_BaseMp, set_m_BaseMp),
			new LuaField("m_HpPassGrowth", get_m_HpPassGrowth, set_m_HpPassGrowth),
			new LuaField("m_MpPassGrowth", get_m_MpPassGrowth, set_m_MpPassGrowth),
			new LuaField("m_HumanHurtAdd", get_m_HumanHurtAdd, set_m_HumanHurtAdd),
			new LuaField("m_BloodHurtAdd", get_m_BloodHurtAdd, set_m_BloodHurtAdd),
			new LuaField("m_WolfHurtAdd", get_m_WolfHurtAdd, set_m_WolfHurtAdd),
			new LuaField("m_DevilHurtAdd", get_m_DevilHurtAdd, set_m_DevilHurtAdd),
			new LuaField("m_HumanHurtSub", get_m_HumanHurtSub, set_m_HumanHurtSub),
			new LuaField("m_BloodHurtSub", get_m_BloodHurtSub, set_m_BloodHurtSub),
			new LuaField("m_WolfHurtSub", get_m_WolfHurtSub, set_m_WolfHurtSub),
			new LuaField("m_DevilHurtSub", get_m_DevilHurtSub, set_m_DevilHurtSub),
			new LuaField("KickOffRes", get_KickOffRes, set_KickOffRes),
			new LuaField("BitOffRes", get_BitOffRes, set_BitOffRes),
			new LuaField("ComboSuss", get_ComboSuss, set_ComboSuss),
			new LuaField("ComboRes", get_ComboRes, set_ComboRes),
			new LuaField("TotalHurtSub", get_TotalHurtSub, set_TotalHurtSub),
			new LuaField("ElementAdd1", get_ElementAdd1, set_ElementAdd1),
			new LuaField("ElementAdd2", get_ElementAdd2, set_ElementAdd2),
			new LuaField("ElementAdd3", get_ElementAdd3, set_ElementAdd3),
			new LuaField("ElementAdd4", get_ElementAdd4, set_ElementAdd4),
			new LuaField("ElementAdd5", get_ElementAdd5, set_ElementAdd5),
			new LuaField("ElementAdd6", get_ElementAdd6, set_ElementAdd6),
			new LuaField("ElementSub1", get_ElementSub1, set_ElementSub1),
			new LuaField("ElementSub2", get_ElementSub2, set_ElementSub2),
			new LuaField("ElementSub3", get_ElementSub3, set_ElementSub3),
			new LuaField("ElementSub4", get_ElementSub4, set_ElementSub4),
			new LuaField("ElementSub5", get_ElementSub5, set_ElementSub5),
			new LuaField("ElementSub6", get_ElementSub6, set_ElementSub6),
			new LuaField("maxHp", get_maxHp, set_maxHp),
			new LuaField("maxAtt", get_maxAtt, set_maxAtt),
			new LuaField("maxLightDef", get_maxLightDef, set_maxLightDef),
			new LuaField("maxDarkDef", get_maxDarkDef, set_maxDarkDef),
		};

		// Both arrays are complete before this call. RegisterLib receives them with the
		// HeroProperty type and MonoBehaviour as the base type, so adding a member later means
		// adding an entry above and writing its two callbacks.
		LuaScriptMgr.RegisterLib(L, "HeroProperty", typeof(HeroProperty), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// Bound to HeroProperty.New in Lua. It raises a Lua error instead of creating anything, so Lua
	/// code cannot construct a HeroProperty this way and has to get an instance from the C# side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeroProperty(IntPtr L)
	{
		// luaL_error raises the error through Lua's own error mechanism. The return 0 below is
		// there to satisfy the C# delegate signature.
		LuaDLL.luaL_error(L, "HeroProperty class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached Type from classType and returns 1, because exactly one value is left on
	/// the Lua stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Runs when Lua reads obj.heroName. Lua passes the indexed value in slot 1 and the key in slot
	/// 2. Only slot 1 is read, because this callback already fixes which member is wanted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroName(IntPtr L)
	{
		// Resolves the Lua value in slot 1 to a C# object. The null test below handles every case
		// where that yields nothing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast rather than as, so a non-null object of another type throws
		// InvalidCastException instead of reaching the null branch.
		HeroProperty obj = (HeroProperty)o;

		// Both error texts name the member, so the Lua error message shows which access failed.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 is reported as an unknown member name. Nil and every other Lua
			// type get the nil-index message instead.
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroName");
			else
				LuaDLL.luaL_error(L, "attempt to index heroName on a nil value");
		}

		// luaL_error does not return normally, so execution reaches this push only with a non-null
		// obj. The string goes to Lua unchanged.
		LuaScriptMgr.Push(L, obj.heroName);
		// Returning 1 tells Lua that one result, the pushed value, is on the stack.
		return 1;
	}

	/// <summary>
	/// Read side of heroID. set_heroID truncates whatever number Lua supplies, so a script that
	/// wrote 7.8 reads back 7 here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroID");
			else
				LuaDLL.luaL_error(L, "attempt to index heroID on a nil value");
		}

		// Pushed as a Lua number. Integer values stay exact in Lua's double up to 2^53.
		LuaScriptMgr.Push(L, obj.heroID);
		return 1;
	}

	/// <summary>
	/// Read side of heroPic, a string member that set_heroPic fills from slot 3. It uses the same
	/// null check and error texts as every other getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroPic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroPic");
			else
				LuaDLL.luaL_error(L, "attempt to index heroPic on a nil value");
		}

		LuaScriptMgr.Push(L, obj.heroPic);
		return 1;
	}

	/// <summary>
	/// Read side of heroUnitName. Like the other string getters, it pushes the stored string
	/// without trimming or converting it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroUnitName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroUnitName");
			else
				LuaDLL.luaL_error(L, "attempt to index heroUnitName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.heroUnitName);
		return 1;
	}

	/// <summary>
	/// Read side of m_CraneProfeb, a string member. A script gets back exactly the text
	/// set_m_CraneProfeb last stored from Lua, unless C# code has changed it since.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CraneProfeb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CraneProfeb");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CraneProfeb on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_CraneProfeb);
		return 1;
	}

	/// <summary>
	/// Read side of m_CraneScale. set_m_CraneScale narrows the Lua double to float, so writing 0.1
	/// reads back as about 0.10000000149 here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CraneScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CraneScale");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CraneScale on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_CraneScale);
		return 1;
	}

	/// <summary>
	/// Read side of heroType. Values written from Lua are truncated toward zero first, so 2.7 is
	/// read back as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroType");
			else
				LuaDLL.luaL_error(L, "attempt to index heroType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.heroType);
		return 1;
	}

	/// <summary>
	/// Read side of monsterType. set_monsterType truncates toward zero, so -1.9 written from Lua
	/// comes back as -1, not -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_monsterType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name monsterType");
			else
				LuaDLL.luaL_error(L, "attempt to index monsterType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.monsterType);
		return 1;
	}

	/// <summary>
	/// Read side of m_beHurtType. Its setter stores the integer part only, so writing 3.999 reads
	/// back as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_beHurtType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_beHurtType");
			else
				LuaDLL.luaL_error(L, "attempt to index m_beHurtType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_beHurtType);
		return 1;
	}

	/// <summary>
	/// Read side of PoseType. Because writes are truncated, 0.9 from Lua ends up stored and read
	/// back as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PoseType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PoseType");
			else
				LuaDLL.luaL_error(L, "attempt to index PoseType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.PoseType);
		return 1;
	}

	/// <summary>
	/// Read side of heroLevel. Unlike heroID, its setter narrows to float instead of truncating, so
	/// 12.5 stays 12.5 rather than becoming 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index heroLevel on a nil value");
		}

		LuaScriptMgr.Push(L, obj.heroLevel);
		return 1;
	}

	/// <summary>
	/// Read side of sex. Writes go through a float cast, not an int cast, so a fractional value
	/// such as 1.5 is kept as written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sex");
			else
				LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
		}

		LuaScriptMgr.Push(L, obj.sex);
		return 1;
	}

	/// <summary>
	/// Read side of m_BossStage. Its setter keeps the integer part, so 4.6 written from Lua reads
	/// back as 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BossStage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BossStage");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BossStage on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_BossStage);
		return 1;
	}

	/// <summary>
	/// Read side of CampType. Integer truncation on write means -0.5 from Lua is stored as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CampType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CampType");
			else
				LuaDLL.luaL_error(L, "attempt to index CampType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CampType);
		return 1;
	}

	/// <summary>
	/// Read side of Nation. It returns whatever set_Nation stored after truncation, for example 5
	/// for an assigned 5.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Nation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Nation");
			else
				LuaDLL.luaL_error(L, "attempt to index Nation on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Nation);
		return 1;
	}

	/// <summary>
	/// Read side of Family. Writes lose any fraction, so 1.2 becomes 1 before it can be read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Family(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Family");
			else
				LuaDLL.luaL_error(L, "attempt to index Family on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Family);
		return 1;
	}

	/// <summary>
	/// Read side of Element. Since set_Element truncates toward zero, both 2.1 and 2.9 read back as
	/// 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Element(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Element");
			else
				LuaDLL.luaL_error(L, "attempt to index Element on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Element);
		return 1;
	}

	/// <summary>
	/// Read side of Weapon. Its setter truncates toward zero, so 12.0 stays 12 and 12.99 also
	/// becomes 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Weapon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Weapon");
			else
				LuaDLL.luaL_error(L, "attempt to index Weapon on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Weapon);
		return 1;
	}

	/// <summary>
	/// Read side of curHP. Stored values were narrowed to float, so a value such as 16777217
	/// written from Lua reads back as 16777216.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curHP");
			else
				LuaDLL.luaL_error(L, "attempt to index curHP on a nil value");
		}

		LuaScriptMgr.Push(L, obj.curHP);
		return 1;
	}

	/// <summary>
	/// Read side of curMP. The float narrowing on write rounds 0.3 to about 0.30000001, which is
	/// what Lua sees here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curMP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curMP");
			else
				LuaDLL.luaL_error(L, "attempt to index curMP on a nil value");
		}

		LuaScriptMgr.Push(L, obj.curMP);
		return 1;
	}

	/// <summary>
	/// Reads an array member, so it uses PushArray instead of Push. Lua gets the array contents
	/// rather than a single number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_originalPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_originalPro");
			else
				LuaDLL.luaL_error(L, "attempt to index m_originalPro on a nil value");
		}

		// PushArray is the array counterpart of Push. A plain Push would not hand the float
		// elements to Lua the same way.
		LuaScriptMgr.PushArray(L, obj.m_originalPro);
		return 1;
	}

	/// <summary>
	/// Read side of m_CurPro, the second float array member. Like m_originalPro, it is returned
	/// through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CurPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CurPro");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CurPro on a nil value");
		}

		LuaScriptMgr.PushArray(L, obj.m_CurPro);
		return 1;
	}

	/// <summary>
	/// Read side of BodyRetain, a flag that set_BodyRetain fills with GetBoolean. Lua receives true
	/// or false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyRetain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BodyRetain");
			else
				LuaDLL.luaL_error(L, "attempt to index BodyRetain on a nil value");
		}

		LuaScriptMgr.Push(L, obj.BodyRetain);
		return 1;
	}

	/// <summary>
	/// Read side of bePlayer, the other boolean member. It is pushed as a Lua boolean, not as 0 or
	/// 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bePlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bePlayer");
			else
				LuaDLL.luaL_error(L, "attempt to index bePlayer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.bePlayer);
		return 1;
	}

	/// <summary>
	/// Read side of MpFullSum. Values written from Lua were narrowed to float, so 0.7 reads back as
	/// about 0.69999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MpFullSum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MpFullSum");
			else
				LuaDLL.luaL_error(L, "attempt to index MpFullSum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MpFullSum);
		return 1;
	}

	/// <summary>
	/// Read side of m_HpGrowth. Float narrowing on write keeps exact binary fractions such as 1.5,
	/// while 0.1 drifts to about 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HpGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HpGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HpGrowth on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_HpGrowth);
		return 1;
	}

	/// <summary>
	/// Read side of m_AttGrowth. A script that wrote 2.2 reads back about 2.20000005, the nearest
	/// float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_AttGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_AttGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_AttGrowth on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_AttGrowth);
		return 1;
	}

	/// <summary>
	/// Read side of m_LightDefGrowth. It pushes the stored float, so 0.25 round-trips exactly and
	/// 0.2 comes back as about 0.20000000298.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightDefGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightDefGrowth on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_LightDefGrowth);
		return 1;
	}

	/// <summary>
	/// Read side of m_DarkDefGrowth. It mirrors m_LightDefGrowth, with the same float narrowing on
	/// the write path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefGrowth on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DarkDefGrowth);
		return 1;
	}

	/// <summary>
	/// Read side of m_AttSpeed. Writing 1.1 from Lua stores about 1.10000002, and that is the value
	/// pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_AttSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_AttSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index m_AttSpeed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_AttSpeed);
		return 1;
	}

	/// <summary>
	/// Read side of m_Mp. Writes go through a float cast, so whole numbers up to 16777216
	/// round-trip exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Mp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Mp");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Mp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Mp);
		return 1;
	}

	/// <summary>
	/// Read side of m_MpTimeGrowth. A written 0.05 is kept as about 0.0500000007 after the float
	/// cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_MpTimeGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowth on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_MpTimeGrowth);
		return 1;
	}

	/// <summary>
	/// Read side of m_MpTimeGrowthPer. Its setter narrows to float, so 0.01 is stored as about
	/// 0.0099999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_MpTimeGrowthPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowthPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowthPer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_MpTimeGrowthPer);
		return 1;
	}

	/// <summary>
	/// Read side of m_Ability. Writes pass through a float cast; 100000001 from Lua becomes
	/// 100000000, which is what this returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Ability(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Ability");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Ability on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Ability);
		return 1;
	}

	/// <summary>
	/// Read side of m_Hp. Because of the float cast on write, an assigned 3.3 reads back as about
	/// 3.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Hp");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Hp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Hp);
		return 1;
	}

	/// <summary>
	/// Read side of m_Att. Exact binary values such as 0.5 or 0.75 round-trip unchanged through the
	/// setter and this getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Att(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Att");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Att on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Att);
		return 1;
	}

	/// <summary>
	/// Read side of m_LightDef. It returns the float stored by set_m_LightDef, so 0.4 appears as
	/// about 0.40000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightDef");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightDef on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_LightDef);
		return 1;
	}

	/// <summary>
	/// Read side of m_DarkDef. It uses the same float path as m_LightDef, so 0.6 appears as about
	/// 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkDef");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkDef on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DarkDef);
		return 1;
	}

	/// <summary>
	/// Read side of m_LightThrough. A value written from Lua as 0.15 is held as about 0.15000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightThrough");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightThrough on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_LightThrough);
		return 1;
	}

	/// <summary>
	/// Read side of m_DarkThrough. After the float cast on write, 0.35 reads back as about
	/// 0.34999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkThrough");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkThrough on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DarkThrough);
		return 1;
	}

	/// <summary>
	/// Read side of m_HitOdds. Writing 0.9 stores about 0.89999998. Comparisons in Lua against the
	/// literal 0.9 will therefore not be equal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HitOdds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HitOdds");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HitOdds on a nil value");
		}

		// Push gets the stored value; any rounding happened on the write path, not here.
		LuaScriptMgr.Push(L, obj.m_HitOdds);
		return 1;
	}

	/// <summary>
	/// Read side of m_Dodge. A written 0.45 is held as about 0.44999999 after narrowing to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Dodge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Dodge");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Dodge on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Dodge);
		return 1;
	}

	/// <summary>
	/// Read side of m_Sorb. Its setter casts to float, so 0.8 is stored as about 0.80000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Sorb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Sorb");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Sorb on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Sorb);
		return 1;
	}

	/// <summary>
	/// Read side of m_Crit. As with m_HitOdds, an exact equality test in Lua against the written
	/// literal can fail after float narrowing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Crit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Crit");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Crit on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Crit);
		return 1;
	}

	/// <summary>
	/// Read side of m_CritSub. It returns the float from set_m_CritSub, so 0.25 comes back exactly
	/// and 0.3 as about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CritSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CritSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CritSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_CritSub);
		return 1;
	}

	/// <summary>
	/// Read side of m_CritMultAdd. 1.5 written from Lua is representable in float and reads back
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CritMultAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CritMultAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CritMultAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_CritMultAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_CritMultSub. A write of 0.2 is stored as about 0.20000000298.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CritMultSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CritMultSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CritMultSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_CritMultSub);
		return 1;
	}

	/// <summary>
	/// Read side of m_TreatAdd. Its setter narrows to float; 12.34 reads back as about 12.34000015.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_TreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_TreatAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_TreatAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_TreatAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_BeTreatAdd. Same float narrowing, so 0.1 written from Lua returns as about
	/// 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BeTreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BeTreatAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BeTreatAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_BeTreatAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_HpPer. A stored 0.05 reads back as about 0.0500000007, not exactly 0.05.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HpPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HpPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HpPer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_HpPer);
		return 1;
	}

	/// <summary>
	/// Read side of m_AttPer. Writing 0.7 stores about 0.69999999, which is what this pushes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_AttPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_AttPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_AttPer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_AttPer);
		return 1;
	}

	/// <summary>
	/// Read side of m_LightDefPer. Its setter keeps float precision only, about seven significant
	/// digits.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightDefPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightDefPer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_LightDefPer);
		return 1;
	}

	/// <summary>
	/// Read side of m_DarkDefPer. Like m_LightDefPer, it returns roughly seven significant digits
	/// of whatever was written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefPer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DarkDefPer);
		return 1;
	}

	/// <summary>
	/// Read side of m_LightHurtAdd. A write of 99.9 is held as about 99.90000153 after the float
	/// cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_LightHurtAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_DarkHurtAdd. It returns the float stored by set_m_DarkHurtAdd, so 0.6 becomes
	/// about 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DarkHurtAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_LightHurtSub. A written 0.4 comes back as about 0.40000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_LightHurtSub);
		return 1;
	}

	/// <summary>
	/// Read side of m_DarkHurtSub. A written 0.15 is stored as about 0.15000001 and pushed as such.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DarkHurtSub);
		return 1;
	}

	/// <summary>
	/// Read side of m_FloatRes. Its setter narrows to float, so 1/3 is stored as about 0.33333334.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_FloatRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_FloatRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_FloatRes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_FloatRes);
		return 1;
	}

	/// <summary>
	/// Read side of m_SilenceRes. 0.5 is exactly representable and round-trips unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_SilenceRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_SilenceRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_SilenceRes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_SilenceRes);
		return 1;
	}

	/// <summary>
	/// Read side of m_DizzyRes. A write of 0.9 is held as about 0.89999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DizzyRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DizzyRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DizzyRes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DizzyRes);
		return 1;
	}

	/// <summary>
	/// Read side of m_PushRes. A write of 2.2 is held as about 2.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_PushRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_PushRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_PushRes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_PushRes);
		return 1;
	}

	/// <summary>
	/// Read side of m_Block. Because values pass through a float cast on write, 16777217 comes back
	/// as 16777216.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Block(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Block");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Block on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_Block);
		return 1;
	}

	/// <summary>
	/// Read side of m_RealDamage. A whole number such as 250 round-trips exactly, because it is
	/// well below 2^24.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_RealDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_RealDamage");
			else
				LuaDLL.luaL_error(L, "attempt to index m_RealDamage on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_RealDamage);
		return 1;
	}

	/// <summary>
	/// Read side of m_BaseMp. Writes keep about seven significant digits, so 1234567.8 is stored as
	/// 1234567.75.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BaseMp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BaseMp");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BaseMp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_BaseMp);
		return 1;
	}

	/// <summary>
	/// Read side of m_HpPassGrowth. A written 0.01 reads back as about 0.0099999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HpPassGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HpPassGrowth on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_HpPassGrowth);
		return 1;
	}

	/// <summary>
	/// Read side of m_MpPassGrowth. It uses the same float write path as m_HpPassGrowth, so 0.35
	/// becomes about 0.34999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_MpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_MpPassGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_MpPassGrowth on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_MpPassGrowth);
		return 1;
	}

	/// <summary>
	/// Read side of m_HumanHurtAdd, one of four parallel HurtAdd members. Each is stored through
	/// its own float setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HumanHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_HumanHurtAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_BloodHurtAdd. A written 0.3 comes back as about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BloodHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_BloodHurtAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_WolfHurtAdd. A written 0.45 comes back as about 0.44999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_WolfHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_WolfHurtAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_DevilHurtAdd. 0.75 is exact in float, so it round-trips unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DevilHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtAdd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DevilHurtAdd);
		return 1;
	}

	/// <summary>
	/// Read side of m_HumanHurtSub, the first of four HurtSub members that mirror the HurtAdd group
	/// above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HumanHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_HumanHurtSub);
		return 1;
	}

	/// <summary>
	/// Read side of m_BloodHurtSub. A written 0.8 is stored as about 0.80000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BloodHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_BloodHurtSub);
		return 1;
	}

	/// <summary>
	/// Read side of m_WolfHurtSub. A written 1.1 is stored as about 1.10000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_WolfHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_WolfHurtSub);
		return 1;
	}

	/// <summary>
	/// Read side of m_DevilHurtSub. A written 0.05 is stored as about 0.0500000007.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DevilHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.m_DevilHurtSub);
		return 1;
	}

	/// <summary>
	/// Read side of KickOffRes. Values arrive through a float cast, so 3.3 reads back as about
	/// 3.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KickOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name KickOffRes");
			else
				LuaDLL.luaL_error(L, "attempt to index KickOffRes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.KickOffRes);
		return 1;
	}

	/// <summary>
	/// Read side of BitOffRes. It pushes the float stored by its setter; 0.2 appears as about
	/// 0.20000000298.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BitOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BitOffRes");
			else
				LuaDLL.luaL_error(L, "attempt to index BitOffRes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.BitOffRes);
		return 1;
	}

	/// <summary>
	/// Read side of ComboSuss. The name is used as it stands; the write path narrows to float, so
	/// 0.7 becomes about 0.69999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComboSuss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ComboSuss");
			else
				LuaDLL.luaL_error(L, "attempt to index ComboSuss on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ComboSuss);
		return 1;
	}

	/// <summary>
	/// Read side of ComboRes. A written 0.6 is held as about 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComboRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ComboRes");
			else
				LuaDLL.luaL_error(L, "attempt to index ComboRes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ComboRes);
		return 1;
	}

	/// <summary>
	/// Read side of TotalHurtSub. A written 0.1 is held as about 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalHurtSub on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TotalHurtSub);
		return 1;
	}

	/// <summary>
	/// Read side of ElementAdd1, first of six numbered ElementAdd members. Each number has its own
	/// getter and setter pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd1");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd1 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementAdd1);
		return 1;
	}

	/// <summary>
	/// Read side of ElementAdd2. Float narrowing on write turns 0.4 into about 0.40000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd2");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd2 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementAdd2);
		return 1;
	}

	/// <summary>
	/// Read side of ElementAdd3. 0.125 is exact in float and round-trips unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd3");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd3 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementAdd3);
		return 1;
	}

	/// <summary>
	/// Read side of ElementAdd4. A written 0.9 reads back as about 0.89999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd4");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd4 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementAdd4);
		return 1;
	}

	/// <summary>
	/// Read side of ElementAdd5. A written 12.34 reads back as about 12.34000015.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd5");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd5 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementAdd5);
		return 1;
	}

	/// <summary>
	/// Read side of ElementAdd6, the last ElementAdd member. Adding a seventh would need a new
	/// entry in Register and a new getter and setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd6");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd6 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementAdd6);
		return 1;
	}

	/// <summary>
	/// Read side of ElementSub1, first of six ElementSub members that mirror the ElementAdd set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub1");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub1 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementSub1);
		return 1;
	}

	/// <summary>
	/// Read side of ElementSub2. A written 0.3 comes back as about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub2");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub2 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementSub2);
		return 1;
	}

	/// <summary>
	/// Read side of ElementSub3. A written 0.15 comes back as about 0.15000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub3");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub3 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementSub3);
		return 1;
	}

	/// <summary>
	/// Read side of ElementSub4. A written 0.35 comes back as about 0.34999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub4");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub4 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementSub4);
		return 1;
	}

	/// <summary>
	/// Read side of ElementSub5. A written 2.2 comes back as about 2.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub5");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub5 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementSub5);
		return 1;
	}

	/// <summary>
	/// Read side of ElementSub6, the last numbered member. It follows the same float round-trip as
	/// the five before it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub6");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub6 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ElementSub6);
		return 1;
	}

	/// <summary>
	/// Read side of maxHp. It is stored through a float cast like curHP, so large whole numbers
	/// above 16777216 may lose their last digits.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxHp");
			else
				LuaDLL.luaL_error(L, "attempt to index maxHp on a nil value");
		}

		// Pushes the current value. Nothing here ties maxHp to curHP; any relation between them is
		// kept elsewhere.
		LuaScriptMgr.Push(L, obj.maxHp);
		return 1;
	}

	/// <summary>
	/// Read side of maxAtt. A write of 99.9 is held as about 99.90000153.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxAtt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxAtt");
			else
				LuaDLL.luaL_error(L, "attempt to index maxAtt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.maxAtt);
		return 1;
	}

	/// <summary>
	/// Read side of maxLightDef. A write of 0.45 is held as about 0.44999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxLightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxLightDef");
			else
				LuaDLL.luaL_error(L, "attempt to index maxLightDef on a nil value");
		}

		LuaScriptMgr.Push(L, obj.maxLightDef);
		return 1;
	}

	/// <summary>
	/// Read side of maxDarkDef, the last getter registered. It has the same null check and
	/// push-one-value shape as the rest.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxDarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxDarkDef");
			else
				LuaDLL.luaL_error(L, "attempt to index maxDarkDef on a nil value");
		}

		LuaScriptMgr.Push(L, obj.maxDarkDef);
		return 1;
	}

	/// <summary>
	/// Runs when Lua assigns obj.heroName. Lua passes the object in slot 1, the key in slot 2 and
	/// the new value in slot 3, so only slots 1 and 3 are read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		// The same null test and messages as the getters, so a bad assignment reports the member
		// name just like a bad read.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroName");
			else
				LuaDLL.luaL_error(L, "attempt to index heroName on a nil value");
		}

		// GetString converts slot 3 to a C# string and replaces the member outright; no trimming
		// or validation happens here.
		obj.heroName = LuaScriptMgr.GetString(L, 3);
		// Returns 0 because an assignment gives nothing back to Lua.
		return 0;
	}

	/// <summary>
	/// Stores heroID from Lua's number. Lua numbers are doubles here, so the value must be
	/// converted to fit an integer member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroID");
			else
				LuaDLL.luaL_error(L, "attempt to index heroID on a nil value");
		}

		// The (int) cast truncates toward zero: 7.8 becomes 7 and -2.5 becomes -2. There is no
		// rounding.
		obj.heroID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores heroPic from slot 3 as a string, replacing the previous value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroPic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroPic");
			else
				LuaDLL.luaL_error(L, "attempt to index heroPic on a nil value");
		}

		obj.heroPic = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores heroUnitName from slot 3 via GetString. It is the same conversion as set_heroName and
	/// set_heroPic.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroUnitName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroUnitName");
			else
				LuaDLL.luaL_error(L, "attempt to index heroUnitName on a nil value");
		}

		obj.heroUnitName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_CraneProfeb from slot 3 as a string. The name is used as it stands.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CraneProfeb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CraneProfeb");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CraneProfeb on a nil value");
		}

		obj.m_CraneProfeb = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_CraneScale. The Lua double is narrowed to float, keeping about seven significant
	/// digits.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CraneScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CraneScale");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CraneScale on a nil value");
		}

		// Example: 0.1 from Lua becomes the nearest float, about 0.10000000149, before it is
		// stored.
		obj.m_CraneScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores heroType after truncating the Lua number, so 2.7 is stored as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroType");
			else
				LuaDLL.luaL_error(L, "attempt to index heroType on a nil value");
		}

		obj.heroType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores monsterType. Truncation goes toward zero, so -1.9 is stored as -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_monsterType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name monsterType");
			else
				LuaDLL.luaL_error(L, "attempt to index monsterType on a nil value");
		}

		obj.monsterType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_beHurtType. The int cast drops the fraction, so 3.999 is stored as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_beHurtType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_beHurtType");
			else
				LuaDLL.luaL_error(L, "attempt to index m_beHurtType on a nil value");
		}

		obj.m_beHurtType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores PoseType. 0.9 is truncated to 0, so small fractional inputs all collapse to zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PoseType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PoseType");
			else
				LuaDLL.luaL_error(L, "attempt to index PoseType on a nil value");
		}

		obj.PoseType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores heroLevel through a float cast rather than an int cast, so fractional levels such as
	/// 12.5 are kept.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name heroLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index heroLevel on a nil value");
		}

		// The float cast narrows the double; levels with more than about seven significant digits
		// lose precision.
		obj.heroLevel = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores sex via a float cast. 1.5 is kept as 1.5; nothing restricts it to whole numbers here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sex");
			else
				LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
		}

		obj.sex = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_BossStage. The int cast turns 4.6 into 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BossStage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BossStage");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BossStage on a nil value");
		}

		obj.m_BossStage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores CampType. -0.5 truncates to 0, the same as 0.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CampType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CampType");
			else
				LuaDLL.luaL_error(L, "attempt to index CampType on a nil value");
		}

		obj.CampType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores Nation after int truncation, so 5.5 is stored as 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Nation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Nation");
			else
				LuaDLL.luaL_error(L, "attempt to index Nation on a nil value");
		}

		obj.Nation = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores Family after int truncation, so 1.2 is stored as 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Family(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Family");
			else
				LuaDLL.luaL_error(L, "attempt to index Family on a nil value");
		}

		obj.Family = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores Element. Both 2.1 and 2.9 truncate to 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Element(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Element");
			else
				LuaDLL.luaL_error(L, "attempt to index Element on a nil value");
		}

		obj.Element = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores Weapon. 12.99 truncates to 12; no rounding is applied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Weapon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Weapon");
			else
				LuaDLL.luaL_error(L, "attempt to index Weapon on a nil value");
		}

		obj.Weapon = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores curHP as float. 16777217 from Lua becomes 16777216, because float cannot hold every
	/// integer above 2^24.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curHP");
			else
				LuaDLL.luaL_error(L, "attempt to index curHP on a nil value");
		}

		// No clamping against maxHp happens here; whatever Lua passes, after float narrowing, is
		// stored.
		obj.curHP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores curMP as float. 0.3 from Lua is stored as about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curMP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curMP");
			else
				LuaDLL.luaL_error(L, "attempt to index curMP on a nil value");
		}

		obj.curMP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the whole m_originalPro array with the float array GetArrayNumber returns for slot
	/// 3. Individual elements are not merged with the old array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_originalPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_originalPro");
			else
				LuaDLL.luaL_error(L, "attempt to index m_originalPro on a nil value");
		}

		// GetArrayNumber<float> reads the Lua value in slot 3 as an array of numbers; each element
		// is narrowed to float.
		obj.m_originalPro = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces m_CurPro with the float array read from slot 3. It is the same array path as
	/// set_m_originalPro.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CurPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CurPro");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CurPro on a nil value");
		}

		obj.m_CurPro = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores BodyRetain from slot 3 via GetBoolean, so Lua must pass a boolean-like value rather
	/// than a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BodyRetain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BodyRetain");
			else
				LuaDLL.luaL_error(L, "attempt to index BodyRetain on a nil value");
		}

		// GetBoolean converts slot 3 to a C# bool before it is stored.
		obj.BodyRetain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores bePlayer from slot 3 via GetBoolean. It is the only other boolean member besides
	/// BodyRetain.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bePlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bePlayer");
			else
				LuaDLL.luaL_error(L, "attempt to index bePlayer on a nil value");
		}

		obj.bePlayer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores MpFullSum as float. 0.7 from Lua becomes about 0.69999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MpFullSum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MpFullSum");
			else
				LuaDLL.luaL_error(L, "attempt to index MpFullSum on a nil value");
		}

		obj.MpFullSum = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_HpGrowth as float. 1.5 is exact; 0.1 becomes about 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HpGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HpGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HpGrowth on a nil value");
		}

		obj.m_HpGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_AttGrowth as float. 2.2 becomes about 2.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_AttGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_AttGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_AttGrowth on a nil value");
		}

		obj.m_AttGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_LightDefGrowth as float. 0.25 is exact; 0.2 becomes about 0.20000000298.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightDefGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightDefGrowth on a nil value");
		}

		obj.m_LightDefGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DarkDefGrowth with the same float narrowing as m_LightDefGrowth.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefGrowth on a nil value");
		}

		obj.m_DarkDefGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_AttSpeed as float. 1.1 becomes about 1.10000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_AttSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_AttSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index m_AttSpeed on a nil value");
		}

		obj.m_AttSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Mp as float. Whole numbers up to 16777216 are stored exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Mp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Mp");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Mp on a nil value");
		}

		obj.m_Mp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_MpTimeGrowth as float. 0.05 becomes about 0.0500000007.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_MpTimeGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowth on a nil value");
		}

		obj.m_MpTimeGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_MpTimeGrowthPer as float. 0.01 becomes about 0.0099999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_MpTimeGrowthPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowthPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowthPer on a nil value");
		}

		obj.m_MpTimeGrowthPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Ability as float. 100000001 becomes 100000000, because the gap between adjacent
	/// floats there is 8.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Ability(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Ability");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Ability on a nil value");
		}

		obj.m_Ability = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Hp as float. 3.3 becomes about 3.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Hp");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Hp on a nil value");
		}

		obj.m_Hp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Att as float. 0.5 and 0.75 are exact and stored unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Att(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Att");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Att on a nil value");
		}

		obj.m_Att = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_LightDef as float. 0.4 becomes about 0.40000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightDef");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightDef on a nil value");
		}

		obj.m_LightDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DarkDef as float. 0.6 becomes about 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkDef");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkDef on a nil value");
		}

		obj.m_DarkDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_LightThrough as float. 0.15 becomes about 0.15000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightThrough");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightThrough on a nil value");
		}

		obj.m_LightThrough = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DarkThrough as float. 0.35 becomes about 0.34999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkThrough");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkThrough on a nil value");
		}

		obj.m_DarkThrough = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_HitOdds as float. 0.9 becomes about 0.89999998; no range check keeps it between 0
	/// and 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HitOdds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HitOdds");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HitOdds on a nil value");
		}

		// The value is taken as given after narrowing. Negative or very large inputs are stored
		// too.
		obj.m_HitOdds = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Dodge as float. 0.45 becomes about 0.44999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Dodge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Dodge");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Dodge on a nil value");
		}

		obj.m_Dodge = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Sorb as float. 0.8 becomes about 0.80000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Sorb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Sorb");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Sorb on a nil value");
		}

		obj.m_Sorb = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Crit as float. No range check is applied, so values outside 0 to 1 are stored as
	/// given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Crit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Crit");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Crit on a nil value");
		}

		obj.m_Crit = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_CritSub as float. 0.3 becomes about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CritSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CritSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CritSub on a nil value");
		}

		obj.m_CritSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_CritMultAdd as float. 1.5 is exact and stored unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CritMultAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CritMultAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CritMultAdd on a nil value");
		}

		obj.m_CritMultAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_CritMultSub as float. 0.2 becomes about 0.20000000298.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CritMultSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_CritMultSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_CritMultSub on a nil value");
		}

		obj.m_CritMultSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_TreatAdd as float. 12.34 becomes about 12.34000015.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_TreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_TreatAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_TreatAdd on a nil value");
		}

		obj.m_TreatAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_BeTreatAdd as float. 0.1 becomes about 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BeTreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BeTreatAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BeTreatAdd on a nil value");
		}

		obj.m_BeTreatAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_HpPer as float. 0.05 becomes about 0.0500000007.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HpPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HpPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HpPer on a nil value");
		}

		obj.m_HpPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_AttPer as float. 0.7 becomes about 0.69999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_AttPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_AttPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_AttPer on a nil value");
		}

		obj.m_AttPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_LightDefPer as float, keeping roughly seven significant digits.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightDefPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightDefPer on a nil value");
		}

		obj.m_LightDefPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DarkDefPer with the same float narrowing as m_LightDefPer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefPer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefPer on a nil value");
		}

		obj.m_DarkDefPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_LightHurtAdd as float. 99.9 becomes about 99.90000153.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtAdd on a nil value");
		}

		obj.m_LightHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DarkHurtAdd as float. 0.6 becomes about 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtAdd on a nil value");
		}

		obj.m_DarkHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_LightHurtSub as float. 0.4 becomes about 0.40000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtSub on a nil value");
		}

		obj.m_LightHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DarkHurtSub as float. 0.15 becomes about 0.15000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtSub on a nil value");
		}

		obj.m_DarkHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_FloatRes as float. 1/3 becomes about 0.33333334.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_FloatRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_FloatRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_FloatRes on a nil value");
		}

		obj.m_FloatRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_SilenceRes as float. 0.5 is exact and stored unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_SilenceRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_SilenceRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_SilenceRes on a nil value");
		}

		obj.m_SilenceRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DizzyRes as float. 0.9 becomes about 0.89999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DizzyRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DizzyRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DizzyRes on a nil value");
		}

		obj.m_DizzyRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_PushRes as float. 2.2 becomes about 2.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_PushRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_PushRes");
			else
				LuaDLL.luaL_error(L, "attempt to index m_PushRes on a nil value");
		}

		obj.m_PushRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_Block as float. 16777217 becomes 16777216.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Block(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_Block");
			else
				LuaDLL.luaL_error(L, "attempt to index m_Block on a nil value");
		}

		obj.m_Block = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_RealDamage as float. A whole number such as 250 is stored exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_RealDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_RealDamage");
			else
				LuaDLL.luaL_error(L, "attempt to index m_RealDamage on a nil value");
		}

		obj.m_RealDamage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_BaseMp as float. 1234567.8 becomes 1234567.75.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BaseMp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BaseMp");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BaseMp on a nil value");
		}

		obj.m_BaseMp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_HpPassGrowth as float. 0.01 becomes about 0.0099999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HpPassGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HpPassGrowth on a nil value");
		}

		obj.m_HpPassGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_MpPassGrowth as float. 0.35 becomes about 0.34999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_MpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_MpPassGrowth");
			else
				LuaDLL.luaL_error(L, "attempt to index m_MpPassGrowth on a nil value");
		}

		obj.m_MpPassGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_HumanHurtAdd as float. It is the first of four HurtAdd setters that differ only in
	/// the target member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HumanHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtAdd on a nil value");
		}

		obj.m_HumanHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_BloodHurtAdd as float. 0.3 becomes about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BloodHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtAdd on a nil value");
		}

		obj.m_BloodHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_WolfHurtAdd as float. 0.45 becomes about 0.44999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_WolfHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtAdd on a nil value");
		}

		obj.m_WolfHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DevilHurtAdd as float. 0.75 is exact.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DevilHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtAdd on a nil value");
		}

		obj.m_DevilHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_HumanHurtSub as float. It is the first of four HurtSub setters mirroring the
	/// HurtAdd group.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HumanHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtSub on a nil value");
		}

		obj.m_HumanHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_BloodHurtSub as float. 0.8 becomes about 0.80000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BloodHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtSub on a nil value");
		}

		obj.m_BloodHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_WolfHurtSub as float. 1.1 becomes about 1.10000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_WolfHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtSub on a nil value");
		}

		obj.m_WolfHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores m_DevilHurtSub as float. 0.05 becomes about 0.0500000007.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DevilHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtSub on a nil value");
		}

		obj.m_DevilHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores KickOffRes as float. 3.3 becomes about 3.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_KickOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name KickOffRes");
			else
				LuaDLL.luaL_error(L, "attempt to index KickOffRes on a nil value");
		}

		obj.KickOffRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores BitOffRes as float. 0.2 becomes about 0.20000000298.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BitOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BitOffRes");
			else
				LuaDLL.luaL_error(L, "attempt to index BitOffRes on a nil value");
		}

		obj.BitOffRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ComboSuss as float. 0.7 becomes about 0.69999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ComboSuss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ComboSuss");
			else
				LuaDLL.luaL_error(L, "attempt to index ComboSuss on a nil value");
		}

		obj.ComboSuss = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ComboRes as float. 0.6 becomes about 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ComboRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ComboRes");
			else
				LuaDLL.luaL_error(L, "attempt to index ComboRes on a nil value");
		}

		obj.ComboRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores TotalHurtSub as float. 0.1 becomes about 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalHurtSub");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalHurtSub on a nil value");
		}

		obj.TotalHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementAdd1 as float. Each numbered ElementAdd setter writes only its own member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd1");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd1 on a nil value");
		}

		obj.ElementAdd1 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementAdd2 as float. 0.4 becomes about 0.40000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd2");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd2 on a nil value");
		}

		obj.ElementAdd2 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementAdd3 as float. 0.125 is exact.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd3");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd3 on a nil value");
		}

		obj.ElementAdd3 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementAdd4 as float. 0.9 becomes about 0.89999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd4");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd4 on a nil value");
		}

		obj.ElementAdd4 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementAdd5 as float. 12.34 becomes about 12.34000015.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd5");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd5 on a nil value");
		}

		obj.ElementAdd5 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementAdd6 as float. It is the last of the six ElementAdd setters registered above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementAdd6");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementAdd6 on a nil value");
		}

		obj.ElementAdd6 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementSub1 as float. It is the first of the six ElementSub setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub1");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub1 on a nil value");
		}

		obj.ElementSub1 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementSub2 as float. 0.3 becomes about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub2");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub2 on a nil value");
		}

		obj.ElementSub2 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementSub3 as float. 0.15 becomes about 0.15000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub3");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub3 on a nil value");
		}

		obj.ElementSub3 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementSub4 as float. 0.35 becomes about 0.34999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub4");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub4 on a nil value");
		}

		obj.ElementSub4 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementSub5 as float. 2.2 becomes about 2.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub5");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub5 on a nil value");
		}

		obj.ElementSub5 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ElementSub6 as float. It is the last numbered setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementSub6");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementSub6 on a nil value");
		}

		obj.ElementSub6 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores maxHp as float. Nothing here adjusts curHP when maxHp changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxHp");
			else
				LuaDLL.luaL_error(L, "attempt to index maxHp on a nil value");
		}

		obj.maxHp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores maxAtt as float. 99.9 becomes about 99.90000153.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxAtt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxAtt");
			else
				LuaDLL.luaL_error(L, "attempt to index maxAtt on a nil value");
		}

		obj.maxAtt = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores maxLightDef as float. 0.45 becomes about 0.44999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxLightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxLightDef");
			else
				LuaDLL.luaL_error(L, "attempt to index maxLightDef on a nil value");
		}

		obj.maxLightDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores maxDarkDef as float. It is the last member setter, with the same null check and
	/// zero-result return as the rest.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxDarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxDarkDef");
			else
				LuaDLL.luaL_error(L, "attempt to index maxDarkDef on a nil value");
		}

		obj.maxDarkDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Lua entry for obj:InitPro(id, data). Colon syntax puts obj in slot 1, so the two real
	/// arguments arrive in slots 2 and 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPro(IntPtr L)
	{
		// Requires exactly three stack values: self, the id and the data object. Calling with a
		// dot instead of a colon leaves only two and fails here.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetUnityObjectSelf resolves slot 1 as the receiver and is given the type name
		// HeroProperty to use when reporting a mismatch.
		HeroProperty obj = (HeroProperty)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroProperty");
		// The id is truncated toward zero like set_heroID, so 1001.9 is passed on as 1001.
		int heroID = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 must hold a wrapped PoolHeroDataDB. GetNetObject is given that type so it can
		// check the value before the cast.
		PoolHeroDataDB tblAwake_xlsData = (PoolHeroDataDB)LuaScriptMgr.GetNetObject(L, 3, typeof(PoolHeroDataDB));
		// All argument conversion finishes before this call, so a bad argument fails before
		// InitPro changes anything.
		obj.InitPro(heroID, tblAwake_xlsData);
		// Returns 0 because InitPro's result is not passed back to Lua.
		return 0;
	}

	/// <summary>
	/// Lua entry for obj:Count(). Only the receiver is on the stack, hence the count of one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
	{
		// Rejects any extra arguments, so obj:Count(1) raises an error instead of silently
		// ignoring the 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroProperty obj = (HeroProperty)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroProperty");
		// Calls the instance method directly; it pushes no result, so Lua gets nothing back.
		obj.Count();
		return 0;
	}

	/// <summary>
	/// Bound as the __eq metamethod, so Lua's == on two wrapped values runs this callback and
	/// receives its boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua always supplies both operands to __eq, so two is the only valid count.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, which treats destroyed objects as equal to
		// null. Two destroyed objects, or a destroyed object and a non-Unity value, therefore
		// compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		// One boolean result is on the stack, and Lua uses it as the outcome of ==.
		return 1;
	}
}
