// Stand-in for the game's server: the console program. `GameServer [--http PORT] [--tcp PORT] [--level N] [--clock UNIX]`
// listens on 127.0.0.1 (by default 18080 for HTTP and 18081 for the game's TCP messages, the ports the shipped data
// names) and logs every message until it is stopped; --clock starts the server's clock (GameServer.Now) at that time
// (unix seconds, UTC), from where it runs on, as the tests' clock does.
using System;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        int http = GameServer.DefaultHttpPort;
        int tcp = GameServer.DefaultTcpPort;
        byte level = 1;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--http") { http = int.Parse(args[i + 1]); }
            else if (args[i] == "--tcp") { tcp = int.Parse(args[i + 1]); }
            else if (args[i] == "--level") { level = byte.Parse(args[i + 1]); }
            else if (args[i] == "--clock")
            {
                uint start = uint.Parse(args[i + 1]);
                System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
                GameServer.Now = () => start + (uint)clock.Elapsed.TotalSeconds;
            }
        }
        GameServer server = new GameServer(AppContext.BaseDirectory);
        server.NewPlayerLevel = level;
        server.Start(http, tcp);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
