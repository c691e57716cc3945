/*
 * Checks the ad manager and several small scene effect scripts. Each test builds a scene with
 * Scenes, advances it with Engine.Step or Engine.Run, and then reads TsAdsManager statics, logged
 * lines, the last opened page and object transforms. The ad tests show three things: a second
 * set-up call keeps the first banner, a ready video replaces the interstitial, and nothing opens
 * while the exit dialog flag is set. The effects test runs many scripts together and ends by
 * checking that reopening a scene still leaves one background-sound controller.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Program;

public class AdsAndEffectsTests : GameTest
{
	[Fact]
	public void Ads_SetUpOnceThenShowAndOpenTheStore()
	{
		Scenes.Ads(AMPosition.Top, AccountName.SelvaLin, GameType.Game2D);
		Engine.Step();
		BannerView banner = TsAdsManager.banner;
		Assert.True(banner.visible && banner.request.childDirected);
		Assert.Contains("Chartboost interstitial cached", Engine.Logs);
		Scenes.Ads(AMPosition.Bottom, AccountName.JalvaNex, GameType.Game3D);
		Engine.Step();
		// A second set-up with different settings must leave the same banner object, so the banner
		// is created only once per launch.
		Assert.Same(banner, TsAdsManager.banner);
		TsAdsManager.HideAdmob();
		Assert.False(banner.visible);
		TsAdsManager.ShowAdmobInterstitial();
		TsAdsManager.ShowChartboost();
		Assert.Equal(1, TsAdsManager.interstitial.shows);
		Assert.Contains("Chartboost interstitial shown", Engine.Logs);
		TsAdsManager.RateUs();
		// Opened() returns the last page the game opened. RateUs goes to the app's store page and
		// LoadMoreFun goes to a publisher search.
		Assert.Equal("market://details?id=com.example.driving", Opened());
		TsAdsManager.LoadMoreFun();
		Assert.Equal("market://search?q=pub:Sample Publisher Six", Opened());
	}

	/// <summary>
	/// Top placement with the 2D genre expects a child-directed request. Bottom placement with the
	/// 3D genre expects an ordinary one.
	/// </summary>
	[Theory]
	[InlineData(AMPosition.Top, GameType.Game2D, AdPosition.Top, true)]
	[InlineData(AMPosition.Bottom, GameType.Game3D, AdPosition.Bottom, false)]
	public void Ads_BannerPositionAndChildDirectedRequestFollowTheSettings(AMPosition setting, GameType genre, AdPosition position, bool childDirected)
	{
		Scenes.Ads(setting, AccountName.BrataLio, genre);
		Engine.Step();
		Assert.Equal(position, TsAdsManager.banner.position);
		Assert.Equal(childDirected, TsAdsManager.interstitial.request.childDirected);
	}

	[Fact]
	public void Ads_AVideoPlaysWhenReadyElseTheInterstitialShows()
	{
		Scenes.Ads(AMPosition.Top, AccountName.BrataLio, GameType.Game3D);
		Engine.Step();
		// No video is ready yet, so ShowUnityAd falls back to the interstitial and the show count
		// becomes 1.
		TsAdsManager.ShowUnityAd();
		Assert.Equal(1, TsAdsManager.interstitial.shows);
		ShowResult? seen = null;
		Advertisement.MakeReadyForTest(ShowResult.Finished);
		TsAdsManager.ShowUnityAd(new ShowOptions { resultCallback = r => seen = r });
		Assert.Equal(ShowResult.Finished, seen);
		// The count stays at 1, so the ready video was played instead of the interstitial, not as
		// well as it.
		Assert.Equal(1, TsAdsManager.interstitial.shows);
	}

	[Fact]
	public void Ads_NothingOpensWhileTheExitDialogIsUpOrForAnUnlistedAccount()
	{
		// 7 is cast to AccountName to give an account value outside the listed ones, so
		// LoadMoreFun has nothing to open.
		Scenes.Ads(AMPosition.Top, (AccountName)7, GameType.Game3D);
		Engine.Step();
		TsAdsManager.LoadMoreFun();
		Assert.Equal("nothing", Opened());
		// Once the exit dialog flag is set, RateUs must also open nothing.
		Game.b_ExitDialogEnable = true;
		TsAdsManager.RateUs();
		Assert.Equal("nothing", Opened());
	}

	[Fact]
	public void Effects_ScriptsRunOnTheirObjects()
	{
		BgSoundController first = Scenes.Effects();
		GameObject bicycle = Find("bicycle");
		Engine.Step();
		Engine.Run(1f);
		Assert.Equal(new Vector3(30f, 45f, 181.174f).ToString(), Find("pedalFoot").transform.eulerAngles.ToString());
		// The bike has no forward input yet, so the pedal copies a speed of zero and its angle
		// must not change over the next half second.
		Assert.Equal(0f, Find("pedal").GetComponent<LoopRotate_X>().speed);
		float still = Find("pedal").transform.localEulerAngles.x;
		Engine.Run(0.5f);
		Assert.Equal(still, Find("pedal").transform.localEulerAngles.x);
		// Forward input lets the bike gain speed, and the pedal's rotate speed then follows the
		// bike's speed.
		bicycle.GetComponent<BikeControl>().accelFwd = 1f;
		Engine.Run(4.3f);
		// The cloud moves at -3 units per second of game time, and the background texture offset
		// moves at 0.1 per second. Both are measured from time zero.
		Assert.Equal(-3f * Time.time, Find("cloud").transform.position.x, 3);
		Assert.InRange(Find("fan").transform.localEulerAngles.z, 1f, 89f);
		Assert.Equal(90f, Find("slide").transform.localEulerAngles.y, 1);
		// By this time the slide has turned to 90 degrees and its SlideEffect component has been
		// removed.
		Assert.Null(Find("slide").GetComponent<SlideEffect>());
		Assert.Equal(45f, Find("pointer").transform.eulerAngles.y, 1);
		Assert.Equal(Find("target").transform.position.ToString(), Find("followCam").transform.position.ToString());
		Assert.Equal(1f, Find("btn2").transform.localScale.x);
		Assert.Equal(0.1f * Time.time, Find("bg").GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex").x, 3);
		Assert.True(bicycle.transform.position.z > 10f);
		Assert.Equal(bicycle.GetComponent<BikeControl>().speed, Find("pedal").GetComponent<LoopRotate_X>().speed);
		Assert.NotEqual(still, Find("pedal").transform.localEulerAngles.x);
		Assert.Equal(new[] { "Abe", "Max", "Zed" }, Enumerable.Range(0, 3).Select(i => Find("RANDOMT").transform.GetChild(i).name));
		Assert.True(Find("crate").GetComponent<MeshCollider>() != null && Find("barrel").GetComponent<Animation>() == null);
		Material bg = Find("bg").GetComponent<Renderer>().sharedMaterial;
		// Deactivating the background resets the shared material's texture offset to zero, so the
		// scroll does not stay in the material.
		Find("bg").SetActive(false);
		Assert.Equal(0f, bg.GetTextureOffset("_MainTex").x);
		// Reopening a scene with a builder that adds another BgSound object must still leave one
		// instance, and it must be the first controller.
		Engine.SceneBuilder = i => Host.Add<BgSoundController>("BgSound");
		Host.Open(2);
		Engine.Step();
		Assert.Equal(1, Engine.Count("BgSound"));
		Assert.Same(first, BgSoundController.Instance);
	}
}
