// Stand-in for uLua's LuaTable: a Lua table held from C# through a registry reference.
namespace LuaInterface
{
    public class LuaTable
    {
        internal readonly int reference;

        internal LuaTable(int reference)
        {
            this.reference = reference;
        }
    }
}
