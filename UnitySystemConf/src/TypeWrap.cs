/*
 * Exposes System.Type to Lua with a read-only Name and an __eq that compares two Type values.
 * Scripts can use it to check the types that the other wrappers return from GetClassType.
 */
using System;
using LuaInterface;

public class TypeWrap
{
	private static Type classType = typeof(Type);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Name", get_Name, null),
		};

		// Name has a null setter, so scripts can only read it.
		LuaScriptMgr.RegisterLib(L, "System.Type", typeof(Type), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Type obj = (Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name is the simple type name without its namespace, for example "Transform" for
		// UnityEngine.Transform.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Type arg0 = LuaScriptMgr.GetLuaObject(L, 1) as Type;
		Type arg1 = LuaScriptMgr.GetLuaObject(L, 2) as Type;
		// Values that are not a Type become null through as, so two such values compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
