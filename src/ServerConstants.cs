/*
 * The game server's protocol constants: the status codes of its answers (NoConnection when it can't
 * be reached, NotLoggedIn when it doesn't know the account sent), this device's id (made once and
 * kept in PlayerPrefs) and the server's address, taken from the environment variable GAME_SERVER_URL
 * (this machine's stand-in server by default).
 */
using System;
using UnityEngine;

public static class ServerConstants {

	public enum ResponceStatusCodes {
		Success,
		Failure,
		NoConnection,
		NotLoggedIn,
		NotEnoughEnergy,
		StoreNotEnoughCash,
		StoreNotEnoughGold,
		InAppVerificationFailed
	}

	const string DEVICE_ID = "DEVICE_ID";

	public static string IMEI_VALUE {
		get {
			if (!PlayerPrefs.HasKey(DEVICE_ID))
				PlayerPrefs.SetString(DEVICE_ID, Guid.NewGuid().ToString("N"));
			return PlayerPrefs.GetString(DEVICE_ID);
		}
	}

	public static string SERVER_URL {
		get {
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(url))
				url = "http://127.0.0.1:5080/";
			return url.EndsWith("/") ? url : url + "/";
		}
	}
}
