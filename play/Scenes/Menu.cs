// The main menu: MainMenuManager and the older MainMenu share the panels (shown at Positions[0], hidden at Build.Hidden);
// the scripts on them register with MainMenuManager in their Start. One method a part of the screen.
using System;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

[Scene("Menu")]
static partial class Menu
{
	/// <summary>
	/// Shared by every part method of this partial class, including BossAndEndless. Most parts
	/// assign the same panel to both menus.
	/// </summary>
	static MainMenuManager mmm;
	static MainMenu mm;

	/// <summary>
	/// The part order matters. GameModes must run before Missions, which looks up
	/// GameModeMissionDetails. Missions must run before BossAndEndless, which looks up
	/// Sniper3DLevelManager. BottomBar and Energy must run before Tutorials, which reads
	/// mm.SwapOutBtn and mmm.Energy.
	/// </summary>
	public static void Build(string scene)
	{
		var root = new GameObject("Menu").transform;
		// Text, TextMesh and Image fields of parts not built here get these first ones of the scene, off the screen.
		var unused = B.Obj("Unused", root).transform;
		// The holder is parked at y = 5000, beyond the 3000 cutoff `show` uses, so these three
		// never appear in its listing.
		unused.localPosition = B.Hidden;
		B.Text("Text", unused); B.Add<TextMesh>("TextMesh", unused); B.Add<Image>("Image", unused);
		mmm = root.gameObject.AddComponent<MainMenuManager>();
		mm = root.gameObject.AddComponent<MainMenu>();
		root.gameObject.AddComponent<LevelPlayScript>();
		// Only BG, GameModes and the two IAP tabs start at the centre. Every other panel starts
		// hidden.
		var bg = B.Panel("BG", root, true);
		bg.gameObject.AddComponent<AudioSource>();
		mmm.BG = mm.BG = bg;
		mmm.MenuBG = B.Obj("MenuBG", root);
		mmm.waitingBG = B.Obj("WaitingBG", root);
		TopBar(root);
		BottomBar(root);
		BackButton(root);
		GameModes(root);
		Missions(root);
		Energy(root);
		Health(root);
		Coins(root);
		RateUsAndLevelUp(root);
		Tutorials(root);
		Store(root);
		PvP(root);
		BossAndEndless(root);
		// The error panel starts inactive. Its message TextMesh sits under the panel, so it
		// appears only with the panel.
		var err = B.Add<ErrorScreenHandler>("ErrorScreen", root);
		err.panel = B.Obj("ErrorPanel", err.transform);
		err.messageText = B.Add<TextMesh>("ErrorMessage", err.panel.transform);
		err.panel.SetActive(false);
		mm.errorScreen = err;
	}

	static void TopBar(Transform root)
	{
		var p = B.Panel("TopBar", root);
		var t = p.gameObject.AddComponent<TopBarScript>();
		t._PlayerCoins = B.Text("Coins", p.transform);
		t._PlayerCash = B.Text("Cash", p.transform);
		t._LevelupValue = B.Text("XPLevel", p.transform);
		t._LevelupBar = B.Add<Image>("XPBar", p.transform);
		t._EnergyValue = B.Text("Energy", p.transform);
		t._EnergyBar = B.Add<Image>("EnergyBar", p.transform);
		// Filled images are what `show` reports as bars with a percentage.
		t._LevelupBar.type = t._EnergyBar.type = Image.Type.Filled;
		t.sparkle = B.Obj("EnergyFull", p.transform);
		t.energyConsumedSound = p.gameObject.AddComponent<AudioSource>();
		// The rewarded-ad button is its own panel under root, not under the top bar. mmm gets the
		// mover component of that same object.
		t.rewardedADBtn = B.Panel("RewardedAdButton", root).gameObject;
		mmm.TopBar = mm.TopBar = p;
		mmm.rewardedAdButton = t.rewardedADBtn.GetComponent<AnimateTweenUsingPositionArray>();
		// The older menu's energy bar: its first child plays the bar's animation.
		mm.EnergyBar = B.Obj("EnergyBarOld", p.transform).transform;
		B.Add<Animation>("Spark", mm.EnergyBar);
		mm.energyConsumedSound = t.energyConsumedSound;
	}

