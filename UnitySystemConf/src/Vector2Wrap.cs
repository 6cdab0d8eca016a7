using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// A Vector2 lives in Lua as a table of its components under this class table; New makes one.
/// </summary>
public class Vector2Wrap
{
	private static Type classType = typeof(Vector2);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateVector2),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Vector2", typeof(Vector2), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVector2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		float x = (float)LuaScriptMgr.GetNumber(L, 1);
		float y = (float)LuaScriptMgr.GetNumber(L, 2);
		Vector2 o = new Vector2(x, y);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
