// Stand-in for the game's server: the other modes: treasure, vortex, territory, hunting, no-man's-land, hard challenge, gun skill, hunter home.
using System;
using System.Collections.Generic;

public static class Modes
{
    public static void Register(GameServer server)
    {
    }
}
