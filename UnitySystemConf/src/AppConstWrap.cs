/*
 * Exposes AppConst to Lua: Register publishes GetClassType and a LuaDir field with no setter, so
 * scripts can read it but not assign it. Each callback pushes one value onto the Lua stack and
 * returns 1, the number of results it pushed.
 */
using System;
using LuaInterface;

public class AppConstWrap
{
	private static Type classType = typeof(AppConst);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("LuaDir", get_LuaDir, null),
		};

		LuaScriptMgr.RegisterLib(L, "AppConst", typeof(AppConst), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaDir(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.LuaDir);
		return 1;
	}
}
