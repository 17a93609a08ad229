// What the store puts in a mission scene: the buttons of the HUD's power-up offers (IAPScreenManager: packs and their
// rewarded videos), the special offer with its try-gun screen (GameplaySpecialOfferUIHandler), and the result screen's
// rewarded video that doubles the cash.
using UnityEngine;
using UnityEngine.UI;
using B = Build;

static class MissionOffers
{
	public static void Add(HudScript hud, LevelWinFail result)
	{
		Build.Add<LoadGunData>("GunData"); // the menu's stays when there is one
		var iap = B.Add<IAPScreenManager>("PowerUpOffers", hud.transform);
		iap.AdNotAvailableText = Hidden(B.Text("VideoNotAvailable", iap.transform, "Video not available"));
		Scenes.LeaveEmpty(iap, "CoinsPanel", "CashPanel", "CoinsButton", "CashButton", "IAPScreen", "FreePiercersButton", "CashSelected", "CoinsSelected");

		var offer = B.Panel("SpecialOffer", hud.transform).gameObject.AddComponent<GameplaySpecialOfferUIHandler>();
		var t = offer.transform;
		offer.panel = offer.GetComponent<AnimateTweenUsingPositionArray>();
		offer.winFailScript = result;
		offer.discountedPriceTitle = B.Text("OfferTitle", t);
		offer.GunName = B.Text("OfferGun", t);
		offer.descriptionText = B.Text("OfferDescription", t);
		offer.DiscountPercentage = B.Text("OfferDiscount", t);
		offer.OriginalPrice = B.Text("OfferPrice", t);
		offer.discountedPrice = B.Text("OfferDiscountedPrice", t);
		offer.Timer = B.Text("OfferEndsIn", t);
		B.Text("BuyWithCoinsButton", t, "BUY");
		B.Text("BuyWithMoneyButton", t, "BUY NOW");
		B.Text("NoThanksButton", t, "NO THANKS");
		offer.GunParent = B.Obj("OfferGuns", t);
		offer.GunsModels = Models(offer.GunParent.transform);
		offer.TryGunScreen = B.Panel("TryGunOffer", hud.transform);
		B.Text("TryGunTitle", offer.TryGunScreen.transform, "TRY THIS GUN ON YOUR NEXT ATTEMPT");
		offer.TryGunName = B.Text("TryGun", offer.TryGunScreen.transform);
		B.Text("TryButton", offer.TryGunScreen.transform, "TRY IT NOW");
		offer.tryGunModels = Models(offer.TryGunScreen.transform);
		var spare = B.Obj("Unused", t).transform; // the gun's stats: not shown
		spare.localPosition = B.Hidden;
		Scenes.Blanks(offer, spare, typeof(Text), typeof(Image));

		result.rewardedADBtn = B.Text("DoubleCashButton", result.MainScreen.transform, "WATCH A VIDEO: DOUBLE CASH").gameObject;
		result.AdNotAvailableText = Hidden(B.Text("VideoNotAvailable", result.MainScreen.transform, "Video not available"));
		result.RewardPopUp = B.Panel("RewardPopUp", result.transform);
		result.RewardPopUpText = B.Text("CashBonus", result.RewardPopUp.transform);
	}

	static GameObject Hidden(Text t)
	{
		t.gameObject.SetActive(false);
		return t.gameObject;
	}

	static GameObject[] Models(Transform parent)
	{
		var m = new GameObject[SingeltonBase<LoadGunData>.Instance.GunDataList.Count]; // one model a gun
		for (int i = 0; i < m.Length; i++) { m[i] = B.Obj("Gun" + (i + 1), parent); m[i].SetActive(false); }
		return m;
	}
}
