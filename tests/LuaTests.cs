using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The Lua bridge: GameAllEx adds LuaGameMain, whose ready callback binds the game's wraps
// (LuaBinder) into the new LuaScriptMgr before game.lua runs from Util.LuaPath().
[Collection("Player")]
public class LuaTests
{
    readonly LuaGameMain m_lua;

    public LuaTests()
    {
        TestPlayer.Reset();
        new GameObject("GameAll");
        new GameMain().StartUp();
        GameAllEx game = GameObject.Find("GameAll").GetComponent<GameAllEx>();
        typeof(GameAllEx).GetMethod("initLuaGameMain", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game, null);
        m_lua = GameAllEx.getLuaGameMain();
    }

    static void WriteGameLua(string text)
    {
        TestPlayer.Write(Util.LuaPath() + "game.lua", text);
    }

    [Fact]
    public void GameLuaCallsCSharpThroughTheBoundWrapsAndAnswersCalls()
    {
        WriteGameLua(
            "GameAll = {}\n" +
            "function GameAll.OnInitOK() GameAll.ready = true end\n" +
            "function Length(x, y, z) local v = UnityEngine.Vector3.New(x, y, z) return v.x + v.y + v.z, GameAll.ready end\n");
        m_lua.OnResourceInited();

        object[] got = m_lua.ExcuGlobalLuaFunc("Length", 1, 2, 3);
        Assert.Equal(6.0, System.Convert.ToDouble(got[0]));
        // OnResourceInited called "<object name>.OnInitOK" after the script ran.
        Assert.Equal(true, got[1]);
    }

    [Fact]
    public void LuaErrorsGiveNullOrStopTheStartWithoutThrowing()
    {
        // A wrap's argument check fails inside a call: the call gives null.
        WriteGameLua(
            "GameAll = {}\n" +
            "function GameAll.OnInitOK() GameAll.ready = true end\n" +
            "function Bad() return UnityEngine.Vector3.New(1) end\n" +
            "function Ready() return GameAll.ready end\n");
        m_lua.OnResourceInited();
        Assert.Null(m_lua.ExcuGlobalLuaFunc("Bad"));
        Assert.Null(m_lua.ExcuGlobalLuaFunc("Missing"));
        Assert.Equal(true, m_lua.ExcuGlobalLuaFunc("Ready")[0]);

        // A broken game.lua is logged and OnInitOK is not called.
        WriteGameLua(
            "GameAll = {}\n" +
            "function GameAll.OnInitOK() GameAll.ready = true end\n" +
            "function Ready() return GameAll.ready end\n" +
            "error('broken')\n");
        m_lua.OnResourceInited();
        Assert.Null(m_lua.ExcuGlobalLuaFunc("Ready")[0]);
    }
}
