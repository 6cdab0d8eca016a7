// Stand-in for the game's server: PvP: ranks, challenges, more-hero PvP, the hall of fame.
using System;
using System.Collections.Generic;

public static class Pvp
{
    public static void Register(GameServer server)
    {
    }
}
