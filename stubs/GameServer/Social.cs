// Stand-in for the game's server: mail, friends and chat.
using System;
using System.Collections.Generic;

public static class Social
{
    public static void Register(GameServer server)
    {
    }
}
