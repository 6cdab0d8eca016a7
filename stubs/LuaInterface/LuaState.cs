// Stand-in for uLua's LuaState: the Lua state a LuaScriptMgr runs, with its native pointer L.
using System;

namespace LuaInterface
{
    public class LuaState
    {
        /// <summary>The native lua_State that the wraps' Register(L) calls receive.</summary>
        public IntPtr L;

        internal readonly KeraLua.Lua lua;

        internal LuaState(KeraLua.Lua lua)
        {
            this.lua = lua;
            this.L = lua.Handle;
        }
    }
}
