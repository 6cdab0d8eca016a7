/*
 * Exposes System.Collections.Hashtable to Lua with only a no-argument constructor and Add. It
 * registers no fields and no parent type, so Lua can create a table and fill it but cannot read it
 * back through this wrapper.
 */
using System;
using System.Collections;
using LuaInterface;

public class HashtableWrap
{
	private static Type classType = typeof(Hashtable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Add", Add),
			new LuaMethod("New", _CreateHashtable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Collections.Hashtable", typeof(Hashtable), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHashtable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Hashtable obj = new Hashtable();
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Hashtable obj = (Hashtable)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Hashtable");
		// The key and value are fetched as plain object. Hashtable.Add throws on a null key or on
		// a key that is already present, so adding the same key twice fails rather than
		// overwriting.
		object arg0 = LuaScriptMgr.GetNetObject(L, 2, typeof(object));
		object arg1 = LuaScriptMgr.GetNetObject(L, 3, typeof(object));
		obj.Add(arg0, arg1);
		return 0;
	}
}
