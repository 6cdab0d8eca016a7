/*
 * Exposes Unity's Time class to Lua as UnityEngine.Time. Scripts can read two static values, time
 * and deltaTime, and call GetClassType.
 */
using System;
using UnityEngine;
using LuaInterface;

public class TimeWrap
{
	private static Type classType = typeof(Time);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", GetClassType),
		};

		// Static properties: read on the class table, as Time.deltaTime.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("time", get_time, null),
			new LuaField("deltaTime", get_deltaTime, null),
		};

		// Both fields have null setters, so this wrapper gives scripts no way to assign them.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Time", typeof(Time), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L)
	{
		// Read fresh on each access; the handler ignores its arguments, so no instance is needed.
		LuaScriptMgr.Push(L, Time.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deltaTime(IntPtr L)
	{
		// Unity's duration of the last frame, in seconds.
		LuaScriptMgr.Push(L, Time.deltaTime);
		return 1;
	}
}
