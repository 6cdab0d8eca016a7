/*
 * Exposes the LuaGameMain MonoBehaviour to Lua scripts through LuaInterface. Register builds
 * arrays of method and field callbacks and hands them to LuaScriptMgr.RegisterLib under the Lua
 * name "LuaGameMain", with MonoBehaviour as the base type. Each instance callback finds the C#
 * object at stack index 1 and works on it. It then pushes any results and returns how many values
 * it left for Lua. Setters assigning the two callback fields accept either a Lua function or a
 * matching C# delegate, and wrap a Lua function in a delegate that calls back into Lua.
 */
using System;
using LuaInterface;

public class LuaGameMainWrap
{
	public LuaGameMainWrap()
	{
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua gets the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(LuaGameMain);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("CheckExtractResource", new LuaCSFunction(CheckExtractResource)),
			new LuaMethod("OnResourceInited", new LuaCSFunction(OnResourceInited)),
			new LuaMethod("ExcuGlobalLuaFunc", new LuaCSFunction(ExcuGlobalLuaFunc)),
			new LuaMethod("New", new LuaCSFunction(_CreateLuaGameMain)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("bExtractRes", get_bExtractRes, set_bExtractRes),
			new LuaField("m_uluaMgr", get_m_uluaMgr, set_m_uluaMgr),
			new LuaField("m_luaReadyCallback", get_m_luaReadyCallback, set_m_luaReadyCallback),
			new LuaField("m_luaResLoadProcessCallback", get_m_luaResLoadProcessCallback, set_m_luaResLoadProcessCallback),
		};

		// The names in both arrays are the keys Lua code indexes on a LuaGameMain, so renaming one
		// changes the script-facing API.
		LuaScriptMgr.RegisterLib(L, "LuaGameMain", typeof(LuaGameMain), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaGameMain(IntPtr L)
	{
		// New is registered only to report this error, so scripts cannot construct a LuaGameMain
		// directly.
		LuaDLL.luaL_error(L, "LuaGameMain class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bExtractRes(IntPtr L)
	{
		// Index 1 is the value being indexed. When it is not a LuaGameMain, the error text depends
		// on its Lua type: a table reports an unknown member, and anything else reports indexing a
		// nil value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bExtractRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bExtractRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.bExtractRes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_uluaMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_uluaMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_uluaMgr on a nil value");
			}
		}

		// Uses PushObject rather than the Push overload used for the bool and delegate fields.
		LuaScriptMgr.PushObject(L, obj.m_uluaMgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_luaReadyCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaReadyCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaReadyCallback on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_luaReadyCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_luaResLoadProcessCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaResLoadProcessCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaResLoadProcessCallback on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_luaResLoadProcessCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bExtractRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bExtractRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bExtractRes on a nil value");
			}
		}

		// Index 3 holds the new value because assignment arrives as (object, key, value).
		obj.bExtractRes = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_uluaMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_uluaMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_uluaMgr on a nil value");
			}
		}

		obj.m_uluaMgr = (LuaScriptMgr)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaScriptMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_luaReadyCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaReadyCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaReadyCallback on a nil value");
			}
		}

		// Anything other than a Lua function is fetched as an existing C# delegate of the field's
		// type. A Lua function is wrapped instead.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.m_luaReadyCallback = (LuaGameMain.OnLuaReadyCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaGameMain.OnLuaReadyCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure keeps func alive and calls it with no arguments each time the ready
			// callback fires.
			obj.m_luaReadyCallback = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_luaResLoadProcessCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain obj = (LuaGameMain)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaResLoadProcessCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaResLoadProcessCallback on a nil value");
			}
		}

		// Same choice as the ready-callback setter, but the wrapper here forwards two arguments.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.m_luaResLoadProcessCallback = (LuaGameMain.OnLuaResLoadProcessCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaGameMain.OnLuaResLoadProcessCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures L from this setter call, so later invocations push their
			// arguments onto that Lua state.
			obj.m_luaResLoadProcessCallback = (param0, param1) =>
			{
				// BeginPCall records the stack top. The two parameters are pushed, PCall runs the
				// function with 2 arguments, and EndPCall restores the stack to the recorded top.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckExtractResource(IntPtr L)
	{
		// The single argument is the object itself, as passed by a colon call such as
		// obj:CheckExtractResource().
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaGameMain obj = (LuaGameMain)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaGameMain");
		obj.CheckExtractResource();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResourceInited(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaGameMain obj = (LuaGameMain)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaGameMain");
		obj.OnResourceInited();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExcuGlobalLuaFunc(IntPtr L)
	{
		// count includes self and the function name. For example, obj:ExcuGlobalLuaFunc("f", a, b)
		// gives count 4, so 2 values are read starting at index 3.
		int count = LuaDLL.lua_gettop(L);
		LuaGameMain obj = (LuaGameMain)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaGameMain");
		string funcName = LuaScriptMgr.GetLuaString(L, 2);
		object[] args = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		object[] o = obj.ExcuGlobalLuaFunc(funcName, args);
		// All results of the Lua function come back to the caller as one pushed array, hence the
		// return of 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any non-Unity value into null, so two such values compare equal. The
		// comparison uses UnityEngine.Object's overloaded == operator.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
