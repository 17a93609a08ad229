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

	/// <summary>Starts the game and feeds it the commands; returns everything it printed. Pass prefs to go on from an earlier run;
	/// handedOn sets what an earlier scene left in the game's statics (a new process starts with them as first loaded).</summary>
	public static string Run(string commands, string prefs = null, Action handedOn = null)
	{
		FreshStatics();
		handedOn?.Invoke();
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
