// Runs the game through the host on typed commands, as a player would, with its saved progress in a temporary file and
// the game server stand-in on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

public static class GameRun
{
	static object server;

	/// <summary>A new, empty saved-progress file (a fresh install).</summary>
	public static string NewPrefs() => Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	/// <summary>The first-run tutorials done: the menu, the first mission and the first energy refill.</summary>
	public const string Played = "\"SNIPER3D_GAMEPLAY_TUTORIAL\":1,\"SNIPER3D_MENU_TUTORIAL\":1,\"SNIPER3D_EnergyRefillTutorial\":1";

	/// <summary>A saved-progress file holding these JSON members.</summary>
	public static string Prefs(string json)
	{
		string path = NewPrefs();
		File.WriteAllText(path, "{" + json + "}");
		return path;
	}

	/// <summary>The texts of each `show`, in order (the bars only when asked for).</summary>
	public static string[] Screens(string output, bool bars = false) =>
		string.Join("\n", output.Split('\n').Where(l => bars || !l.StartsWith("Bar "))).Split("Scene: ").Skip(1).ToArray();

	/// <summary>Starts the game and feeds it the commands; returns everything it printed. Pass prefs to go on from an earlier run.</summary>
	public static string Run(string commands, string prefs = null)
	{
		FreshStatics();
		StartServer();
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs ?? NewPrefs());
		var output = new StringWriter();
		Host.Run(new StringReader(commands), output);
		return output.ToString();
	}

	static Dictionary<FieldInfo, object> statics;
	/// <summary>Puts the game's static fields back as they were before the first run (a new process).</summary>
	public static void FreshStatics()
	{
		if (statics == null)
			statics = typeof(Constants).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.IsInitOnly)
				// and the stand-ins' events (billing, ads): a new process has none of the last run's handlers
				.Concat(typeof(UnityEngine.Object).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && f.DeclaringType.Namespace != "UnityEngine"))
				.ToDictionary(f => f, f => f.GetValue(null));
		else foreach (var s in statics) s.Key.SetValue(null, s.Value);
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
