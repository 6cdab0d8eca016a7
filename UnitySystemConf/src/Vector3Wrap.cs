using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// A Vector3 lives in Lua as a table of its components under this class table; New makes one.
/// </summary>
public class Vector3Wrap
{
	private static Type classType = typeof(Vector3);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateVector3),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Vector3", typeof(Vector3), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		float x = (float)LuaScriptMgr.GetNumber(L, 1);
		float y = (float)LuaScriptMgr.GetNumber(L, 2);
		float z = (float)LuaScriptMgr.GetNumber(L, 3);
		Vector3 o = new Vector3(x, y, z);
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
