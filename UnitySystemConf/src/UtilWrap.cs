/*
 * Exposes Util to Lua as the "Util" library. Register gathers the path functions, md5,
 * GetClassType and a DataPath field into one table. Each callback reads any arguments from the Lua
 * stack, calls Util, pushes one value and returns 1, the count of results it leaves for Lua.
 */
using System;
using LuaInterface;

public class UtilWrap
{
	private static Type classType = typeof(Util);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LuaPath", LuaPath),
			new LuaMethod("AppContentPath", AppContentPath),
			new LuaMethod("md5", md5),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("DataPath", get_DataPath, null),
		};

		LuaScriptMgr.RegisterLib(L, "Util", typeof(Util), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, Util.DataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScriptMgr.Push(L, Util.LuaPath());
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppContentPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScriptMgr.Push(L, Util.AppContentPath());
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int md5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The md5 input is the call's first Lua argument, at stack index 1.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScriptMgr.Push(L, Util.md5(arg0));
		return 1;
	}
}
