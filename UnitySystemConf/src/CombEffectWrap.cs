/*
 * Binds CombEffect into Lua as a library with no fields. Its working call forwards four or five
 * script arguments to the static CombEffect.LuaNewCombEffect and hands the bool result back, while
 * creating one from script raises an error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CombEffectWrap
{
	private static Type classType = typeof(CombEffect);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LuaNewCombEffect", LuaNewCombEffect),
			new LuaMethod("New", _CreateCombEffect),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Registered under the global name CombEffect, with MonoBehaviour passed as its base type.
		LuaScriptMgr.RegisterLib(L, "CombEffect", typeof(CombEffect), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCombEffect(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CombEffect class does not have a constructor function");
		// Each function returns the number of values it left on the Lua stack for the script.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaNewCombEffect(IntPtr L)
	{
		// Four or five arguments: the lifetime may be left off (0).
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		GameObject arg1 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		GameObject arg2 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		// A four-argument call passes 0 as the fifth; arguments past the fifth are never read.
		float arg4 = (count >= 5) ? (float)LuaScriptMgr.GetNumber(L, 5) : 0f;
		bool o = CombEffect.LuaNewCombEffect(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both sides go through as, so any value that is not a Unity object becomes null; two such
		// values compare as equal, and Unity's == treats a destroyed object as null too.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
