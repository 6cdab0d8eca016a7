// Stand-in for the game's server: the login, the player's creation, the session and the main city's first requests (issue: login and city).
using System;
using System.Collections.Generic;

public static class Login
{
    public static void Register(GameServer server)
    {
    }
}