	static void BottomBar(Transform root)
	{
		var p = B.Panel("BottomBar", root);
		p.gameObject.AddComponent<BottomBarScript>().playerName = B.Text("PlayerName", p.transform);
		mm.soundLabel = B.Add<TextMesh>("SoundLabel", p.transform);
		mm.musicLabel = B.Add<TextMesh>("MusicLabel", p.transform);
		mm.notificationLabel = B.Add<TextMesh>("NotificationLabel", p.transform);
		// The TextMesh labels start with fixed captions, since nothing built here sets them.
		mm.soundLabel.text = "Sounds"; mm.musicLabel.text = "Music"; mm.notificationLabel.text = "Notification";
		// This play button is reused by Tutorials as the play hint's LevelButton.
		mm.SwapOutBtn = B.Obj("PlayButton", p.transform, typeof(ScaleAnimation));
		mmm.MainMenuBottomBar = mm.MainMenuBottomBar = p;
	}

	static void BackButton(Transform root)
	{
		var p = B.Panel("BackButton", root);
		p.gameObject.AddComponent<BackButtonScript>(); // its gun models: Store()
		mmm.BackButton = mm.BackButton = p;
	}

	// The game modes (campaign, PvP) with the campaign's progress and the next mission.
	static void GameModes(Transform root)
	{
		// Starts shown, so this is the screen the menu opens on.
		var p = B.Panel("GameModes", root, true);
		var g = p.gameObject.AddComponent<GameModesScript>();
		g.campaignPercentage = B.Text("CampaignProgress", p.transform);
		g.campaignBar = B.Add<Image>("CampaignBar", p.transform);
		var d = p.gameObject.AddComponent<GameModeMissionDetails>();
		d.Missions = B.Add<TextMesh>("MissionsCleared", p.transform);
		d.levelDetail = B.Add<TextMesh>("NextMission", p.transform);
		d.reward = B.Add<TextMesh>("NextReward", p.transform);
		d.LevelsBar = B.Obj("MissionsBar", p.transform);
		mmm.GameModes = p;
	}

	// The missions screen (LevelModes: episodes and the mission tabs) and an episode's missions (LevelsEpisode).
	static void Missions(Transform root)
	{
		var modes = B.Panel("LevelModes", root);
		var gm = modes.gameObject.AddComponent<GameModes>();
		gm.ContentPanel = B.Obj("Episodes", modes.transform, typeof(RectTransform), typeof(HorizontalLayoutGroup));
		// Built with no parent and handed to EngineHost.Prefab. The result becomes the template
		// the episodes list uses.
		var ep = B.Obj("EpisodePanel", null, typeof(RectTransform), typeof(EpisodePanelData));
		var epd = ep.GetComponent<EpisodePanelData>();
		epd.Title = B.Text("Title", ep.transform);
		epd.ActivePanel = B.Obj("Unlocked", ep.transform);
		epd.InActivePanel = B.Obj("Locked", ep.transform);
		// Unlocked starts inactive and Locked starts active.
		epd.ActivePanel.SetActive(false);
		epd.ActiveImage = B.Add<Image>("Image", epd.ActivePanel.transform);
		epd.InactiveImage = B.Add<Image>("Image", epd.InActivePanel.transform);
		// One 1×1 sprite, so the episode image array is never empty.
		epd._EpisodeImages = new[] { Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero) };
		B.Add<Button>("Button", ep.transform);
		gm.EpisodePanelPrefab = EngineHost.Prefab(ep);
		var lwm = modes.gameObject.AddComponent<LevelWindowManager>();
		lwm.MissionsButtons = B.Panel("MissionsButtons", modes.transform);
		lwm.LevelsPanel = B.Panel("LevelsPanel", modes.transform).gameObject;
		lwm.UpgradeRecommended = B.Obj("UpgradeRecommended", modes.transform);
		mmm.PvPLvlPanel = B.Panel("PvPLevelPanel", modes.transform);
		mmm.LevelModes = mm.LevelModes = modes;

