/*
 * The game server's client. Each call builds its request with RequestBuilder, logs in first while
 * no account is cached (Constants.CachedServerData_GangBO), posts the request's parameters as form
 * fields to <server>/<PageName> from a coroutine on the caller, reads the JSON answer
 * ({status, message, itemId, sku, gang, gained}) and calls back with its status and message. The
 * gains a completed mission earns are credited to ServerPreference here, the energy refill's price
 * is taken here; the other callers grant and deduct locally themselves. An unreachable server
 * answers NoConnection.
 */
using System;
using System.Collections;
using System.Globalization;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ServerCallHandler {

	const int ENERGY_REFILL = 2;
	const int ACTION_VERIFY_PURCHASE = 1;

	public static void SyncMissionStart(MonoBehaviour caller, float energy, float health, float stamina, int missionType, int missionID, Action<ServerConstants.ResponceStatusCodes, string> callback) {
		Call(caller, () => RequestBuilder.GetMissionStartRequestObject((int)energy, (int)health, (int)stamina, missionType, missionID),
			answer => callback(Status(answer), Message(answer)));
	}

	public static void SyncMissionComplete(MonoBehaviour caller, float energy, float health, float stamina, int killPoints, int xp, int gold, int cash, int missionType, int missionID, Action<ServerConstants.ResponceStatusCodes, string> callback) {
		Call(caller, () => RequestBuilder.GetMissionCompleteRequestObject((int)energy, (int)health, (int)stamina, killPoints, xp, gold, cash, missionType, missionID),
			answer => {
				if (Status(answer) == ServerConstants.ResponceStatusCodes.Success)
					Credit(answer);
				callback(Status(answer), Message(answer));
			});
	}

	// refillType: 1 health, 2 energy. MainMenu takes the health refill's coins itself.
	public static void BuyRefill(MonoBehaviour caller, int refillType, Action<ServerConstants.ResponceStatusCodes, string, int> callback) {
		Call(caller, () => RequestBuilder.GetRefillPurchaseRequestObject(refillType),
			answer => {
				if (Status(answer) == ServerConstants.ResponceStatusCodes.Success && refillType == ENERGY_REFILL)
					Credit(answer);
				callback(Status(answer), Message(answer), refillType);
			});
	}

	// The callers unlock the gun and take its price themselves.
	public static void BuyWeapon(MonoBehaviour caller, int itemID, int discounted, Action<ServerConstants.ResponceStatusCodes, string, int> callback) {
		Call(caller, () => RequestBuilder.GetWeaponsPurchaseRequestObject(itemID, discounted),
			answer => callback(Status(answer), Message(answer), (int?)answer["itemId"] ?? itemID));
	}

	// The in-game offer sells at its discounted price.
	public static void BuyWeaponFromGameplay(MonoBehaviour caller, int itemID, Action<ServerConstants.ResponceStatusCodes, string, int> callback) {
		BuyWeapon(caller, itemID, 1, callback);
	}

	// The answer names the SKU to grant.
	public static void VerifyInappPurchase(MonoBehaviour caller, string purchaseData, string signature, Action<ServerConstants.ResponceStatusCodes, string, string> callback) {
		Call(caller, () => RequestBuilder.GetInAppVerifyRequestObject(ACTION_VERIFY_PURCHASE, purchaseData, signature, OrderId(purchaseData)),
			answer => callback(Status(answer), Message(answer), (string)answer["sku"]));
	}

	public static void PrintMessageInLog(string message) {
		Debug.Log(message);
	}

	static void Call(MonoBehaviour caller, Func<request> build, Action<JObject> done) {
		caller.StartCoroutine(Send(caller, build, done));
	}

	// The request is built after the login, as it carries the account's id.
	static IEnumerator Send(MonoBehaviour caller, Func<request> build, Action<JObject> done) {
		JObject answer = null;
		if (Constants.CachedServerData_GangBO == null)
			yield return caller.StartCoroutine(Post(RequestBuilder.GetLoginRequestObject(), a => answer = a));
		if (answer == null || Status(answer) == ServerConstants.ResponceStatusCodes.Success)
			yield return caller.StartCoroutine(Post(build(), a => answer = a));
		done(answer);
	}

	static IEnumerator Post(request req, Action<JObject> done) {
		string page = (string)req.call_params[RequestBuilder.RequestParamKeys.PageNameAlias];
		WWWForm form = new WWWForm();
		foreach (var param in req.call_params)
			form.AddField(param.Key, Convert.ToString(param.Value, CultureInfo.InvariantCulture));
		WWW www = new WWW(ServerConstants.SERVER_URL + page, form);
		yield return www;

		JObject answer;
		if (!string.IsNullOrEmpty(www.error)) {
			Debug.Log("Server: " + page + " failed: " + www.error);
			answer = Answer(ServerConstants.ResponceStatusCodes.NoConnection, "Could not reach the server. Please check your connection and try again.");
		} else {
			answer = JObject.Parse(www.text);
		}
		JObject gang = answer["gang"] as JObject;
		if (gang != null)
			Constants.CachedServerData_GangBO = gang.ToObject<gangBO>();
		done(answer);
	}

	static JObject Answer(ServerConstants.ResponceStatusCodes status, string message) {
		return new JObject { { "status", status.ToString() }, { "message", message } };
	}

	static ServerConstants.ResponceStatusCodes Status(JObject answer) {
		ServerConstants.ResponceStatusCodes status;
		return Enum.TryParse((string)answer["status"], out status) ? status : ServerConstants.ResponceStatusCodes.Failure;
	}

	static string Message(JObject answer) {
		return (string)answer["message"] ?? "";
	}

	// Adds what the server credited (negative for what it charged) to the game's copy of the account;
	// an XP level gained shows the level-up panel when the menu opens.
	static void Credit(JObject answer) {
		JToken gained = answer["gained"];
		if (gained == null)
			return;
		int level = PreferenceManager.getXP_LEVEL();
		ServerPreference.AddCash((int?)gained["cash"] ?? 0);
		ServerPreference.AddGold((int?)gained["gold"] ?? 0);
		ServerPreference.AddXP((int?)gained["xp"] ?? 0);
		ServerPreference.AddKP((int?)gained["kp"] ?? 0);
		if (PreferenceManager.getXP_LEVEL() > level)
			Constants.ShouldShowLevelUp = true;
	}

	static string OrderId(string purchaseData) {
		return (string)JObject.Parse(purchaseData)["orderId"] ?? "";
	}
}
