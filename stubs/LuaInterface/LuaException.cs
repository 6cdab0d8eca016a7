// Stand-in for uLua's LuaException: a Lua error seen from C#.
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }
}
