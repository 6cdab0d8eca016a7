// Stand-in for the game's server: heroes: level, skills, equipment, evolution, cheats, relations, suits.
using System;
using System.Collections.Generic;

public static class Heroes
{
    public static void Register(GameServer server)
    {
    }
}
