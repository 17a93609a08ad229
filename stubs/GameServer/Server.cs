// Stand-in for the game's server: answers the gw3d_*.aspx pages that src/ServerCallHandler.cs posts
// (form fields or query parameters) from the account it keeps for each device (imeiNumber), on 127.0.0.1.
// Answers are JSON: {status, message, itemId, sku, gang, gained}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GameServer {
	public class Account {
		public int GangId, Cash = 200, Gold = 5, Xp;
		public SortedSet<int> Weapons = new SortedSet<int> { 1 };
	}

	// A weapon on sale (as the game's gun data, play/data/LoadGunData.json): currency 1 cash, 2 gold; the discounted price is half.
	public record Weapon(int Id, string Name, int Currency, int Price);

	public static class Server {
		public const int RefillPrice = 10;
		public static readonly Weapon[] Weapons = {
			new(1, "Hunter", 1, 0), new(2, "Ranger", 2, 150), new(3, "Marksman", 2, 300), new(4, "Longshot", 2, 600),
			new(5, "Striker", 1, 6000), new(6, "Viper", 1, 9000), new(7, "Cobra", 1, 13000), new(8, "Raptor", 1, 18000),
			new(9, "Thunder", 1, 25000), new(10, "Titan", 1, 34000), new(11, "Phantom", 1, 45000), new(12, "Reaper", 1, 60000),
			new(13, "Sniper5", 2, 1000), new(14, "Sniper6", 2, 1500), new(15, "Sniper7", 2, 2200), new(16, "Sniper8", 2, 3000) };
		static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

		public static void Main(string[] args) {
			string url = null;
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--urls") url = args[i + 1];
			url ??= "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "5080");
			WebApplication app = Start(url);
			Console.WriteLine("Game server listening on " + url);
			app.WaitForShutdown();
		}

		// Starts a server with no accounts on url (e.g. "http://127.0.0.1:5080"); StopAsync or Dispose ends it.
		public static WebApplication Start(string url) {
			WebApplicationBuilder builder = WebApplication.CreateBuilder();
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			WebApplication app = builder.Build();
			app.Urls.Add(url);
			var accounts = new Dictionary<string, Account>();
			app.Map("/{page}", async (HttpContext ctx, string page) => {
				var p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (var q in ctx.Request.Query) p[q.Key] = q.Value;
				if (ctx.Request.HasFormContentType)
					foreach (var f in await ctx.Request.ReadFormAsync()) p[f.Key] = f.Value;
				Dictionary<string, object> answer;
				lock (accounts) answer = Answer(page.ToLowerInvariant(), p, accounts);
				Console.WriteLine("GameServer: " + page + " " + answer["status"] + " " + answer["message"]);
				return Results.Json(answer, json);
			});
			app.StartAsync().GetAwaiter().GetResult();
			return app;
		}

		static int Int(Dictionary<string, string> p, string key) {
			double d;
			return p.TryGetValue(key, out string s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
		}

		static Dictionary<string, object> Reply(string status, string message, Account a = null) {
			var r = new Dictionary<string, object> { ["status"] = status, ["message"] = message };
			if (a != null)
				r["gang"] = new { a.GangId, experiencePoints = a.Xp };
			return r;
		}

		static Dictionary<string, object> Gained(Dictionary<string, object> r, int cash, int gold, int xp = 0, int kp = 0) {
			r["gained"] = new { cash, gold, xp, kp };
			return r;
		}

		static Dictionary<string, object> Answer(string page, Dictionary<string, string> p, Dictionary<string, Account> accounts) {
			if (page == "gw3d_inappserverlogs.aspx")
				return Reply("InAppVerificationFailed", "The purchase could not be verified: billing is not available.");
			string imei = p["imeiNumber"];
			if (!accounts.TryGetValue(imei, out Account a)) {
				if (page != "gw3d_login.aspx")
					return Reply("NotLoggedIn", "This device has no account; log in first.");
				accounts[imei] = a = new Account { GangId = accounts.Count + 1 };
			}
			switch (page) {
			case "gw3d_login.aspx":
				return Reply("Success", "Logged in.", a);
			case "gw3d_store.aspx":
				return Store(p, a);
			case "gw3d_availstatsrefill.aspx": {
				if (a.Gold < RefillPrice)
					return Reply("StoreNotEnoughGold", "Not enough gold for the refill.", a);
				a.Gold -= RefillPrice;
				return Gained(Reply("Success", Int(p, "Id") == 1 ? "Health refilled." : "Energy refilled.", a), 0, -RefillPrice);
			}
			case "gw3d_sync.aspx":
				if (Int(p, "CurrentEnergy") < 1)
					return Reply("NotEnoughEnergy", "Not enough energy to start the mission.", a);
				return Reply("Success", "Mission " + Int(p, "missionID") + " started.", a);
			case "gw3d_missioncompleted.aspx": {
				int cash = Int(p, "CashGained"), gold = Int(p, "GoldGained"), xp = Int(p, "ExperiencePointsGained"), kp = Int(p, "KillPointsGained");
				a.Cash += cash; a.Gold += gold; a.Xp += xp;
				return Gained(Reply("Success", "Mission " + Int(p, "missionID") + " completed.", a), cash, gold, xp, kp);
			}
			}
			return Reply("Failure", "Unknown page " + page + ".", a);
		}

		// A weapon (ItemId, IsDiscounted = half price).
		static Dictionary<string, object> Store(Dictionary<string, string> p, Account a) {
			int id = Int(p, "ItemId");
			Weapon w = Weapons.FirstOrDefault(x => x.Id == id);
			if (w == null)
				return Reply("Failure", "No weapon " + id + " is on sale.", a);
			if (a.Weapons.Contains(id)) {
				var owned = Gained(Reply("Success", w.Name + " is already yours.", a), 0, 0);
				owned["itemId"] = id;
				return owned;
			}
			int price = Int(p, "IsDiscounted") == 1 ? w.Price / 2 : w.Price;
			int cash = w.Currency == 1 ? price : 0;
			int gold = w.Currency == 2 ? price : 0;
			if (cash > a.Cash)
				return Reply("StoreNotEnoughCash", "Not enough cash.", a);
			if (gold > a.Gold)
				return Reply("StoreNotEnoughGold", "Not enough gold.", a);
			a.Cash -= cash; a.Gold -= gold;
			a.Weapons.Add(id);
			var r = Gained(Reply("Success", "Bought.", a), -cash, -gold);
			r["itemId"] = id;
			return r;
		}
	}
}
