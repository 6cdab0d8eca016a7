// Stand-in for the game's server: the tutorial's steps.
using System;
using System.Collections.Generic;

public static class Tutorial
{
    public static void Register(GameServer server)
    {
    }
}
