/*
 * Exposes the EmenyTeamAI component to Lua through LuaScriptMgr, registering four instance
 * methods, a type query, an equality metamethod and two read/write fields under the library name
 * EmenyTeamAI, with BaseUnitAI named as its base type. Each callback reads its arguments from the
 * Lua stack, with the receiver in slot 1. It then calls the matching C# member, pushes any result
 * and returns how many values it pushed. Lua cannot create instances, because "New" only raises an
 * error.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class EmenyTeamAIWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getEnemyList", getEnemyList),
			new LuaMethod("getTeamateList", getTeamateList),
			new LuaMethod("real2Die", real2Die),
			new LuaMethod("DeadMe", DeadMe),
			new LuaMethod("New", _CreateEmenyTeamAI),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("aitype", get_aitype, set_aitype),
			new LuaField("deadEffName", get_deadEffName, set_deadEffName),
		};

		// Passing typeof(BaseUnitAI) links this library to the base class's registration, so Lua
		// sees it as derived from BaseUnitAI.
		LuaScriptMgr.RegisterLib(L, "EmenyTeamAI", typeof(EmenyTeamAI), regs, fields, typeof(BaseUnitAI));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEmenyTeamAI(IntPtr L)
	{
		// Instances must come from the C# side; a Lua call to New ends in this error.
		LuaDLL.luaL_error(L, "EmenyTeamAI class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(EmenyTeamAI);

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
		EmenyTeamAI obj = (EmenyTeamAI)o;

		if (obj == null)
		{
			// When slot 1 yields no EmenyTeamAI, the wording depends on what slot 1 held: a Lua
			// table reports an unknown member, and anything else reports a nil receiver.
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

		// Casting to Enum makes the call use the enum-pushing overload of Push.
		LuaScriptMgr.Push(L, (Enum)obj.aitype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deadEffName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name deadEffName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index deadEffName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.deadEffName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_aitype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)o;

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

		// Setters receive the __newindex arguments (object, key, value), so the new value is in
		// slot 3. It is unboxed as an int before being cast to AI_Type.
		obj.aitype = (EmenyTeamAI.AI_Type)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(EmenyTeamAI.AI_Type));
		// Zero means nothing is pushed back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_deadEffName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name deadEffName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index deadEffName on a nil value");
			}
		}

		obj.deadEffName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getEnemyList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf reads the receiver from slot 1, which is the self passed by a colon
		// call, so the single argument counted is that receiver.
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		List<BaseUnitAI> o = obj.getEnemyList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getTeamateList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		List<BaseUnitAI> o = obj.getTeamateList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int real2Die(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		obj.real2Die();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeadMe(IntPtr L)
	{
		// The three slots are self, a Lua number narrowed to float, and a GameObject; the bool
		// that DeadMe returns is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		bool o = obj.DeadMe(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// With 'as', values that are not Unity objects become null, so the comparison runs through
		// UnityEngine.Object's equality operator.
		UnityEngine.Object a = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object b = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = a == b;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
