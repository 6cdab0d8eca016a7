/*
 * Exposes ObjectOption objects to Lua scripts through LuaInterface. Register builds a table of
 * callable methods and a table of property accessors, then hands both to LuaScriptMgr.RegisterLib
 * under the Lua name ObjectOption. Each exposed field has a static getter and setter callback.
 * Both read the target object from Lua stack slot 1, raise a Lua error when it cannot be resolved,
 * and then copy one member across the boundary. The method callbacks check the argument count,
 * fetch self, convert the remaining arguments and forward to the ObjectOption method of the same
 * name. Register must run on a Lua state before scripts can use any of these entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class ObjectOptionWrap
{
	/// <summary>
	/// Every member used from Lua is static, so this instance constructor has nothing to set up.
	/// </summary>
	public ObjectOptionWrap()
	{
	}

	/// <summary>
	/// The only static state the callbacks share; it is read by GetClassType and is never
	/// reassigned after type initialization.
	/// </summary>
	private static Type classType = typeof(ObjectOption);

	/// <summary>
	/// Binds the wrapper to one Lua state L. Every callback below is reachable from Lua only
	/// through the two tables built here, so a new field or method needs an entry here as well as
	/// its callback.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible name to a callback. New is routed to a callback that
		// raises an error. __eq is the metamethod that Lua's == operator uses when comparing two
		// wrapped values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("registerAnimationEvent", registerAnimationEvent),
			new LuaMethod("onAnimationEvent", onAnimationEvent),
			new LuaMethod("PosDef2Transform", PosDef2Transform),
			new LuaMethod("New", _CreateObjectOption),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter for reads such as obj.pos_Head with a setter for assignments
		// such as obj.pos_Head = t. There are 19 entries, and each names a get_ and set_ callback
		// defined below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("run_speed_animi", get_run_speed_animi, set_run_speed_animi),
			new LuaField("att_speed_animi", get_att_speed_animi, set_att_speed_animi),
			new LuaField("PosFix", get_PosFix, set_PosFix),
			new LuaField("renderObject", get_renderObject, set_renderObject),
			new LuaField("pos_Head", get_pos_Head, set_pos_Head),
			new LuaField("pos_Body", get_pos_Body, set_pos_Body),
			new LuaField("pos_LeftHand", get_pos_LeftHand, set_pos_LeftHand),
			new LuaField("pos_RightHand", get_pos_RightHand, set_pos_RightHand),
			new LuaField("pos_Foot", get_pos_Foot, set_pos_Foot),
			new LuaField("attPos", get_attPos, set_attPos),
			new LuaField("attPos2", get_attPos2, set_attPos2),
			new LuaField("attPos3", get_attPos3, set_attPos3),
			new LuaField("attPos4", get_attPos4, set_attPos4),
			new LuaField("attPos5", get_attPos5, set_attPos5),
			new LuaField("attPos6", get_attPos6, set_attPos6),
			new LuaField("attPos7", get_attPos7, set_attPos7),
			new LuaField("attPos8", get_attPos8, set_attPos8),
			new LuaField("headbox", get_headbox, set_headbox),
			new LuaField("NeedRegEvent", get_NeedRegEvent, set_NeedRegEvent),
		};

		// The library name ObjectOption is the same string passed to GetUnityObjectSelf in the
		// method callbacks, and MonoBehaviour is given as the base type.
		LuaScriptMgr.RegisterLib(L, "ObjectOption", typeof(ObjectOption), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateObjectOption(IntPtr L)
	{
		// Any script that calls ObjectOption.New() lands here. Objects reachable from Lua
		// therefore have to be created on the C# side and pushed in.
		LuaDLL.luaL_error(L, "ObjectOption class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes exactly one value, the cached Type, and the return value of 1 tells Lua how many
		// results are on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_run_speed_animi(IntPtr L)
	{
		// Slot 1 holds the value being indexed. If it holds a CLR object of a different type, the
		// cast throws InvalidCastException rather than yielding null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		// When no ObjectOption was found, the raw Lua type of slot 1 only chooses the message. A
		// table means the script looked up a name this wrapper does not resolve; anything else is
		// reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name run_speed_animi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index run_speed_animi on a nil value");
			}
		}

		// Reached only with a non-null obj, because luaL_error raises a Lua error instead of
		// returning normally. One number is pushed, so the callback reports one result.
		LuaScriptMgr.Push(L, obj.run_speed_animi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_att_speed_animi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name att_speed_animi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index att_speed_animi on a nil value");
			}
		}

		// Same null handling as run_speed_animi. The float is pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.att_speed_animi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosFix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosFix");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosFix on a nil value");
			}
		}

		// Push picks its overload from the static type of PosFix, which the matching setter reads
		// as a Vector3.
		LuaScriptMgr.Push(L, obj.PosFix);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderObject on a nil value");
			}
		}

		// PushObject is used instead of Push because renderObject is a List<GameObject>. It goes
		// to Lua as a general CLR object rather than through one of the typed Push overloads.
		LuaScriptMgr.PushObject(L, obj.renderObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos_Head(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_Head");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_Head on a nil value");
			}
		}

		// Transform fields are pushed with Push. The Lua-side value for each is whatever that
		// overload produces for the current reference, including when the field holds no
		// Transform.
		LuaScriptMgr.Push(L, obj.pos_Head);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos_Body(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_Body");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_Body on a nil value");
			}
		}

		// Same pattern as pos_Head. Only the field read and the names in the two messages differ.
		LuaScriptMgr.Push(L, obj.pos_Body);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos_LeftHand(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_LeftHand");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_LeftHand on a nil value");
			}
		}

		// Same pattern as pos_Head, for the left-hand Transform.
		LuaScriptMgr.Push(L, obj.pos_LeftHand);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos_RightHand(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_RightHand");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_RightHand on a nil value");
			}
		}

		// Same pattern as pos_Head, for the right-hand Transform.
		LuaScriptMgr.Push(L, obj.pos_RightHand);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos_Foot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_Foot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_Foot on a nil value");
			}
		}

		// Same pattern as pos_Head, for the foot Transform.
		LuaScriptMgr.Push(L, obj.pos_Foot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos on a nil value");
			}
		}

		// attPos through attPos8 are eight separate Transform fields, each with its own callback
		// pair. Lua reaches them only by name, with no indexed access such as attPos[n].
		LuaScriptMgr.Push(L, obj.attPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos2 on a nil value");
			}
		}

		// Same pattern as attPos. The getters for attPos3 to attPos8 below differ only in the
		// field and message names.
		LuaScriptMgr.Push(L, obj.attPos2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.attPos3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos4 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.attPos4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos5 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.attPos5);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos6");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos6 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.attPos6);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos7(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos7");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos7 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.attPos7);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attPos8(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos8");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos8 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.attPos8);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_headbox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name headbox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index headbox on a nil value");
			}
		}

		// Same pattern as the other Transform getters.
		LuaScriptMgr.Push(L, obj.headbox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedRegEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedRegEvent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedRegEvent on a nil value");
			}
		}

		// The bool is pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.NeedRegEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_run_speed_animi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name run_speed_animi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index run_speed_animi on a nil value");
			}
		}

		// A setter is called with the same arguments as a __newindex call: object, key, new value.
		// The new value is therefore in slot 3, and the key in slot 2 is not read. GetNumber
		// yields a double that is narrowed to float: 1.5 stays exactly 1.5, while 0.1 becomes
		// about 0.100000001. The return value is 0 because nothing is pushed.
		obj.run_speed_animi = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_att_speed_animi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name att_speed_animi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index att_speed_animi on a nil value");
			}
		}

		// Same narrowing as run_speed_animi: Lua's double is cast to float before it is stored.
		obj.att_speed_animi = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PosFix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosFix");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosFix on a nil value");
			}
		}

		// GetVector3 converts the Lua value in slot 3 into a Vector3, and PosFix stores that
		// result.
		obj.PosFix = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_renderObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderObject on a nil value");
			}
		}

		// GetNetObject is asked for List<GameObject>, and its result is cast to that type before
		// it replaces the whole list reference held by obj.
		obj.renderObject = (List<GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos_Head(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_Head");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_Head on a nil value");
			}
		}

		// GetUnityObject is asked for a Transform in slot 3, and the field takes its result.
		obj.pos_Head = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos_Body(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_Body");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_Body on a nil value");
			}
		}

		// Same pattern as set_pos_Head.
		obj.pos_Body = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos_LeftHand(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_LeftHand");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_LeftHand on a nil value");
			}
		}

		// Same pattern as set_pos_Head.
		obj.pos_LeftHand = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos_RightHand(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_RightHand");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_RightHand on a nil value");
			}
		}

		// Same pattern as set_pos_Head.
		obj.pos_RightHand = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos_Foot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos_Foot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos_Foot on a nil value");
			}
		}

		// Same pattern as set_pos_Head.
		obj.pos_Foot = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos on a nil value");
			}
		}

		// Each attPos setter changes only its own field. Assigning attPos does not touch attPos2
		// through attPos8.
		obj.attPos = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos2 on a nil value");
			}
		}

		// Same pattern as set_attPos. The setters for attPos3 to attPos8 below differ only in the
		// field and message names.
		obj.attPos2 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos3 on a nil value");
			}
		}

		obj.attPos3 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos4 on a nil value");
			}
		}

		obj.attPos4 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos5 on a nil value");
			}
		}

		obj.attPos5 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos6");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos6 on a nil value");
			}
		}

		obj.attPos6 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos7(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos7");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos7 on a nil value");
			}
		}

		obj.attPos7 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attPos8(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attPos8");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attPos8 on a nil value");
			}
		}

		obj.attPos8 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_headbox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name headbox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index headbox on a nil value");
			}
		}

		// Same pattern as the other Transform setters.
		obj.headbox = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedRegEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ObjectOption obj = (ObjectOption)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedRegEvent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedRegEvent on a nil value");
			}
		}

		// GetBoolean converts slot 3, and NeedRegEvent takes the result.
		obj.NeedRegEvent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int registerAnimationEvent(IntPtr L)
	{
		// The one argument counted is self, which Lua's colon syntax supplies, as in
		// obj:registerAnimationEvent(). Unlike the field callbacks, these method callbacks
		// validate the argument count first.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the field callbacks, the method callbacks fetch self through GetUnityObjectSelf,
		// passing the registered type name.
		ObjectOption obj = (ObjectOption)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ObjectOption");
		// Nothing is pushed, so Lua sees no return value.
		obj.registerAnimationEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onAnimationEvent(IntPtr L)
	{
		// Two arguments: self and the name string that is forwarded as funcName.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ObjectOption obj = (ObjectOption)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ObjectOption");
		// GetLuaString reads slot 2, and the string is passed unchanged to
		// ObjectOption.onAnimationEvent.
		string funcName = LuaScriptMgr.GetLuaString(L, 2);
		obj.onAnimationEvent(funcName);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PosDef2Transform(IntPtr L)
	{
		// Two arguments: self and a UnitySystemConf.PosEff value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ObjectOption obj = (ObjectOption)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ObjectOption");
		// GetNetObject is asked for the PosEff type in slot 2, and its result is cast before being
		// passed on.
		UnitySystemConf.PosEff posDef = (UnitySystemConf.PosEff)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.PosEff));
		Transform o = obj.PosDef2Transform(posDef);
		// The Transform returned by ObjectOption.PosDef2Transform is pushed as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as
		// equal to null. Tracing the casts: two plain Lua values both become null, so the result
		// is true; a live object compared with a non-Unity value gives false.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
