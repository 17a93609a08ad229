// The store's part of the menu: the gun shop (NewStoreScript), the upgrades screen (GunShopController), the billing
// wrapper and the offers, and the test panels (TestButtonScript, TapdaqDemoGUI). The guns, in list order, come from
// play/data/LoadGunData.json (the shop) and GunInfoManager.json (stats and upgrade prices).
using UnityEngine;
using UnityEngine.UI;
using B = Build;

static partial class Menu
{
	const int PartLevels = 5;
	static readonly string[] PartNames = { "Muzzle", "Scope", "Ammo", "Magazine", "Grip" };

	static void Store(Transform root)
	{
		// Singletons kept across scenes (the first of each stays), and the billing wrapper, which keeps itself.
		var gunData = B.Add<LoadGunData>("GunData");
		Scenes.ApplyData(gunData);
		B.Add<GunInfoManager>("GunInfoManager");
		B.Add<MenuManager>("MenuManager");
		B.Add<LevelInfoManager>("LevelInfoManager"); // each mission's energy cost
		B.Add<SmartDiscountManager>("SmartDiscountManager");
		if (Object.FindObjectOfType<InAppHandler>() == null) B.Add<InAppHandler>("InAppHandler");
		var bar = GameObjectOf<TopBarScript>();

		var s = B.Add<NewStoreScript>("Store", root);
		s.txtPlayerCoins = bar._PlayerCoins;
		s.txtPlayerCash = bar._PlayerCash;
		s.IAPScreen = mmm.IAPScreen;
		s.LevelScreen = mmm.LevelsEpisode; // what OnMachineGun(id) moves away
		s.LevelScreen2 = mmm.LevelModes;
		Scenes.LeaveEmpty(s, "multiUIController");
		s.ButtonsCategorySection = B.Panel("StoreCategories", s.transform);
		B.Text("SnipersTab", s.ButtonsCategorySection.transform, "SNIPERS");

		// The gun shown: one model a gun, with its name and price.
		s.GunsModel = B.Panel("StoreGun", s.transform);
		s.SniperGunSection = s.GunsModel.transform;
		int count = gunData.GunDataList.Count;
		s.Guns = new GameObject[count];
		s.GunNames = new Text[count];
		s.UpdateBarrelGunShopObject = s.UpdateMenuGunShopObject = GameObjectOf<BackButtonScript>().UpdateBarrelGunShopObject = new GunPartsManager[count];
		for (int i = 0; i < count; i++)
		{
			var gun = gunData.GunDataList[i];
			s.UpdateBarrelGunShopObject[i] = GunModel(gun.name, s.GunsModel.transform);
			s.Guns[i] = s.UpdateBarrelGunShopObject[i].gameObject;
			s.GunNames[i] = B.Text("GunName", s.Guns[i].transform);
			if (gun.price > 0) B.Text("GunPrice", s.Guns[i].transform, gun.price + (gun.currency == 2 ? " coins" : " cash"));
		}

		// Its stats and what can be done with it.
		s.CategoryScreenUpgrdaesection = B.Panel("StoreGunStats", s.transform);
		var st = s.CategoryScreenUpgrdaesection.transform;
		s.DamageText = B.Text("Damage", st); s.MaxDamageText = B.Text("MaxDamage", st);
		s.RangeText = B.Text("Range", st); s.MaxRangeText = B.Text("MaxRange", st);
		s.StabilityText = B.Text("Stability", st); s.MaxStabilityText = B.Text("MaxStability", st);
		s.ZoomText = B.Text("Zoom", st); s.MaxZoomText = B.Text("MaxZoom", st);
		s.ClipSize = B.Text("ClipSize", st); s.MaxClipSize = B.Text("MaxClipSize", st);
		s.MachineBottomBar = B.Panel("StoreButtons", s.transform);
		var bt = s.MachineBottomBar.transform;
		s.ButtonBuyGun = B.Text("BuyButton", bt, "BUY").gameObject;
		s.GoldIcon = B.Obj("CoinIcon", s.ButtonBuyGun.transform);
		s.CashIcon = B.Obj("CashIcon", s.ButtonBuyGun.transform);
		s.ButtonquipGun = B.Text("EquipButton", bt, "EQUIP").gameObject;
		s.EquippedTag = B.Text("EquippedTag", bt, "EQUIPPED").gameObject;
		s.ButtonUpgrades = B.Text("UpgradesButton", bt, "UPGRADES").gameObject;
		s.LevelNeededGO = B.Text("LevelNeeded", bt, "Unlocks at level").gameObject;
		B.Add<TextMesh>("LvlNumber", s.LevelNeededGO.transform);
		s.GunPrice = B.Text("GunInAppPrice", s.ButtonBuyGun.transform); // the real-money price, when the store lists one
		s.gunBuySound = s.gameObject.AddComponent<AudioSource>();
		mmm.StoreMenu = mm.StorePrefab = s;

		s.UpgradeController = GameObjectOf<LevelScreenBottomBarScript>().UpgradeController = Upgrades(root, count);
		var pvp = B.Add<PVPTutorial>("PvPTutorial", root); // the store button stops its hand
		pvp.gameObject.AddComponent<AudioSource>();
		Scenes.LeaveEmpty(pvp, "DescriptionText");

		// After a failed mission: a gun the player hasn't got yet, shown in the store.
		var suggestion = B.Panel("WeaponSuggestion", root).gameObject.AddComponent<Sniper3DWeaponSuggestionScreen>();
		suggestion.store = s;
		suggestion.WeaponScroll = s.SniperGunSection;
		B.Text("SuggestionTitle", suggestion.transform, "A BETTER GUN WOULD HELP: HAVE A LOOK?");
		B.Text("CheckoutButton", suggestion.transform, "SHOW ME");
		B.Text("CancelButton", suggestion.transform, "NOT NOW");

		B.Add<TestButtonScript>("TestButtons", root); // a test build's cheats
		var ads = B.Panel("AdTestScreen", root).gameObject.AddComponent<TapdaqDemoGUI>();
		ads.rewardtxt = B.Text("RewardText", ads.transform);
	}

