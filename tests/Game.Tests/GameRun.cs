// Runs the game through the host on typed commands, as a player would, with its saved progress in a temporary file and
// the game server stand-in on this machine.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

public static class GameRun
{
	static object server;

	/// <summary>A new, empty saved-progress file (a fresh install).</summary>
	public static string NewPrefs() => Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	/// <summary>Starts the game and feeds it the commands; returns everything it printed. Pass prefs to go on from an earlier run.</summary>
	public static string Run(string commands, string prefs = null)
	{
		StartServer();
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs ?? NewPrefs());
		var output = new StringWriter();
		Host.Run(new StringReader(commands), output);
		return output.ToString();
	}

	/// <summary>The game server stand-in on a free port of this machine, once for the whole test run.</summary>
	public static void StartServer()
	{
		if (server != null) return;
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		string url = "http://127.0.0.1:" + port;
		server = GameServer.Server.Start(url);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", url + "/");
	}
}
