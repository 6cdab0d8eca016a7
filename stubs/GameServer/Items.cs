// Stand-in for the game's server: the bag and items, the shops, summon and the luck draw.
using System;
using System.Collections.Generic;

public static class Items
{
    public static void Register(GameServer server)
    {
    }
}
