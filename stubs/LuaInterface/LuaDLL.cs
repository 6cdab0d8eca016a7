// Stand-in for uLua's LuaDLL, LuaTypes, LuaCSFunction and MonoPInvokeCallbackAttribute: the raw Lua calls the wraps make, handed on to KeraLua (Lua 5.4).
using System;

namespace LuaInterface
{
    /// <summary>A C# function callable from Lua: reads its arguments from the stack of L and returns how many results it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>Marks a static method handed to native Lua as a callback (needed under AOT; only a marker here).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    /// <summary>The Lua 5.4 value types, as lua_type returns them.</summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public static class LuaDLL
    {
        /// <summary>
        /// Raises a Lua error and does not return. It throws a LuaException rather than calling lua_error, because a
        /// longjmp may not cross managed frames; the bridge around every registered function turns the exception into
        /// a Lua error raised from Lua itself.
        /// </summary>
        public static int luaL_error(IntPtr luaState, string message)
        {
            throw new LuaException(message);
        }

        public static int lua_gettop(IntPtr luaState)
        {
            return KeraLua.Lua.FromIntPtr(luaState).GetTop();
        }

        public static LuaTypes lua_type(IntPtr luaState, int index)
        {
            return (LuaTypes)(int)KeraLua.Lua.FromIntPtr(luaState).Type(index);
        }

        public static bool lua_toboolean(IntPtr luaState, int index)
        {
            return KeraLua.Lua.FromIntPtr(luaState).ToBoolean(index);
        }
    }
}
