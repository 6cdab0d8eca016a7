// Stand-in for the game's server: the union: create, members, build, level, sacred, boss feed, union PvP and its finals.
using System;
using System.Collections.Generic;

public static class Union
{
    public static void Register(GameServer server)
    {
    }
}
