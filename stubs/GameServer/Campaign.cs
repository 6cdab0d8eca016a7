// Stand-in for the game's server: the campaign map, stages, battles and sweeps.
using System;
using System.Collections.Generic;

public static class Campaign
{
    public static void Register(GameServer server)
    {
    }
}
