/*
 * Publishes the static methods of StoryLineLua to Lua as a library named StoryLineLua, with no
 * fields and no base type. Each handler reads its arguments from stack slots 1 upward, in the
 * order of the C# parameters, converts them, calls the static method and returns 0, so no call
 * gives values back to Lua. Apart from CreateCameraWithAimPic, every handler first checks for an
 * exact argument count. The slot order is the only contract between scripts and C#. If a C#
 * parameter list changes, the handler and every script call that uses it must change too.
 */
using System;
using LuaInterface;

/// <summary>
/// The story-line hooks scripts call as StoryLineLua.CreateCamera(...) and the like; numbers are narrowed
/// to the C# parameter types.
/// </summary>
public class StoryLineLuaWrap
{
	/// <summary>
	/// Pushed by GetClassType.
	/// </summary>
	private static Type classType = typeof(StoryLineLua);

	public static void Register(IntPtr L)
	{
		// The name on the left of each entry is what scripts call; it matches the C# method it
		// forwards to.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateCamera", CreateCamera),
			new LuaMethod("CreateCameraWithAimPic", CreateCameraWithAimPic),
			new LuaMethod("CreateMonsterModel", CreateMonsterModel),
			new LuaMethod("CreateEffect", CreateEffect),
			new LuaMethod("CreateAnim", CreateAnim),
			new LuaMethod("CreateMusic", CreateMusic),
			new LuaMethod("CreateMVTg", CreateMVTg),
			new LuaMethod("SetMVTgWithRot", SetMVTgWithRot),
			new LuaMethod("CreateRot", CreateRot),
			new LuaMethod("CreateMonsterShowUI", CreateMonsterShowUI),
			new LuaMethod("CreateCameraDelay", CreateCameraDelay),
			new LuaMethod("SetBlackLineAnimPlay", SetBlackLineAnimPlay),
			new LuaMethod("SetGlobalFogShow", SetGlobalFogShow),
			new LuaMethod("SetCamAnim", SetCamAnim),
			new LuaMethod("SetMusic", SetMusic),
			new LuaMethod("SetNoParamScript", SetNoParamScript),
			new LuaMethod("SetGrayscaleEffect", SetGrayscaleEffect),
			new LuaMethod("SetSceneBgClose", SetSceneBgClose),
			new LuaMethod("SetSceneBgOpen", SetSceneBgOpen),
			new LuaMethod("SetShake", SetShake),
			new LuaMethod("SetCamPicCtl", SetCamPicCtl),
			new LuaMethod("SetEffectWithRot", SetEffectWithRot),
			new LuaMethod("SetMVTgByTime", SetMVTgByTime),
			new LuaMethod("SetMVTgWithSpecEnd", SetMVTgWithSpecEnd),
			new LuaMethod("SetMVTgWithNoRot", SetMVTgWithNoRot),
			new LuaMethod("Set2DTalk", Set2DTalk),
			new LuaMethod("SetStoryLinePause", SetStoryLinePause),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Empty, because scripts reach StoryLineLua only through the static methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		// A null base type means the library inherits no members from another wrapper.
		LuaScriptMgr.RegisterLib(L, "StoryLineLua", typeof(StoryLineLua), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCamera(IntPtr L)
	{
		// Layout: a string, then two numbers narrowed to float. Narrowing to float keeps about
		// seven significant digits, so 16777217 arrives as 16777216.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.CreateCamera(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCameraWithAimPic(IntPtr L)
	{
		// The last argument may be left off (its default).
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		// With three arguments, count is 3 and arg3 becomes 0. A fourth argument of 2.9 is
		// truncated to 2.
		int arg3 = (count >= 4) ? (int)LuaScriptMgr.GetNumber(L, 4) : 0;
		StoryLineLua.CreateCameraWithAimPic(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateMonsterModel(IntPtr L)
	{
		// Eleven arguments: an int, a float, an int, seven floats, then a string in slot 11. The
		// int casts truncate toward zero, so 3.8 becomes 3 and -3.8 becomes -3.
		LuaScriptMgr.CheckArgsCount(L, 11);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 7);
		float arg7 = (float)LuaScriptMgr.GetNumber(L, 8);
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 9);
		float arg9 = (float)LuaScriptMgr.GetNumber(L, 10);
		string arg10 = LuaScriptMgr.GetLuaString(L, 11);
		StoryLineLua.CreateMonsterModel(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateEffect(IntPtr L)
	{
		// Layout: int, float, string. A fractional first argument loses its fraction.
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		StoryLineLua.CreateEffect(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateAnim(IntPtr L)
	{
		// Layout: int, float, a string in slot 3, then two ints in slots 4 and 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
		StoryLineLua.CreateAnim(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateMusic(IntPtr L)
	{
		// Same slot layout as CreateEffect: int, float, string.
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		StoryLineLua.CreateMusic(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateMVTg(IntPtr L)
	{
		// Layout: an int in slot 1 followed by five floats.
		LuaScriptMgr.CheckArgsCount(L, 6);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.CreateMVTg(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMVTgWithRot(IntPtr L)
	{
		// Layout: an int, eight floats, then a string in slot 10. The count given to
		// CheckArgsCount must stay equal to the number of slots read.
		LuaScriptMgr.CheckArgsCount(L, 10);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 7);
		float arg7 = (float)LuaScriptMgr.GetNumber(L, 8);
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 9);
		string arg9 = LuaScriptMgr.GetLuaString(L, 10);
		StoryLineLua.SetMVTgWithRot(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateRot(IntPtr L)
	{
		// Same slot layout as CreateMVTg: an int and five floats.
		LuaScriptMgr.CheckArgsCount(L, 6);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.CreateRot(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateMonsterShowUI(IntPtr L)
	{
		// Layout: two floats, an int in slot 3, then strings in slots 4 and 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		StoryLineLua.CreateMonsterShowUI(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCameraDelay(IntPtr L)
	{
		// Five floats and no other types, so every fractional value is kept apart from float
		// rounding.
		LuaScriptMgr.CheckArgsCount(L, 5);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		StoryLineLua.CreateCameraDelay(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBlackLineAnimPlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A single float, read from slot 1.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		StoryLineLua.SetBlackLineAnimPlay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGlobalFogShow(IntPtr L)
	{
		// Six floats, read in order from slots 1 to 6.
		LuaScriptMgr.CheckArgsCount(L, 6);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.SetGlobalFogShow(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamAnim(IntPtr L)
	{
		// A float in slot 1, then a string in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		StoryLineLua.SetCamAnim(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMusic(IntPtr L)
	{
		// The types alternate: float, string, bool, float, bool, float. The bools come from slots
		// 3 and 5, so moving an argument in a script call puts a value into a slot of another
		// type.
		LuaScriptMgr.CheckArgsCount(L, 6);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.SetMusic(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNoParamScript(IntPtr L)
	{
		// A string, then two floats: the same layout as CreateCamera.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.SetNoParamScript(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGrayscaleEffect(IntPtr L)
	{
		// Three floats.
		LuaScriptMgr.CheckArgsCount(L, 3);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.SetGrayscaleEffect(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSceneBgClose(IntPtr L)
	{
		// Four floats, whereas SetSceneBgOpen reads a single float.
		LuaScriptMgr.CheckArgsCount(L, 4);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		StoryLineLua.SetSceneBgClose(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSceneBgOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A single float.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		StoryLineLua.SetSceneBgOpen(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShake(IntPtr L)
	{
		// Five floats, passed through in slot order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		StoryLineLua.SetShake(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamPicCtl(IntPtr L)
	{
		// A float, then an int. A value of 1.5 in slot 2 arrives as 1.
		LuaScriptMgr.CheckArgsCount(L, 2);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		StoryLineLua.SetCamPicCtl(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEffectWithRot(IntPtr L)
	{
		// Layout: an int, a float, a string in slot 3, then six floats in slots 4 to 9.
		LuaScriptMgr.CheckArgsCount(L, 9);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 7);
		float arg7 = (float)LuaScriptMgr.GetNumber(L, 8);
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 9);
		StoryLineLua.SetEffectWithRot(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMVTgByTime(IntPtr L)
	{
		// Same slot layout as CreateMVTg and CreateRot: an int and five floats.
		LuaScriptMgr.CheckArgsCount(L, 6);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.SetMVTgByTime(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMVTgWithSpecEnd(IntPtr L)
	{
		// An int, five floats, then a second int in slot 7. Both ints are truncated toward zero.
		LuaScriptMgr.CheckArgsCount(L, 7);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
		StoryLineLua.SetMVTgWithSpecEnd(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMVTgWithNoRot(IntPtr L)
	{
		// Same slot layout as SetMVTgWithSpecEnd: an int, five floats and an int.
		LuaScriptMgr.CheckArgsCount(L, 7);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
		StoryLineLua.SetMVTgWithNoRot(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set2DTalk(IntPtr L)
	{
		// Two floats, then an int in slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.Set2DTalk(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStoryLinePause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A single float, read from slot 1.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		StoryLineLua.SetStoryLinePause(arg0);
		return 0;
	}
}
