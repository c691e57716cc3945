/*
 * Drives the main menu through its screens and through the purchase, reward and level-select
 * flows, and defines GameTest, which resets the host before each test. Parallel runs are turned
 * off because every test uses the same static engine, PlayerPrefs and game statics. Menu actions
 * are sent by name with SendMessage, and results are read back from visibility, PlayerPrefs and
 * Game statics. The helpers Reward, Levels and Shop each start the menu and bring it to the state
 * their tests share.
 */
using System;
using System.Linq;
using System.Net;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new launch of the game on an empty scene.</summary>
public abstract class GameTest
{
	/// <summary>
	/// xUnit builds a new instance for every test, so Host.Fresh runs before each one.
	/// </summary>
	protected GameTest() => Host.Fresh();
}

public class MenuTests : GameTest
{
	[Fact]
	public void Menu_FirstLaunchLocksJetskisWalksTheScreensAndEscapeGoesBackWithTheMusic()
	{
		MENU_UNI uni = Program.StartMenu();
		// A first launch saves progress 1, leaves jetski 1 open and locks jetskis 2 to 5.
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.False(Locked(1));
		Assert.True(Enumerable.Range(2, 4).All(Locked));
		Assert.True(Shown("Menu1") && Shown("DailyOffer"));
		// move 1 goes forward one screen and move 2 goes back. The third screen hides its next
		// button.
		uni.gameObject.SendMessage("move", 1);
		Assert.True(Shown("Menu2") && !Shown("Menu1"));
		uni.gameObject.SendMessage("move", 1);
		Assert.True(Shown("Menu3") && !Shown("next"));
		uni.gameObject.SendMessage("move", 2);
		Assert.True(Shown("Menu2") && !Shown("Menu3"));
		Engine.Run(2f);
		// The music time is kept before Escape loads scene 0. Reopening scene 1 must resume at or
		// after that time.
		float music = uni.BGS.time;
		Engine.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Engine.SetKey(KeyCode.Escape, false);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Shown("UNI"));
		Host.Open(1);
		Engine.Step();
		Assert.True(Find("UNI").GetComponent<MENU_UNI>().BGS.time >= music);
	}

	[Fact]
	public void Menu_LaterLaunchKeepsPurchasesAndHidesTheOfferOnTheSameDay()
	{
		PlayerPrefs.SetInt("Level", 4);
		// Saving today's day count (days since DateTime.MinValue) marks the offer as already taken
		// today.
		PlayerPrefs.SetInt("Day", (DateTime.Now - DateTime.MinValue).Days);
		Program.StartMenu();
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.False(Locked(2));
		Assert.False(Shown("DailyOffer"));
	}

	static void Reward(bool network, ShowResult? video)
	{
		MENU_UNI uni = Program.StartMenu();
		// A local server, reached through http_proxy, decides whether the connection check
		// succeeds. Pointing the proxy at a closed port makes it fail.
		var server = Host.Serve();
		int port = network ? ((IPEndPoint)server.LocalEndpoint).Port : Host.ClosedPort();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		// With no result given, no video is made ready.
		if (video is ShowResult result) Advertisement.MakeReadyForTest(result);
		uni.gameObject.SendMessage("adButton");
		// The helper waits until the menu logs done or no connection, and the assert fails if
		// neither appears.
		Assert.True(Host.StepUntil(() => Engine.Logs.Contains("done") || Engine.Logs.Contains("no connection")));
		server.Stop();
	}

	[Fact]
	public void Reward_FinishedVideoPaysTwoHundredCoinsOncePerDay()
	{
		Reward(true, ShowResult.Finished);
		Assert.Equal(200, PlayerPrefs.GetInt("cns"));
		Assert.Equal((DateTime.Now - DateTime.MinValue).Days, PlayerPrefs.GetInt("Day"));
		Assert.False(Shown("DailyOffer"));
	}

	[Theory]
	[InlineData(false, ShowResult.Finished)]
	[InlineData(true, ShowResult.Skipped)]
	[InlineData(true, null)]
	public void Reward_NoConnectionNoVideoOrASkippedOnePaysNothingAndKeepsTheOffer(bool network, ShowResult? video)
	{
		Reward(network, video);
		Assert.Equal(0, PlayerPrefs.GetInt("cns"));
		Assert.True(Shown("DailyOffer"));
		Assert.Equal(0, PlayerPrefs.GetInt("Day"));
		Assert.Equal(!network, Engine.Logs.Contains("no connection"));
	}

	[Fact]
	public void Cars_StepThroughFiveCarsWithEndArrowsHiddenAndOnlyTheFirstTinted()
	{
		Program.StartMenu();
		GameObject m1 = Find("Menu1");
		Material[] faces = m1.GetComponent<control_selection>().faces;
		// Five forward moves from car 1 stop at car 5 and hide the right arrow. After 1.1 seconds
		// CAR5 is on the Stage.
		for (int i = 0; i < 5; i++) m1.SendMessage("move", 1);
		Engine.Run(1.1f);
		Assert.Equal(5, Game.CAR_no);
		Assert.Equal(Find("Stage").transform.position.ToString(), Find("CAR5").transform.position.ToString());
		Assert.False(m1.transform.FindChild("right").gameObject.activeSelf);
		// Five back moves return to car 1 and hide the left arrow. Only face 0 is tinted cyan, and
		// face 4 stays white.
		for (int i = 0; i < 5; i++) m1.SendMessage("move", 2);
		Assert.Equal(1, Game.CAR_no);
		Assert.False(m1.transform.FindChild("left").gameObject.activeSelf);
		Assert.Equal(Color.cyan, faces[0].color);
		Assert.Equal(Color.white, faces[4].color);
		m1.SendMessage("nextThing");
		Assert.True(Shown("Main") && !Shown("contrr1"));
	}

	[Fact]
	public void Paint_DraggingTheHueSliderRecoloursTheChosenCar()
	{
		MENU_UNI uni = Program.StartMenu();
		uni.gameObject.SendMessage("move", 1);
		Program.DragSlider("c1", 0.4f);
		Color face = Find("Menu2").GetComponent<control_bt>().faces[0].color;
		Color.RGBToHSV(face, out float h, out _, out _);
		// The hue is expected to be (x + 0.806757) / 1.6. For x 0.4 that is 1.206757 / 1.6, about
		// 0.754, and the same colour is stored in Game.CAR_COLORR.
		Assert.Equal((0.4 + 0.806757) / 1.6, h, 3);
		Assert.Equal(face, Game.CAR_COLORR);
	}

	/// <summary>
	/// c1 sets hue, c2 sets saturation and c3 sets value. The case positions map to 0, about 0.567,
	/// and 1.
	/// </summary>
	[Theory]
	[InlineData("c1", -0.806757f, 0)]
	[InlineData("c2", 0.1f, 1)]
	[InlineData("c3", 0.793243f, 2)]
	public void Paint_EachSliderMapsItsPositionToOneChannel(string slider, float x, int channel)
	{
		MENU_UNI uni = Program.StartMenu();
		uni.gameObject.SendMessage("move", 1);
		Material face = Find("Menu2").GetComponent<control_bt>().faces[0];
		// Starting from HSV 0.5, 0.5, 0.5 lets the test check that the following channel stays at
		// 0.5.
		face.color = Color.HSVToRGB(0.5f, 0.5f, 0.5f);
		Program.DragSlider(slider, x);
		Color.RGBToHSV(face.color, out float h, out float s, out float v);
		float[] hsv = { h, s, v };
		Assert.Equal((x + 0.806757) / 1.6, hsv[channel], 3);
		Assert.Equal(0.5, hsv[(channel + 1) % 3], 3);
		// A drag 5 units further is out of range and leaves the slider at x.
		Program.DragSlider(slider, x + 5f);
		Assert.Equal(Find(slider).transform.localPosition.x, x, 3);
	}

	static GameObject Levels(int progress)
	{
		// Progress is set after the menu starts. Two forward moves then reach the level carousel
		// on Menu3.
		MENU_UNI uni = Program.StartMenu();
		PlayerPrefs.SetInt("Level", progress);
		uni.gameObject.SendMessage("move", 1);
		uni.gameObject.SendMessage("move", 1);
		Engine.Step();
		return Find("Menu3");
	}

	static bool Lock(GameObject screen) => screen.transform.FindChild("LOCK").gameObject.activeSelf;

	[Fact]
	public void Levels_PlayingAnOpenLevelSavesItShowsTheAdAndLoadsTheNextScene()
	{
		GameObject m3 = Levels(3);
		// The next scene builder adds a number plate, so the entered name can be checked after
		// loading.
		Engine.SceneBuilder = i => Host.Add<tk2dTextMesh>("NumberPlate").gameObject.AddComponent<numberPlate>();
		Find("NameInput").GetComponent<UnityEngine.UI.InputField>().text = "ZEE 42";
		m3.SendMessage("OK_name");
		m3.SendMessage("move", 1);
		m3.SendMessage("move", 1);
		m3.SendMessage("play");
		// Playing open level 3 with progress 3 saves it and shows one interstitial.
		Assert.Equal(3, PlayerPrefs.GetInt("levelConditions"));
		Assert.Equal(1, TsAdsManager.interstitial.shows);
		UnityEngine.UI.Image fill = m3.GetComponent<LevelsScript>().image;
		float last = 0f;
		// The loading fill must never drop while scene 1 is loaded, and it must end above zero.
		while (Application.loadedLevel == 1)
		{
			Assert.True(fill.fillAmount >= last);
			last = fill.fillAmount;
			Engine.Step();
		}
		Assert.True(last > 0f);
		Engine.Step();
		Assert.Equal("ZEE 42", Find("NumberPlate").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void Levels_CarouselStaysWithinOneToEightAndLocksByTheWorldsProgress()
	{
		GameObject m3 = Levels(3);
		// Going back from level 1 stays at 1 and hides the left arrow. Nine forward moves stop at
		// 8 and hide the right arrow.
		m3.SendMessage("move", 2);
		Assert.Equal("1", Find("levelNumber").GetComponent<tk2dTextMesh>().text);
		Assert.False(Shown("lefti"));
		for (int i = 0; i < 9; i++) m3.SendMessage("move", 1);
		Assert.Equal("8", Find("levelNumber").GetComponent<tk2dTextMesh>().text);
		Assert.False(Shown("righti"));
		Assert.True(Lock(m3));
		// Five moves back reach level 3, which is open. Level 4 is locked, so playing it saves
		// nothing.
		for (int i = 0; i < 5; i++) m3.SendMessage("move", 2);
		Assert.False(Lock(m3));
		m3.SendMessage("move", 1);
		Assert.True(Lock(m3));
		m3.SendMessage("play");
		Engine.Run(1f);
		Assert.Equal(0, PlayerPrefs.GetInt("levelConditions"));
		// Switching to world 2 reads Level2. With 5 saved there, the next move shows an open level
		// and the one after shows a locked level.
		m3.SendMessage("worlds", 2);
		PlayerPrefs.SetInt("Level2", 5);
		m3.SendMessage("move", 1);
		Assert.False(Lock(m3));
		m3.SendMessage("move", 1);
		Assert.True(Lock(m3));
	}

	[Fact]
	public void Levels_AnEmptyNameIsRefused()
	{
		GameObject m3 = Levels(1);
		// An empty name is refused and the name canvas stays up.
		m3.SendMessage("OK_name");
		Assert.False(Game.entered_player_name);
		Assert.True(Shown("NameCanvas"));
	}

	[Fact]
	public void Levels1_LocksFollowTheWorldAndTheRingGrowsOneSegmentPerFourDegrees()
	{
		Program.StartMenu();
		PlayerPrefs.SetInt("Level", 2);
		GameObject levels = Scenes.Levels1().gameObject;
		Engine.Step();
		levels.SendMessage("Awake1");
		// The first child of each l object is active for a locked level. With progress 2 in world
		// 1, levels 1 and 2 are open and 3 to 8 are locked.
		bool[] locks = Enumerable.Range(1, 8).Select(i => Find("l" + i).transform.GetChild(0).gameObject.activeSelf).ToArray();
		Assert.Equal(new[] { false, false, true, true, true, true, true, true }, locks);
		Assert.True(Shown("jeti1") && !Shown("jeti2"));
		levels.SendMessage("move", 1);
		levels.SendMessage("play");
		Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
		// While scene 1 is still loaded, clones of rnd (1) follow the ring's angle at one per 4
		// degrees, plus or minus one. For example, z 340 means 20 degrees, so 4 to 6 clones are
		// allowed.
		for (Engine.Step(); Application.loadedLevel == 1; Engine.Step())
		{
			float z = Find("rnd (1)").transform.localEulerAngles.z, angle = z > 0f ? 360f - z : 0f;
			Assert.InRange(Engine.Count("rnd (1)(Clone)"), angle / 4f - 1f, angle / 4f + 1f);
		}
	}

	[Fact]
	public void Levels1_SecondWorldOpensItsFirstLevelAndTheGarageOpensTheJetShop()
	{
		Program.StartMenu();
		GameObject levels = Scenes.Levels1().gameObject;
		Engine.Step();
		// Setting world 2 before Awake1 creates Level2 progress 1, so only level 1 opens.
		Game.World_no = 2;
		levels.SendMessage("Awake1");
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
		Assert.False(Find("l1").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Find("l2").transform.GetChild(0).gameObject.activeSelf);
		// b_garage opens the shop on jetski 2, which is locked.
		levels.SendMessage("b_garage");
		Assert.True(Shown("Menu2"));
		Assert.Equal(2, Game.Jet_Ski_no);
		Assert.True(Shown("locker"));
	}

	[Fact]
	public void Levels2_ShowsEachLevelsTaskAndSceneThePaintedCarAndPlaysOnlyOpenLevels()
	{
		MENU_UNI uni = Program.StartMenu();
		PlayerPrefs.SetInt("Level", 2);
		uni.gameObject.SendMessage("move", 1);
		// The car is painted with c2 first, so the level screen's car colour can be compared with
		// the shop face.
		Program.DragSlider("c2", 0.4f);
		GameObject levels = Scenes.Levels2().gameObject;
		Engine.Step();
		levels.SendMessage("Awake1");
		Engine.Run(0.2f);
		Assert.Equal("CAR1(Clone)", Find("CAR_UNI").transform.GetChild(0).name);
		Assert.Equal(Find("UNI").transform.FindChild("Menu2").GetComponent<control_bt>().faces[0].color, Game.CAR_COLORR);
		// Two moves reach level 3, which has its own task text and scene sprite 2. It is locked at
		// progress 2, so playing it saves nothing.
		levels.SendMessage("move", 1);
		levels.SendMessage("move", 1);
		Assert.Equal("Level 3", Find("lvlx").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("DRIVE THE CAR AND PARK IT IN THE GARAGE FOR OIL CHANGE.", Find("story2").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(2, Find("scn").GetComponent<tk2dSprite>().spriteId);
		Assert.True(Lock(levels));
		levels.SendMessage("play");
		Assert.Equal(0, PlayerPrefs.GetInt("levelConditions"));
		// Going back to level 2 plays it, saves 2 and hides showCam.
		levels.SendMessage("move", 2);
		levels.SendMessage("play");
		Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
		Assert.False(Shown("showCam"));
	}

	[Fact]
	public void Levels2_AFreshSaveOpensLevelOne()
	{
		Program.StartMenu();
		// Saved progress of 0 still leaves level 1 open.
		PlayerPrefs.SetInt("Level", 0);
		GameObject levels = Scenes.Levels2().gameObject;
		Engine.Step();
		levels.SendMessage("Awake1");
		Assert.False(Lock(levels));
	}

	[Fact]
	public void Prefs_NothingIsLockedUntilSetFirstLocksAllButTheFirstJetskiAndWorldTwo()
	{
		// With nothing set, no jetski is locked and world 2 is open. setFIRST locks every jetski
		// except 1 and locks world 2, and unlock_jetski opens one jetski.
		var prefs = new prefs1();
		Assert.False(prefs.check_jetski_locked(3) || prefs.check_world2());
		prefs.setFIRST();
		Assert.False(prefs.check_jetski_locked(1));
		Assert.True(prefs.check_jetski_locked(5) && prefs.check_world2());
		prefs.unlock_jetski(5);
		Assert.False(prefs.check_jetski_locked(5));
		// Because world 2 is locked, control_worlds.Awake1 shows LOCK.
		Host.Add<control_worlds>("Menu3");
		Host.Obj("LOCK", Find("Menu3"));
		Find("Menu3").GetComponent<control_worlds>().Awake1();
		Assert.True(Shown("LOCK"));
	}

	static GameObject Shop()
	{
		MENU_UNI uni = Program.StartMenu();
		// bound(1) brings up the shop screen, Menu2.
		uni.bound(1);
		return Find("Menu2");
	}

	[Fact]
	public void Shop_LockedJetskisShowTheirPriceAndStatsAndTooFewCoinsBuyNothing()
	{
		GameObject shop = Shop();
		// Prices and top-speed bar widths of jetskis 2 to 5, in order.
		int[] prices = { 500, 1500, 3000, 5000 };
		float[] top = { 0.6f, 0.7f, 0.8f, 1f };
		for (int i = 0; i < 4; i++)
		{
			shop.SendMessage("move", 1);
			Assert.True(Shown("locker") && Shown("purchaser") && !Shown("next"));
			Assert.Equal(prices[i], panel_purchase.cash);
			Assert.Equal(top[i], Find("top").GetComponent<tk2dClippedSprite>().ClipRect.width, 3);
		}
		// Going back to the 3000 jetski opens the purchase panel at the origin. 2999 coins is one
		// short, so the jetski stays locked and the coins are kept.
		shop.SendMessage("move", 2);
		shop.SendMessage("B_purchase");
		Engine.Run(1.1f);
		Assert.Equal("3000", Find("price").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(Vector3.zero.ToString(), Find("panel_purchase").transform.localPosition.ToString());
		PlayerPrefs.SetInt("cns", 2999);
		Find("panel_purchase").SendMessage("B_buy");
		Assert.True(Locked(4));
		Assert.Equal(2999, PlayerPrefs.GetInt("cns"));
	}

	[Fact]
	public void Shop_EnoughCoinsUnlockTheJetskiAndCloseThePanel()
	{
		GameObject shop = Shop();
		shop.SendMessage("move", 1);
		shop.SendMessage("B_purchase");
		// 700 coins buys the 500 jetski, leaving 200, closing the panel and showing next.
		PlayerPrefs.SetInt("cns", 700);
		Find("panel_purchase").SendMessage("B_buy");
		Engine.Run(1.1f);
		Assert.False(Locked(2));
		Assert.True(Locked(3));
		Assert.Equal(200, PlayerPrefs.GetInt("cns"));
		Assert.True(!Shown("locker") && Shown("next"));
		Assert.NotEqual(Vector3.zero.ToString(), Find("panel_purchase").transform.localPosition.ToString());
	}
}