	// A gun's model: its barrels, scopes and magazines, one a part level.
	static GunPartsManager GunModel(string name, Transform parent)
	{
		var g = B.Add<GunPartsManager>(name, parent);
		GameObject[] Parts(string part)
		{
			var p = new GameObject[PartLevels];
			for (int i = 0; i < PartLevels; i++) p[i] = B.Obj(part + (i + 1), g.transform);
			return p;
		}
		g.Barrels = Parts("Barrel"); g.Scopes = Parts("Scope"); g.Magazines = Parts("Magazine");
		return g;
	}

	// The upgrades screen: the equipped gun's model and stats, its five parts with their countdowns, the price, the
	// upgrade, finish-now and start-mission buttons. Its other texts and bars (maxima) get the scene's unused ones.
	static GunShopController Upgrades(Transform root, int count)
	{
		var u = B.Add<GunShopController>("Upgrades", root);
		u.gameObject.AddComponent<AudioSource>();
		u.UpgradeSuccessSounds = new AudioClip[PartNames.Length];
		for (int i = 0; i < PartNames.Length; i++) u.UpgradeSuccessSounds[i] = new AudioClip();
		u.topBarScript = GameObjectOf<TopBarScript>();
		mmm.upgradeBG = B.Panel("UpgradeBG", root);
		mmm.UpgardeGuns = B.Panel("UpgradeGuns", root);
		u.guns = new GameObject[count];
		u.smgs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			u.guns[i] = GunModel("Gun" + (i + 1), mmm.UpgardeGuns.transform).gameObject;
			u.smgs[i] = B.Obj("SMG" + (i + 1), mmm.UpgardeGuns.transform);
		}
		u.gunUpgradeCameraPositions = new Transform[PartNames.Length];
		for (int i = 0; i < PartNames.Length; i++) u.gunUpgradeCameraPositions[i] = B.Obj(PartNames[i] + "View", root).transform;

