/*
 * Exposes PlayerTeamAI to Lua scripts under the global name PlayerTeamAI. Register builds tables
 * of method and field handlers and passes them to LuaScriptMgr.RegisterLib, naming BaseUnitAI as
 * the base type. Each handler is a static LuaCSFunction that reads its arguments from fixed Lua
 * stack slots, with the instance in slot 1, calls the matching C# member and pushes any result.
 * The int it returns is the number of values it leaves for Lua. New only raises an error, so
 * instances must come from C#.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class PlayerTeamAIWrap
{
	/// <summary>
	/// Pushed by GetClassType, so scripts can get the wrapped System.Type and compare it through
	/// the System.Type wrapper.
	/// </summary>
	private static Type classType = typeof(PlayerTeamAI);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getEnemyList", getEnemyList),
			new LuaMethod("getTeamateList", getTeamateList),
			new LuaMethod("DeadMe", DeadMe),
			new LuaMethod("Revive", Revive),
			new LuaMethod("New", _CreatePlayerTeamAI),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("aitype", get_aitype, set_aitype),
		};

		LuaScriptMgr.RegisterLib(L, "PlayerTeamAI", typeof(PlayerTeamAI), regs, fields, typeof(BaseUnitAI));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePlayerTeamAI(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the script never receives
		// a value from this call.
		LuaDLL.luaL_error(L, "PlayerTeamAI class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_aitype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PlayerTeamAI obj = (PlayerTeamAI)o;

		// A null target is reported in one of two ways. If slot 1 is a table, the member is
		// unknown on it; any other value is treated as indexing nil. Because luaL_error does not
		// return, the dereference below runs only with a real instance.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aitype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aitype on a nil value");
			}
		}

		LuaScriptMgr.Push(L, (Enum)obj.aitype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_aitype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PlayerTeamAI obj = (PlayerTeamAI)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aitype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aitype on a nil value");
			}
		}

		// Slot 3 holds the assigned value and slot 2 is skipped. The value is fetched as AI_Type
		// and converted through int before it is stored.
		obj.aitype = (PlayerTeamAI.AI_Type)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(PlayerTeamAI.AI_Type));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getEnemyList(IntPtr L)
	{
		// Only self is expected; the returned List is pushed as a single object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerTeamAI obj = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		List<BaseUnitAI> o = obj.getEnemyList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getTeamateList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerTeamAI obj = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		List<BaseUnitAI> o = obj.getTeamateList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeadMe(IntPtr L)
	{
		// Expects self, a number narrowed to float and a GameObject, in slots 1 to 3. The bool
		// that DeadMe returns is pushed back as the only result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerTeamAI obj = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		bool o = obj.DeadMe(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Revive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerTeamAI obj = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		// Returns 0, so the Lua call yields no values.
		obj.Revive();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object equality. Values that are not Unity objects become null through
		// as, so two such values compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
