/// <summary>
/// Fixed settings of the Lua side: where the scripts live under the data folder (LuaGameMain checks
/// for files under this same "lua/" folder).
/// </summary>
public static class AppConst
{
    public const string LuaDir = "lua/";
}
