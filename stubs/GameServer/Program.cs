// Console host for the game server stand-in: dotnet run --project stubs/GameServer [port=8090] [themes=2]
using System;
using System.Threading;
using GameServer;

int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
int themes = args.Length > 1 ? int.Parse(args[1]) : 2;
SeekServer server = new SeekServer(port, themes);
server.Start();
Console.WriteLine("[GameServer] listening on http://localhost:" + port + "/ with " + themes + " themes");
ManualResetEventSlim stop = new ManualResetEventSlim();
Console.CancelKeyPress += (sender, e) =>
{
    e.Cancel = true;
    stop.Set();
};
stop.Wait();
server.Stop();