		mmm.UpgradeMenu = B.Panel("UpgradeMenu", root);
		var m = mmm.UpgradeMenu.transform;
		u.gunName = B.Text("UpgradeGunName", m);
		u.damageValueLabel = B.Text("UpgradeDamage", m); u.damageUpgradeValueLabel = B.Text("DamageGain", m);
		u.stabilityValueLabel = B.Text("UpgradeStability", m); u.stabilityUpgradeValueLabel = B.Text("StabilityGain", m);
		u.rangeValueLabel = B.Text("UpgradeRange", m); u.rangeUpgradeValueLabel = B.Text("RangeGain", m);
		u.zoomValueLabel = B.Text("UpgradeZoom", m); u.zoomUpgradeValueLabel = B.Text("ZoomGain", m);
		u.ammoValueLabel = B.Text("UpgradeAmmo", m); u.ammoUpgradeValueLabel = B.Text("AmmoGain", m);
		u.reloadValueLabel = B.Text("UpgradeReload", m); u.reloadUpgradeValueLabel = B.Text("ReloadGain", m);
		u.gunButtons = new GameObject[PartNames.Length];
		var timers = new Text[PartNames.Length];
		var recommended = new GameObject[PartNames.Length];
		for (int i = 0; i < PartNames.Length; i++)
		{
			var b = B.Text(PartNames[i] + "Button", m, PartNames[i]);
			u.gunButtons[i] = b.gameObject;
			var timer = B.Obj(PartNames[i] + "Countdown", b.transform);
			timer.SetActive(false);
			timers[i] = B.Text(PartNames[i] + "Timer", timer.transform);
			recommended[i] = B.Text(PartNames[i] + "Recommended", b.transform, "RECOMMENDED").gameObject;
			recommended[i].SetActive(false);
		}
		u.gun1NameLabel = u.gunButtons[0].GetComponent<Text>(); u.gun2NameLabel = u.gunButtons[1].GetComponent<Text>();
		u.gun3NameLabel = u.gunButtons[2].GetComponent<Text>(); u.gun4NameLabel = u.gunButtons[3].GetComponent<Text>();
		u.BarrelTimerText = timers[0]; u.ScopeTimerText = timers[1]; u.AmmoTimerText = timers[2]; u.ClipSizeTimerText = timers[3]; u.GripTimerText = timers[4];
		u.BarrelRecommendedSprite = recommended[0]; u.ScopeRecommendedSprite = recommended[1]; u.AmmoRecommendedSprite = recommended[2];
		u.clipsizeRecommendedSprite = recommended[3]; u.GripRecommendedSprite = recommended[4];
		u.ammoUpgradeGO = u.gunButtons[2];
		u.buyButton = B.Obj("UpgradeButton", m, typeof(Image), typeof(Button)).GetComponent<Button>();
		u.buyButton.targetGraphic = u.buyButton.GetComponent<Image>();
		B.Text("UpgradeLabel", u.buyButton.transform, "UPGRADE");
		u.gunPriceLabel = B.Text("UpgradePrice", u.buyButton.transform);
		u.currencyIcon = B.Add<Image>("CashIcon", u.buyButton.transform);
		u.HasteButton = B.Text("FinishNowButton", m, "FINISH NOW: 12 coins").gameObject;
		u.HasteButton.SetActive(false);
		u.equipButton = B.Obj("EquipButton", m, typeof(Button)).GetComponent<Button>();
		u.equipButton.gameObject.SetActive(false);
		u.startMissionButton = B.Obj("StartMissionButton", m, typeof(RectTransform), typeof(Button)).GetComponent<RectTransform>();
		B.Text("StartMissionLabel", u.startMissionButton, "START MISSION");
		return u;
	}
}
