/*
 * Checks the ad and purchase scripts through the scene host: when ads are requested, which
 * networks the test screen asks for, how bought bundles add coins and block ads, and how store
 * JSON is read. Each ad check reads the list AdsManager.Shown after stepping or pressing.
 */
using UnityEngine;
using Xunit;

public class AdsTests : Scene {
	[Fact]
	public void AdCallerAsksBannerAndInterstitialAfterOneScaledSecond() {
		Run(Make<AdCaller>());
		// 0.9 s is just short of the one-second delay and 0.2 s more passes it, so the first check
		// sees nothing and the second sees both ads.
		Host.Run(0.9f);
		Assert.Empty(AdsManager.Shown);
		Host.Run(0.2f);
		Assert.Equal(new[] { "banner", "admob interstitial" }, AdsManager.Shown);
		Host.Reset();
		// With time scale zero, even five seconds bring no ad, so the delay runs on scaled time.
		Time.timeScale = 0;
		Run(Make<AdCaller>());
		Host.Run(5);
		Assert.Empty(AdsManager.Shown);
	}

	[Fact]
	public void AdTestScreenButtonsAskEachNetwork() {
		Run(Make<NewBehaviourScript>());
		foreach (string label in new[] { "Admob Interstial", "leadbolt", "hyzape" }) {
			Host.Press(label);
			Host.Step();
		}
		Assert.Equal(new[] { "banner", "admob interstitial", "leadbolt interstitial", "heyzap interstitial" }, AdsManager.Shown);
	}

	[Fact]
	public void BuyCreditsBundlesOnlyWhenTheStoreAnswersPaidAndTheThirdBlocksAds() {
		var shop = Run(Make<InappPurchases>());
		shop.Buy("cash_bundle1");
		Assert.Equal(0, PlayerPrefs.GetInt("totalCoins"));
		InAppBilling.AnswerPaid(true);
		// As running totals, the three bundles add 5000, 12000 and 30000 coins.
		int[] totals = { 5000, 17000, 47000 };
		for (int i = 0; i < 3; i++) {
			shop.Buy("cash_bundle" + (i + 1));
			Assert.Equal(totals[i], PlayerPrefs.GetInt("totalCoins"));
		}
		Assert.Equal("yes", PlayerPrefs.GetString("adsBlock"));
		AdsManager.ShowBanner();
		Assert.Empty(AdsManager.Shown);
		// An inactive shop adds nothing, so the total stays at 47000.
		shop.gameObject.SetActive(false);
		shop.Buy("cash_bundle1");
		Assert.Equal(47000, PlayerPrefs.GetInt("totalCoins"));
	}

	[Fact]
	public void SkuDetailsAndPurchaseResultAreReadFromJson() {
		var skus = INABSkuDetail.listPurchases("""
			[{"itemType": "inapp", "productId": "cash_bundle1", "type": "inapp", "title": "Cash", "price": "$0.99", "description": "5000 coins"},
			 {"itemType": "subs", "productId": "vip"}]
			""");
		Assert.Equal(2, skus.Count);
		Assert.True(skus[0].isInApp() && !skus[0].isSubscription() && skus[1].isSubscription());
		Assert.Equal(("cash_bundle1", "inapp", "Cash", "$0.99", "5000 coins"), (skus[0].sku, skus[0].type, skus[0].title, skus[0].price, skus[0].description));
		// A field missing from the JSON comes back null.
		Assert.True(skus[1].sku == "vip" && skus[1].title == null);
		var result = INABVerification.extractResult("""{"data": "{\"orderId\":\"1\"}", "signature": "c2ln"}""");
		Assert.Equal(("{\"orderId\":\"1\"}", "c2ln"), (result.purchaseData, result.signature));
	}
}
