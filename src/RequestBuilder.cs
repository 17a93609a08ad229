/*
 * Builds the parameter sets for each server call the game makes. Every static method returns a new
 * request whose call_params name the server page and carry fixed build and app type values, the
 * device IMEI and the call's own arguments. Parameter names come from the nested RequestParamKeys
 * constants, so each wire name is set in one place. All builders except login, registration and
 * in-app verification read the gang ID from Constants.CachedServerData_GangBO, so that cached gang
 * data must be in place before those are built. None of the methods sends anything; they only
 * build the object.
 */
using UnityEngine;

public static class RequestBuilder {
	/// <summary>
	/// Login reads no cached gang data, so it can be built before any gang is known. The nested
	/// initializer calls Add on the call_params collection the new request already holds rather
	/// than assigning a new collection.
	/// </summary>
	public static request GetLoginRequestObject() {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_login.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
			}
		};
	}
	
	/// <summary>
	/// Registration sends the entered email and gang name under the keys eid and name, and like
	/// login it needs no cached gang ID.
	/// </summary>
	public static request GetRegistrationRequestObject(string email, string gangName) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.PageNameAlias, "gw3d_register.aspx"},
				{RequestParamKeys.EmailAlias, email},
				{RequestParamKeys.GangNameAlias, gangName},
			}
		};
	}
	
	/// <summary>
	/// Asks for the weapon list of the gang whose ID is currently cached in
	/// Constants.CachedServerData_GangBO.
	/// </summary>
	public static request GetWeaponsRequestObject() {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_getweaponsList.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
			}
		};
	}
	
	/// <summary>
	/// Purchase goes to the store page with both arguments passed straight through, e.g. itemID 4
	/// and discounted 1 send ItemId=4 and IsDiscounted=1.
	/// </summary>
	public static request GetWeaponsPurchaseRequestObject(int itemID, int discounted) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_store.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
				{RequestParamKeys.ItemIDAlias, itemID},
				{RequestParamKeys.IsDiscountedAlias, discounted},
			}
		};
	}
	
	/// <summary>
	/// The refill kind goes out under the plain key Id, not under a name that mentions refills.
	/// </summary>
	public static request GetRefillPurchaseRequestObject(int refillTpye) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_AvailstatsRefill.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
				{RequestParamKeys.RefillTpyeAlias, refillTpye},
			}
		};
	}
	
	/// <summary>
	/// Plain sync sends current energy, health and stamina with missionStart set to 0 and no
	/// mission fields.
	/// </summary>
	public static request GetSyncRequestObject(int energy, int health, int stamina) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_sync.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
				{RequestParamKeys.SyncMissionStartStatusAlias, 0},
				{RequestParamKeys.SyncEnergyAlias, energy},
				{RequestParamKeys.SyncHealthAlias, health},
				{RequestParamKeys.SyncStaminaAlias, stamina},
			}
		};
	}
	
	/// <summary>
	/// Same page and stats as the sync call, but missionStart is 1 and the mission type and ID are
	/// added; that flag and those two fields are all that tell the two calls apart on the wire.
	/// </summary>
	public static request GetMissionStartRequestObject(int energy, int health, int stamina, int type, int missionID) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_sync.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
				{RequestParamKeys.SyncMissionStartStatusAlias, 1},
				{RequestParamKeys.SyncEnergyAlias, energy},
				{RequestParamKeys.SyncHealthAlias, health},
				{RequestParamKeys.SyncStaminaAlias, stamina},
				{RequestParamKeys.SyncMissionTypeAlias, type},
				{RequestParamKeys.SyncMissionIDAlias, missionID},
			}
		};
	}
	
	/// <summary>
	/// Completion goes to its own page yet still sends missionStart 1 along with the gains. Cash is
	/// the only double here; every other value is an int.
	/// </summary>
	public static request GetMissionCompleteRequestObject(int energy, int health, int stamina, int killPoints, int xp, int gold, double cash, int type, int missionID) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_MissionCompleted.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
				{RequestParamKeys.SyncMissionStartStatusAlias, 1},
				{RequestParamKeys.SyncEnergyAlias, energy},
				{RequestParamKeys.SyncHealthAlias, health},
				{RequestParamKeys.SyncStaminaAlias, stamina},
				{RequestParamKeys.MissionCompleteKillPointsAlias, killPoints},
				{RequestParamKeys.MissionCompleteXPPointsAlias, xp},
				{RequestParamKeys.MissionCompleteGoldAlias, gold},
				{RequestParamKeys.MissionCompleteCashAlias, cash},
				{RequestParamKeys.SyncMissionTypeAlias, type},
				{RequestParamKeys.SyncMissionIDAlias, missionID},
			}
		};
	}
	
	/// <summary>
	/// The category number is passed unchanged as leaderBoardCategory.
	/// </summary>
	public static request GetLoadLeaderboardRequestObject(int leaderboardType) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_LeadersBoard.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
				{RequestParamKeys.LeaderboardTypeAlias, leaderboardType}
			}
		};
	}

	/// <summary>
	/// Verification sends no gang ID. The game key and market are fixed strings, while the purchase
	/// JSON, signature and order ID are forwarded exactly as given.
	/// </summary>
	public static request GetInAppVerifyRequestObject(int actionType, string jsonData, string signature, string orderID) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_inAppServerLogs.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GameIDAlias, "com.example.stickman.port.sniper"},
				{RequestParamKeys.InAppMarketAlias, "google"},
				{RequestParamKeys.InAppActionTypeAlias, actionType},
				{RequestParamKeys.InAppJSONDataAlias, jsonData},
				{RequestParamKeys.InAppSignatureAlias, signature},
				{RequestParamKeys.InAppOrderIDAlias, orderID},
			}
		};
	}
	
	
	/// <summary>
	/// Shares the store page with weapon purchase but sends IsUpgradeItems=1 and the two amounts
	/// under cashTodeduct and goldTodeduct instead of an item ID.
	/// </summary>
	public static request GetItemUpgradedRequestObject(int cashDelta, int goldDelta) {
		return new request() {
			call_params = {
				{RequestParamKeys.BuildTypeAlias, 2},
				{RequestParamKeys.AppTypeAlias, 2600},
				{RequestParamKeys.PageNameAlias, "gw3d_store.aspx"},
				{RequestParamKeys.IMEI_Alias, ServerConstants.IMEI_VALUE},
				{RequestParamKeys.GangIDAlias, Constants.CachedServerData_GangBO.GangId},
				{RequestParamKeys.cashDelta, cashDelta},
				{RequestParamKeys.goldDelta, goldDelta},
				{RequestParamKeys.IsUpgradeItems, 1},
			}
		};
	}
	
	/// <summary>
	/// Values are the exact parameter names the server receives, and several differ from the
	/// constant names (EmailAlias is eid, GangNameAlias is name). Changing a value changes the
	/// request itself.
	/// </summary>
	public static class RequestParamKeys {
		public const string IMEI_Alias = "imeiNumber";
		public const string BuildTypeAlias = "buildType";
		public const string AppTypeAlias = "appType";
		public const string PageNameAlias = "PageName";
		public const string EmailAlias = "eid";
		public const string GangNameAlias = "name";
		public const string GangIDAlias = "gangId";
		public const string GameIDAlias = "gameKey";
		public const string ItemIDAlias = "ItemId";
		public const string IsDiscountedAlias = "IsDiscounted";
		public const string RefillTpyeAlias = "Id";
		public const string SyncEnergyAlias = "CurrentEnergy";
		public const string SyncHealthAlias = "CurrentHealth";
		public const string SyncStaminaAlias = "CurrentStamina";
		public const string SyncMissionStartStatusAlias = "missionStart";
		public const string SyncMissionTypeAlias = "missionType";
		public const string SyncMissionIDAlias = "missionID";
		public const string MissionCompleteKillPointsAlias = "KillPointsGained";
		public const string MissionCompleteXPPointsAlias = "ExperiencePointsGained";
		public const string MissionCompleteCashAlias = "CashGained";
		public const string MissionCompleteGoldAlias = "GoldGained";
		public const string LeaderboardTypeAlias = "leaderBoardCategory";
		public const string InAppSignatureAlias = "signature";
		public const string InAppJSONDataAlias = "jsonData";
		public const string InAppActionTypeAlias = "actionType";
		public const string InAppOrderIDAlias = "orderId";
		public const string InAppMarketAlias = "market";
		public const string cashDelta = "cashTodeduct";
		public const string goldDelta = "goldTodeduct";
		public const string IsUpgradeItems = "IsUpgradeItems";
	}
}
