/*
 * Boots the menu and checks its slide-in, the rate and exit-dialog buttons, the ad set-up Boot
 * logs, and the banner and full-screen ad calls. Results are read from host show lines and
 * Engine.Events. TsAdsManager's static banner, FirstTimeFlag and Advertisement.Ready are set or
 * read directly.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuAndAdsTests
{
	/// <summary>
	/// The exact event line logged when the game's store page opens.
	/// </summary>
	const string Store = "open market://details?id=com.example.cooking";

	[Fact]
	public void MenuSlidesInThenPlayOpensLevelOne()
	{
		Play.Boot();
		Play.Do("wait 1");
		// At 1 s play is still at x 9; by 3.1 s it has reached 3.56.
		Assert.StartsWith("play at (9.00, 0.63)", Play.Show("play"));
		Play.Do("wait 2.1");
		Assert.StartsWith("title at (-2.44, 1.13)", Play.Show("title"));
		Assert.StartsWith("play at (3.56, 0.63)", Play.Show("play"));
		Assert.StartsWith("rate at (4.14, -1.00)", Play.Show("rate"));
		Play.Do("click play", "wait 0.1");
		Assert.Equal(new[] { "sound click", "level 1" }, Engine.Events.GetRange(Engine.Events.Count - 2, 2));
		Assert.NotNull(GameObject.Find("knife"));
		Play.NoErrors();
	}

	[Fact]
	public void RateOpensTheStoreExceptWhileTheExitDialogIsUp()
	{
		Play.Boot();
		Play.Do("wait 3.1", "click rate");
		Assert.Equal(1, Play.Count(Store));
		// While the exit dialog is up rate opens nothing; after no and 2 s it works again.
		Play.Do("key escape", "wait 2", "click rate");
		Assert.Equal(1, Play.Count(Store));
		Play.Do("click no", "wait 2", "click rate");
		Assert.Equal(2, Play.Count(Store));
	}

	[Fact]
	public void ExitDialogComesInGoesBackAndYesQuits()
	{
		Play.Boot();
		Play.Do("wait 3.1", "key escape", "wait 2");
		Assert.StartsWith("d at (0.16, 0.00)", Play.Show("d"));
		Assert.True(GameManager.Instance.b_ExitDialogEnable);
		Play.Do("click no", "wait 2");
		Assert.StartsWith("d at (7.16, 0.00)", Play.Show("d"));
		Assert.False(GameManager.Instance.b_ExitDialogEnable);
		Play.Do("key escape", "wait 2");
		// Run returns false for click yes, and quit is the newest event.
		Assert.False(Host.Run("click yes"));
		Assert.Equal("quit", Engine.Events[Engine.Events.Count - 1]);
	}

	[Fact]
	public void AdsAreSetUpOncePerProcessAndTheBannerHidesAndShows()
	{
		Play.Boot();
		Assert.Equal(new[] { "level 0", "ad banner loaded sample-banner-id Bottom child-directed", "ad banner shown",
			"ad interstitial loaded sample-interstitial-id child-directed", "ad unity initialised sample-unity-id",
			"ad chartboost cached Default" }, Engine.Events);
		// Reloading scene 0 adds just one event, so the ads are not set up again.
		Play.Do("load 0", "wait 1");
		Assert.Equal(7, Engine.Events.Count);
		TsAdsManager.HideAdmob();
		Assert.False(TsAdsManager.banner.Shown);
		TsAdsManager.VisibleAdmob();
		Assert.True(TsAdsManager.banner.Shown);
	}

	[Fact]
	public void BannerGoesOnTopWhenThePositionSaysTop()
	{
		Play.Boot();
		// Clearing FirstTimeFlag lets the added ads2 manager put the banner at Top within one
		// frame.
		TsAdsManager.FirstTimeFlag = false;
		new GameObject("ads2").AddComponent<TsAdsManager>().BannerPosition = AMPosition.Top;
		Play.Do("wait 0.1");
		Assert.Equal(AdPosition.Top, TsAdsManager.banner.Position);
	}

	[Fact]
	public void FullScreenAdsInTheLevels()
	{
		Play.Level(2);
		Play.Do("wait 0.1");
		Assert.Equal(1, Play.Count("ad interstitial shown"));
		Play.Do("load 3", "wait 0.1");
		Assert.Equal(2, Play.Count("ad interstitial loaded sample-interstitial-id child-directed"));
		// With Unity Ads not ready ShowUnityAd shows an interstitial instead; once ready it shows
		// the Unity ad.
		Advertisement.Ready = false;
		TsAdsManager.ShowUnityAd();
		Assert.Equal(2, Play.Count("ad interstitial shown"));
		Advertisement.Ready = true;
		TsAdsManager.ShowUnityAd();
		Assert.Equal(1, Play.Count("ad unity shown"));
	}

	[Fact]
	public void MoreGamesOpensThePublisherPageExceptWhileTheExitDialogIsUp()
	{
		Play.Boot();
		TsAdsManager.LoadMoreFun();
		Assert.Equal(1, Play.Count("open market://search?q=pub:Sample Publisher C"));
		// With the exit dialog up LoadMoreFun opens nothing.
		Play.Do("key escape");
		TsAdsManager.LoadMoreFun();
		Assert.Equal(1, Play.Count("open market://search?q=pub:Sample Publisher C"));
	}
}