		var levels = B.Panel("LevelsEpisode", root);
		var lm = levels.gameObject.AddComponent<Sniper3DLevelManager>();
		// The same Sniper3dEpisodeInfo is shared by the level manager and the level window
		// manager.
		lm._EpisodeInfo = lwm.EpisodeInfo = levels.gameObject.AddComponent<Sniper3dEpisodeInfo>();
		lm.ContentWindow = B.Obj("Content", levels.transform).transform;
		lm.LevelButtonContainer = B.Obj("Missions", lm.ContentWindow);
		lm.LevelButtonContainer.AddComponent<HorizontalLayoutGroup>().spacing = 150; // 250 apart, as ScrollToCurrent scrolls
		// The Button sits on the same object as the window, so _LevelButton is a component of the
		// button itself.
		var w = B.Obj("MissionButton", null, typeof(Sniper3DLevelWindow), typeof(Button)).GetComponent<Sniper3DLevelWindow>();
		w._LevelButton = w.GetComponent<Button>();
		w.LevelTitle = B.Text("Title", w.transform);
		w.CashReward = B.Text("Reward", w.transform);
		lm.LevelButtonPrefab = EngineHost.Prefab(w.gameObject);
		mmm.LevelsEpisode = mm.LevelsEpisode = levels;
		// This throws InvalidOperationException unless GameModes has already added
		// GameModeMissionDetails.
		GameObjectOf<GameModeMissionDetails>().sniperLevelManager = lm;
		mmm.LevelScreenBottomBar = B.Panel("LevelScreenBottomBar", root);
		mmm.LevelScreenBottomBar.gameObject.AddComponent<LevelScreenBottomBarScript>();
	}

	static void Energy(Transform root)
	{
		var p = B.Panel("EnergyPanel", root);
		var e = p.gameObject.AddComponent<GetMoreEnergyScript>();
		// Of the three messages, only EnergyNotFull starts active.
		e.EnergyFilledText = B.Text("EnergyFull", p.transform, "Energy is full").gameObject;
		e.EnergyNotFilledText = B.Text("EnergyNotFull", p.transform, "Refill energy for 10 coins").gameObject;
		e.AdNotAvailableText = B.Text("AdNotAvailable", p.transform, "Video not available").gameObject;
		e.EnergyFilledText.SetActive(false);
		e.AdNotAvailableText.SetActive(false);
		// One AudioSource is shared by GetMoreEnergyScript and the older menu.
		e.energyRefillSound = mm.energyRefillSound = p.gameObject.AddComponent<AudioSource>();
		mmm.Energy = mm.Energy = p;
	}

	static void Health(Transform root)
	{
		mm.Health = B.Panel("HealthPanel", root);
		B.Text("HealthTitle", mm.Health.transform, "Refill health for 10 coins");
	}

	// The coin and cash offers (in-app purchases).
	static void Coins(Transform root)
	{
		var p = B.Panel("IAPScreen", root);
		var iap = p.gameObject.AddComponent<IAPScreenManager>();
		iap.CoinsPanel = B.Panel("CoinsOffer", p.transform);
		B.Text("CoinsOfferTitle", iap.CoinsPanel.transform, "Get more coins");
		iap.CashPanel = B.Panel("CashOffer", p.transform);
		B.Text("CashOfferTitle", iap.CashPanel.transform, "Get more cash");
		iap.CoinsButton = B.Panel("CoinsTab", p.transform, true);
		B.Text("CoinsTabLabel", iap.CoinsButton.transform, "Coins");
		iap.CashButton = B.Panel("CashTab", p.transform, true);
		B.Text("CashTabLabel", iap.CashButton.transform, "Cash");
		iap.IAPScreen = p;
		mmm.IAPScreen = mm.IAPScreen = p;
	}

	static void RateUsAndLevelUp(Transform root)
	{
		var r = B.Panel("RateUs", root);
		r.gameObject.AddComponent<AudioSource>();
		// RateUsScript is handed its own panel's mover.
		r.gameObject.AddComponent<RateUsScript>().self = r;
		B.Text("RateUsTitle", r.transform, "Enjoying the game? Rate us!");
		mmm.RateUs = mm.RateUs = r;
		var l = B.Panel("LevelUp", root);
		var s = l.gameObject.AddComponent<LevelUpScript>();
		B.Text("LevelUpTitle", l.transform, "Level up!");
		s._LevelNo = B.Text("Level", l.transform);
		s._LevelNoDuplicate = B.Text("LevelShadow", l.transform);
		// The shadow copy is disabled, and `show` lists only enabled Text, so the level number is
		// printed once.
		s._LevelNoDuplicate.enabled = false;
		s.levelUpReward = B.Text("Reward", l.transform);
		s.levelUpSound = l.gameObject.AddComponent<AudioSource>();
		mmm.LevelUp = mm.LevelUp = l;
	}

	// The first-run hints: the hand on the play button, and the free energy refill.
	static void Tutorials(Transform root)
	{
		var t = B.Add<Sniper3DMenuTutorialManager>("MenuTutorial", root);
		// Each hint is a Text under the tutorial that starts inactive. The helper returns its
		// transform.
		Transform Hint(string name, string text) { var h = B.Text(name, t.transform, text); h.gameObject.SetActive(false); return h.transform; }
		t.PlayButton = Hint("PlayHint", "Tap PLAY to start your first mission");
		t.LevelStart = Hint("StartHint", "Tap START");
		t.GunShop = Hint("GunShopHint", "Visit the gun shop");
		t.WeaponSwipe = Hint("WeaponSwipeHint", "Swipe to see the guns");
		t.WeaponBuy = Hint("WeaponBuyHint", "Buy a gun");
		t.WeaponSelect = Hint("WeaponSelectHint", "Equip the gun");
		t.LevelButton = mm.SwapOutBtn.transform;
		t.StartButton = B.Obj("StartButton", root).transform;

		var e = B.Add<EnergyRefillTutorial>("EnergyRefillTutorial", root);
		e.gameObject.AddComponent<AudioSource>();
		e.tutorialPanel = B.Obj("RefillTutorialPanel", e.transform);
		e.DescriptionText = B.Text("RefillHint", e.tutorialPanel.transform);
		e.tutorialPanel.SetActive(false);
		e.Hand = B.Obj("Hand", e.transform);
		e.energyRefillHighlight = B.Obj("RefillHighlight", e.transform);
		e.energyRefillHighlight.SetActive(false);
		// The refill label and coin icon go under the Energy panel, so mmm.Energy must already
		// exist.
		e.RefillButtonText = B.Text("RefillButtonLabel", mmm.Energy.transform, "10");
		e.RefillButtonGem = B.Obj("RefillCoinIcon", mmm.Energy.transform);
		e.EnergyRefillPosition = e.RefillButtonText.transform;
		e.ButtonsToDisable = new GameObject[0];
	}

	/// <summary>
	/// Returns the first new component of type T, in EngineHost.NewComponents order. It throws when
	/// there is none, so callers depend on the part order in Build.
	/// </summary>
	static T GameObjectOf<T>() where T : Component
	{
		foreach (var c in EngineHost.NewComponents) if (c is T t) return t;
		throw new InvalidOperationException("no " + typeof(T).Name);
	}
}
