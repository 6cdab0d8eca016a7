// Stand-in for uLua's LuaFunction: a Lua function held from C# through a registry reference, and called in protected mode.
using System;

namespace LuaInterface
{
    public class LuaFunction
    {
        private readonly LuaScriptMgr mgr;
        internal readonly int reference;

        internal LuaFunction(LuaScriptMgr mgr, int reference)
        {
            this.mgr = mgr;
            this.reference = reference;
        }

        /// <summary>Calls the function with args; returns its results, or null (the error logged) when it fails.</summary>
        public object[] Call(params object[] args)
        {
            int top = BeginPCall();
            IntPtr L = mgr.lua.L;
            for (int i = 0; i < args.Length; i++)
            {
                LuaScriptMgr.Push(L, args[i]);
            }
            object[] results = null;
            if (PCall(top, args.Length))
            {
                KeraLua.Lua lua = mgr.lua.lua;
                int end = lua.GetTop();
                // Above the old top sit the message handler and then the results.
                results = new object[end - top - 1];
                for (int i = top + 2; i <= end; i++)
                {
                    results[i - top - 2] = LuaScriptMgr.ToVar(lua, i);
                }
            }
            EndPCall(top);
            return results;
        }

        /// <summary>Pushes the message handler and the function; returns the old top for PCall and EndPCall.</summary>
        public int BeginPCall()
        {
            KeraLua.Lua lua = mgr.lua.lua;
            int top = lua.GetTop();
            mgr.PushTraceback(lua);
            lua.RawGetInteger(KeraLua.LuaRegistry.Index, reference);
            return top;
        }

        /// <summary>Calls the function pushed by BeginPCall with the args pushed since; a failure is logged and gives false.</summary>
        public bool PCall(int oldTop, int args)
        {
            KeraLua.Lua lua = mgr.lua.lua;
            if (lua.PCall(args, -1, oldTop + 1) != KeraLua.LuaStatus.OK)
            {
                UnityEngine.Debug.LogError(lua.ToString(-1));
                return false;
            }
            return true;
        }

        public void EndPCall(int oldTop)
        {
            mgr.lua.lua.SetTop(oldTop);
        }
    }
}
