// Stand-in for the game's server: tasks, achievements, daily awards, the seven-day act, the month reward, activities and recharge.
using System;
using System.Collections.Generic;

public static class Tasks
{
    public static void Register(GameServer server)
    {
    }
}
