// The start: plays Unity's part for one job of the game. It builds the job's scene (Scenes.cs),
// drives what a player does (button messages, pointer and mouse input, contacts, frames) and prints
// what the game did, read back from the game's own state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each key is a job name accepted as the first command-line argument. The value is the routine
	/// that builds that job's scene, drives it and prints what the game did.
	/// </summary>
	static readonly Dictionary<string, Action> Jobs = new Dictionary<string, Action>
	{
		["menu"] = Menu, ["reward"] = Reward, ["cars"] = Cars, ["paint"] = Paint, ["levels"] = Levels,
		["levels1"] = Levels1, ["levels2"] = Levels2, ["shop"] = Shop, ["parking"] = Parking,
		["delivery"] = Delivery, ["route"] = Route, ["crash"] = Crash, ["crane"] = Crane, ["cement"] = Cement,
		["dig"] = Dig, ["stunt"] = Stunt, ["ads"] = Ads, ["effects"] = Effects,
	};

	/// <summary>
	/// Only the first argument is used; anything after it is ignored. With no argument it prints
	/// the usage and returns 0. With an unknown job name it prints the same usage but returns 1. A
	/// known job such as "shop" runs and returns 0.
	/// </summary>
	public static int Main(string[] args)
	{
		if (args.Length == 0 || !Jobs.ContainsKey(args[0]))
		{
			Console.WriteLine("usage: dotnet run --project example -- <job>");
			Console.WriteLine("jobs: " + string.Join(" ", Jobs.Keys));
			return args.Length == 0 ? 0 : 1;
		}
		Jobs[args[0]]();
		return 0;
	}

	static void Say(string line) => Console.WriteLine(line);

	/// <summary>
	/// GameObject.Find returns only active objects, so this gives null both for a missing object
	/// and for one the game has deactivated.
	/// </summary>
	public static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>
	/// Shown is true only for an active object. Most reports use it to tell whether a panel, button
	/// or camera is currently visible.
	/// </summary>
	public static bool Shown(string name) => Find(name) != null;

	/// <summary>
	/// Pos, like Local, dereferences the result of Find, so it throws if the object is hidden or
	/// absent. Callers only use them on objects they expect to be shown.
	/// </summary>
	static string Pos(string name) => Find(name).transform.position.ToString();

	/// <summary>
	/// Local gives the position relative to the parent. It is used to see whether a sliding panel
	/// has moved in or out.
	/// </summary>
	public static string Local(string name) => Find(name).transform.localPosition.ToString();

	/// <summary>
	/// PlayerPrefs.GetInt gives 0 for a key that was never stored, so a fresh start reads 0 for
	/// unset progress or coins.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	public static GameManager Game => GameManager.Instance;

	/// <summary>
	/// A new prefs1 is made on every call, so the answer always comes from whatever is stored at
	/// that moment.
	/// </summary>
	public static bool Locked(int jetski) => new prefs1().check_jetski_locked(jetski);

	/// <summary>Starts the game on the menu scene, build index 1.</summary>
	public static MENU_UNI StartMenu()
	{
		// Only build index 1 gets the menu scene; opening any other index builds nothing while
		// this builder is set. Later jobs replace it to add their own scene-2 objects.
		Engine.SceneBuilder = i => { if (i == 1) Scenes.Menu(); };
		Host.Open(1);
		// The run happens before UNI is looked up; the lookup throws if UNI is not active by then.
		Engine.Run(1.1f);
		return Find("UNI").GetComponent<MENU_UNI>();
	}

	static void Menu()
	{
		// Every scenario starts with Host.Fresh(). Jobs that try several cases (Parking, Delivery,
		// Crash, Cement, Ads) call it again before each case.
		Host.Fresh();
		MENU_UNI uni = StartMenu();
		// The second part prints "locked" only when both jetski 2 and jetski 5 are locked; 3 and 4
		// are not checked.
		Say($"first launch: Level {Pref("Level")}, jetski 1 {(Locked(1) ? "locked" : "open")}, jetskis 2-5 {(Locked(2) && Locked(5) ? "locked" : "open")}");
		Say($"new day: daily offer shown {Shown("DailyOffer")}");
		Say($"Menu1 (car choice) shown {Shown("Menu1")}, CAR{Game.CAR_no} on stage at {Pos("CAR" + Game.CAR_no)}");
		// SendMessage calls "move" on every component of UNI that has it. In these jobs 1 steps
		// forward a page and 2 steps back, as the following prints show.
		uni.gameObject.SendMessage("move", 1);
		Engine.Run(1.1f);
		Say($"move(1): Menu2 (paint) shown {Shown("Menu2")}, Menu1 shown {Shown("Menu1")}, back button {Shown("back")}");
		uni.gameObject.SendMessage("move", 1);
		Engine.Run(0.5f);
		Say($"move(1): Menu3 (levels) shown {Shown("Menu3")}, next button {Shown("next")}, level {Find("levelNumber").GetComponent<tk2dTextMesh>().text}");
		uni.gameObject.SendMessage("move", 2);
		Engine.Run(1f);
		Say($"move(2): back on Menu2 {Shown("Menu2")}, Menu3 shown {Shown("Menu3")}");
		// The music position is captured before Escape, so the final print can compare it with
		// where the reopened menu resumes.
		float music = uni.BGS.time;
		// The key is held for exactly one step and then released, so the game sees Escape in a
		// single frame only.
		Engine.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Engine.SetKey(KeyCode.Escape, false);
		Say($"Escape: scene {Application.loadedLevel} loaded, menu gone {!Shown("UNI")}; music was at {music:F2} s");
		// The scene builder set in StartMenu is still in place, so reopening index 1 builds the
		// menu again.
		Host.Open(1);
		Engine.Step();
		Say($"menu opened again: music resumes at {Find("UNI").GetComponent<MENU_UNI>().BGS.time:F2} s, Level still {Pref("Level")}");
	}

	static void Reward()
	{
		Host.Fresh();
		MENU_UNI uni = StartMenu();
		// Pointing http_proxy at a loopback port with nothing listening makes the game's
		// connection check fail, which gives the "no connection" branch.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Host.ClosedPort());
		Say("network down (http_proxy points at a closed loopback port):");
		uni.gameObject.SendMessage("adButton");
		// Stepping stops as soon as either outcome appears in the log, so the print that follows
		// reports whichever one came first.
		Host.StepUntil(() => Engine.Logs.Contains("no connection") || Engine.Logs.Contains("done"));
		Say($"  game says \"{(Engine.Logs.Contains("no connection") ? "no connection" : "done")}\", offer shown {Shown("DailyOffer")}, day stored {Pref("Day")}, coins {Pref("cns")}");
		var server = Host.Serve();
		// The proxy now points at the port the listener actually bound, taken from its
		// LocalEndpoint, so the same button press gets an answer this time.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		Say("network up (http_proxy points at a server on 127.0.0.1):");
		uni.gameObject.SendMessage("adButton");
		Host.StepUntil(() => Engine.Logs.Contains("done"));
		// The stored day is compared with the whole days elapsed since DateTime.MinValue. For
		// example, a stored value equal to today's count prints True.
		Say($"  game says \"{(Engine.Logs.Contains("done") ? "done" : "no connection")}\", offer shown {Shown("DailyOffer")}, day stored {Pref("Day") == (DateTime.Now - DateTime.MinValue).Days}, reward used today {Pref("DayBool")}");
		Say($"  video ready {Advertisement.IsReady()}: no video played, coins {Pref("cns")}");
		// The listener is stopped once the job has finished using it.
		server.Stop();
	}

	static void Cars()
	{
		Host.Fresh();
		StartMenu();
		GameObject m1 = Find("Menu1");
		// faces holds one material per car, with index 0 for car 1. The later print compares the
		// first two entries.
		Material[] faces = m1.GetComponent<control_selection>().faces;
		Say($"car 1 on stage at {Pos("CAR1")}, left arrow {Shown("left")}, HUD material car1 {faces[0].color}");
		// The walk makes five forward moves and then four back, so the arrow states at the far end
		// and on the way back both get printed.
		foreach (int id in new[] { 1, 1, 1, 1, 1, 2, 2, 2, 2 })
		{
			m1.SendMessage("move", id);
			Engine.Run(1.1f);
			int car = Game.CAR_no;
			// Transform.FindChild is used because it also finds children that are inactive;
			// GameObject.Find would miss a hidden arrow.
			Say($"move({id}): car {car}, CAR{car} at {Pos("CAR" + car)}, left arrow {m1.transform.FindChild("left").gameObject.activeSelf}, right arrow {m1.transform.FindChild("right").gameObject.activeSelf}");
		}
		Say($"only the first car tinted its HUD: car1 {faces[0].color}, car2 {faces[1].color}");
		m1.SendMessage("nextThing");
		Say($"nextThing: tk2dCamera Main shown {Shown("Main")}, contrr1 shown {Shown("contrr1")}");
	}

	/// <summary>Presses the mouse on a garage slider, drags it to screen x and lets go.</summary>
	public static void DragSlider(string slider, float screenX)
	{
		// The slider is found before the mouse moves. The mouse is put at the given screen x with
		// y and z at 0, and that is where the drag reads it.
		GameObject c = Find(slider);
		Engine.SetMouse(new Vector3(screenX, 0f, 0f));
		// Down and Drag go first, one frame passes while the button is still held, and only then
		// comes Up, in the order a real drag has.
		c.SendMessage("OnMouseDown");
		c.SendMessage("OnMouseDrag");
		Engine.Step();
		c.SendMessage("OnMouseUp");
	}

	static void Paint()
	{
		Host.Fresh();
		MENU_UNI uni = StartMenu();
		uni.gameObject.SendMessage("move", 1);
		Engine.Run(1.1f);
		// The material is chosen by CAR_no - 1, so car 1 reads faces[0]. The same Material object
		// is read again after each drag.
		Material face = Find("Menu2").GetComponent<control_bt>().faces[Game.CAR_no - 1];
		Say($"garage: CAR{Game.CAR_no} on stage at {Pos("CAR" + Game.CAR_no)}, colour {face.color}");
		// The fourth drag sends c1 to x 5, well beyond the first drag's 0.4, to show what the hue
		// slider does past its end.
		foreach (var (slider, x, what) in new[] { ("c1", 0.4f, "hue"), ("c2", -0.4f, "saturation"), ("c3", 0.6f, "value"), ("c1", 5f, "hue, past the slider's end") })
		{
			DragSlider(slider, x);
			// The car colour is converted to HSV so the print can show which single channel each
			// slider changed.
			Color.RGBToHSV(face.color, out float h, out float s, out float v);
			// Color.Equals compares all four components exactly, so any difference from CAR_COLORR
			// prints False.
			Say($"drag {slider} to {x} ({what}): slider at {Local(slider)}, car colour {face.color} = HSV({h:F3}, {s:F3}, {v:F3}), CAR_COLORR follows {Game.CAR_COLORR.Equals(face.color)}");
		}
	}

	static void Levels()
	{
		Host.Fresh();
		MENU_UNI uni = StartMenu();
		// Level is set after the menu has started and before the levels page opens, so the page
		// reads progress 3 when it first draws.
		PlayerPrefs.SetInt("Level", 3);
		// This replaces the menu builder. Opening scene 2 now adds a NumberPlate text mesh with a
		// numberPlate component, which the last print of this job reads.
		Engine.SceneBuilder = i => { if (i == 2) Host.Add<tk2dTextMesh>("NumberPlate").gameObject.AddComponent<numberPlate>(); };
		// The two moves are sent without running time between them, which takes the menu straight
		// through to Menu3.
		uni.gameObject.SendMessage("move", 1);
		uni.gameObject.SendMessage("move", 1);
		Engine.Run(0.5f);
		GameObject m3 = Find("Menu3");
		string text = Find("levelNumber").GetComponent<tk2dTextMesh>().text;
		Say($"world 1, progress Level 3: level {text} lock {m3.transform.FindChild("LOCK").gameObject.activeSelf}");
		// Seven moves forward and three back. Each print shows the level text, the LOCK child and
		// whether the side arrows are shown.
		foreach (int id in new[] { 1, 1, 1, 1, 1, 1, 1, 2, 2, 2 })
		{
			m3.SendMessage("move", id);
			Say($"move({id}): level {Find("levelNumber").GetComponent<tk2dTextMesh>().text}, lock {m3.transform.FindChild("LOCK").gameObject.activeSelf}, left {Shown("lefti")}, right {Shown("righti")}");
		}
		m3.SendMessage("play");
		Engine.Run(1f);
		Say($"play on locked level 5: levelConditions {Pref("levelConditions")}, scene {Application.loadedLevel}");
		// Switching to world 2 and then stepping back once shows what the page draws against the
		// Level2 progress value.
		m3.SendMessage("worlds", 2);
		m3.SendMessage("move", 2);
		Say($"world 2 (Level2 {Pref("Level2")}): level {Find("levelNumber").GetComponent<tk2dTextMesh>().text} lock {m3.transform.FindChild("LOCK").gameObject.activeSelf}");
		m3.SendMessage("worlds", 1);
		m3.SendMessage("move", 2);
		// The input field is taken before OK_name, since the name panel may be hidden afterwards
		// and Find would then return null.
		InputField name = Find("NameInput").GetComponent<InputField>();
		m3.SendMessage("OK_name");
		Say($"OK_name with an empty name: name panel shown {Shown("NameCanvas")}, player name {Game.player_name}");
		name.text = "ZEE 42";
		m3.SendMessage("OK_name");
		Say($"OK_name with \"ZEE 42\": name panel shown {Shown("NameCanvas")}, player name {Game.player_name}");
		m3.SendMessage("play");
		Say($"play on open level 3: levelConditions {Pref("levelConditions")}, interstitial shows {TsAdsManager.interstitial.shows}");
		Image fill = m3.GetComponent<LevelsScript>().image;
		float last = -1f;
		// The loop steps until a scene other than 1 loads. The fill is printed only when it has
		// changed and the loading canvas is shown; the assignment inside the interpolation updates
		// last.
		while (Application.loadedLevel == 1)
		{
			Engine.Step();
			if (Application.loadedLevel == 1 && fill.fillAmount != last && Shown("LoadingCanvas")) Say($"  loading: fill {last = fill.fillAmount:F2}");
		}
		// One more step runs after the switch, before the number plate is read.
		Engine.Step();
		Say($"scene {Application.loadedLevel} loaded: number plate reads {Find("NumberPlate").GetComponent<tk2dTextMesh>().text}");
	}

	/// <summary>
	/// This gives one character per level button l1 to l8: "X" when its first child is active, "-"
	/// otherwise. For example, two open levels give "--XXXXXX".
	/// </summary>
	static string Locks() => string.Concat(Enumerable.Range(1, 8).Select(i => Find("l" + i).transform.GetChild(0).gameObject.activeSelf ? "X" : "-"));

	static void Levels1()
	{
		Host.Fresh();
		StartMenu();
		PlayerPrefs.SetInt("Level", 2);
		// The levels screen is built on top of the running menu scene, so b_garage below can still
		// reach the menu's Menu2.
		LevelsScript1 levels = Scenes.Levels1();
		Engine.Step();
		GameObject go = levels.gameObject;
		// World_no is set before Awake1 is sent again, so the locks and world sprite are redrawn
		// for that world.
		Game.World_no = 2;
		go.SendMessage("Awake1");
		Say($"world 2: locks l1-l8 {Locks()} (Level2 {Pref("Level2")}), world sprite {go.transform.GetChild(0).GetComponent<tk2dSprite>().spriteId}, jeti2 shown {Shown("jeti2")}");
		Game.World_no = 1;
		go.SendMessage("Awake1");
		Say($"world 1: locks l1-l8 {Locks()} (Level {Pref("Level")}), world sprite {go.transform.GetChild(0).GetComponent<tk2dSprite>().spriteId}, jeti1 shown {Shown("jeti1")}, goRight shown {Shown("goRight")}");
		go.SendMessage("b_garage");
		Engine.Run(1.1f);
		Say($"b_garage: jet shop shown {Shown("Menu2")}, jetski {Game.Jet_Ski_no} on stage at {Pos("jet" + Game.Jet_Ski_no)}, locker shown {Shown("locker")}");
		// Two moves forward from the first level reach level 3, which is locked at progress 2. One
		// move back then reaches level 2, which plays.
		go.SendMessage("move", 1);
		go.SendMessage("move", 1);
		go.SendMessage("play");
		Say($"play on locked level 3: levelConditions {Pref("levelConditions")}");
		go.SendMessage("move", 2);
		go.SendMessage("play");
		Say($"play on level 2: levelConditions {Pref("levelConditions")}");
		while (Application.loadedLevel == 1)
		{
			Engine.Step();
			// The ring segments are counted by their clone name. A line is printed only while
			// scene 1 is still loaded and at least one segment exists.
			int segments = Engine.Count("rnd (1)(Clone)");
			if (Application.loadedLevel == 1 && segments > 0)
				Say($"  loading {Find("perc").GetComponent<tk2dTextMesh>().text}: ring of {segments} segments, last at {Find("rnd (1)").transform.localEulerAngles.z:F0} degrees");
		}
		Say($"scene {Application.loadedLevel} loaded");
	}

	static void Levels2()
	{
		Host.Fresh();
		MENU_UNI uni = StartMenu();
		PlayerPrefs.SetInt("Level", 4);
		GameObject m1 = Find("Menu1");
		// Two car-choice moves and two slider drags happen first, so the levels screen opens with
		// a car other than the first and a custom colour.
		m1.SendMessage("move", 1);
		m1.SendMessage("move", 1);
		uni.gameObject.SendMessage("move", 1);
		Engine.Run(1.1f);
		DragSlider("c2", 0.4f);
		DragSlider("c1", 0.4f);
		// The level screen is built and stepped once before Awake1, which is sent again
		// afterwards.
		LevelsScript2 levels = Scenes.Levels2();
		Engine.Step();
		GameObject go = levels.gameObject;
		go.SendMessage("Awake1");
		Engine.Run(0.2f);
		Transform preview = Find("CAR_UNI").transform;
		Say($"car {Game.CAR_no} chosen and painted: preview under CAR_UNI {preview.GetChild(0).name} ({preview.childCount} car), CAR_COLORR {Game.CAR_COLORR}");
		tk2dSprite scn = Find("scn").GetComponent<tk2dSprite>();
		// i runs from 0 to 5: the first print shows the starting level and each later pass moves
		// forward once, six levels in all.
		for (int i = 0; i <= 5; i++)
		{
			if (i > 0) go.SendMessage("move", 1);
			Say($"{Find("lvlx").GetComponent<tk2dTextMesh>().text}: \"{levels.story.text}\", sprite {scn.spriteId}, lock {go.transform.FindChild("LOCK").gameObject.activeSelf}");
		}
		go.SendMessage("play");
		Say($"play on locked level 6: levelConditions {Pref("levelConditions")}");
		go.SendMessage("move", 2);
		go.SendMessage("move", 2);
		go.SendMessage("play");
		Say($"play on level 4: levelConditions {Pref("levelConditions")}, showCam shown {Shown("showCam")}");
		tk2dClippedSprite fill = Find("fillIt").GetComponent<tk2dClippedSprite>();
		// Engine.Step is the loop's increment, so the width is checked after every frame until the
		// scene changes. Only changed widths are printed.
		for (float last = -1f; Application.loadedLevel == 1; Engine.Step())
			if (fill.ClipRect.width != last) Say($"  loading: fill {last = fill.ClipRect.width:F2}");
		Say($"scene {Application.loadedLevel} loaded");
	}

	static void Shop()
	{
		Host.Fresh();
		MENU_UNI uni = StartMenu();
		// bound is called directly rather than through SendMessage to open the jetski shop.
		uni.bound(1);
		Engine.Run(1.1f);
		GameObject shop = Find("Menu2");
		// Six jetskis are visited. Each stat is shown as the width of its clipped bar, printed as
		// three values such as "0.4/0.7/0.2".
		for (int i = 1; i <= 6; i++)
		{
			if (i > 1) shop.SendMessage("move", 1);
			Engine.Run(1.1f);
			string bars = string.Join("/", new[] { "acc", "top", "handl" }.Select(b => Find(b).GetComponent<tk2dClippedSprite>().ClipRect.width.ToString("F1")));
			// The price is read only when the current jetski is locked; an open one prints 0.
			Say($"jetski {Game.Jet_Ski_no} at {Pos("jet" + Game.Jet_Ski_no)}: stats {bars}, locked {Locked(Game.Jet_Ski_no)}, locker {Shown("locker")}, purchaser {Shown("purchaser")}, price {(Locked(Game.Jet_Ski_no) ? panel_purchase.cash : 0)}, right arrow {shop.transform.FindChild("right").gameObject.activeSelf}");
		}
		// Three moves back, with a single run after them, decide which jetski is current for the
		// purchase test.
		foreach (int i in new[] { 2, 2, 2 }) shop.SendMessage("move", i);
		Engine.Run(1.1f);
		// When that jetski is already open there is no purchase button, so the job ends here.
		if (!Shown("purchaser"))
		{
			Say($"jetski {Game.Jet_Ski_no} is open: no purchase button");
			return;
		}
		shop.SendMessage("B_purchase");
		Engine.Run(1.1f);
		GameObject panel = Find("panel_purchase");
		Say($"B_purchase on jetski {Game.Jet_Ski_no}: panel at {Local("panel_purchase")}, price reads {Find("price").GetComponent<tk2dTextMesh>().text}");
		// B_buy is pressed with whatever coin count the fresh start left. The print shows the
		// coins, the lock and the panel position afterwards.
		panel.SendMessage("B_buy");
		Engine.Run(1.1f);
		Say($"B_buy with {Pref("cns")} coins: jetski {Game.Jet_Ski_no} locked {Locked(Game.Jet_Ski_no)}, panel at {Local("panel_purchase")}, coins {Pref("cns")}");
		panel.SendMessage("B_close");
		Engine.Run(1.1f);
		Say($"B_close: panel at {Local("panel_purchase")}");
	}

	/// <summary>
	/// The bar is reported three ways: the game's filling value, the clip width of the sprite
	/// called "bar", and the alpha of BgBar.
	/// </summary>
	static string Bar() => $"bar {GameManager.Instance.filling:F2} (clip {Find("bar").GetComponent<tk2dClippedSprite>().ClipRect.width:F2}), BgBar alpha {Find("BgBar").GetComponent<tk2dSprite>().color.a:F0}";

	static void Parking()
	{
		// Level 1 and level 8 are played from a fresh start each. Level 8 ends on the Win panel,
		// the others on LevelComplete.
		foreach (int level in new[] { 1, 8 })
		{
			Host.Fresh();
			Host.Progress(level, level);
			BarFillingScript_point spot = Scenes.Parking();
			Engine.Step();
			Say($"level {level}, spot at {Pos("SPOT")}:");
			// Only level 1 checks a single tire: it enters, enters again as a duplicate, then
			// leaves, with the bar printed each time.
			if (level == 1)
			{
				Engine.Enter(Find("tire1"), spot.gameObject);
				Engine.Step();
				Say($"  tire1 in: {Bar()}");
				Engine.Enter(Find("tire1"), spot.gameObject);
				Engine.Step();
				Say($"  tire1 in again: {Bar()}");
				Engine.Exit(Find("tire1"), spot.gameObject);
				Engine.Step();
				Say($"  tire1 out: {Bar()}");
			}
			// At most five stops are driven. The loop ends early once GAME_OVER_ONCE is set.
			for (int stop = 0; Game.GAME_OVER_ONCE == false && stop < 5; stop++)
			{
				// All of the spot's tires enter at once, with no step in between, before the bar
				// is printed.
				foreach (GameObject tire in spot.tires) Engine.Enter(tire, spot.gameObject);
				Say($"  four tires in: bar {Game.filling:F2}");
				Engine.Run(1.1f);
				Say(Game.win ? $"  level complete: Level {Pref("Level")}, win {Game.win}, car kinematic {Find("CAR").GetComponent<Rigidbody>().isKinematic}"
					: $"  next stop {Game.next_stop}: spot moved to {Pos("SPOT")}, {Bar()}, car kinematic {Find("CAR").GetComponent<Rigidbody>().isKinematic}");
			}
			string panel = level == 8 ? "Win" : "LevelComplete";
			// Two waits, 10 s and then 3.5 s more, show where the end panel sits at each point.
			Engine.Run(10f);
			Say($"  10 s later: {panel} at {Local(panel)}");
			Engine.Run(3.5f);
			Say($"  14 s later: {panel} at {Local(panel)}, ARROW__ shown {Shown("ARROW__")}, {Bar()}");
		}
	}

	static void Delivery()
	{
		// Levels 3 and 8 are each played from a fresh start.
		foreach (int level in new[] { 3, 8 })
		{
			Host.Fresh();
			Host.Progress(level, level);
			GameObject truck = Scenes.Delivery();
			GameObject point = Find("DeliveryPoint");
			Engine.Step();
			Say($"level {level}, zeeTruck at {Pos("zeeTruck")}:");
			// Col2 enters twice and then leaves once, to show how a repeated contact is counted.
			Engine.Enter(Find("Col1"), point);
			Engine.Enter(Find("Col2"), point);
			Engine.Enter(Find("Col2"), point);
			Engine.Step();
			Say($"  Col1 and Col2 in (Col2 twice): {Bar()}");
			Engine.Exit(Find("Col2"), point);
			Engine.Step();
			Say($"  Col2 out: {Bar()}");
			// Up to two passes are made. The truck is moved onto the point before all four corners
			// enter.
			for (int pass = 0; pass < 2 && !Game.win; pass++)
			{
				truck.transform.position = point.transform.position;
				for (int i = 1; i <= 4; i++) Engine.Enter(Find("Col" + i), point);
				Engine.Step();
				// Two steps run before the print, so the game has reacted to all four contacts.
				Engine.Step();
				Say($"  four corners in: {Bar()}, truck kinematic {truck.GetComponent<Rigidbody>().isKinematic}, Loading at {Local("Loading")}, truck at {Pos("zeeTruck")}");
				Engine.Run(2.6f);
				Say(Game.win ? $"  level complete: Level {Pref("Level")}, {(level == 8 ? "Win" : "LevelComplete")} at {Local(level == 8 ? "Win" : "LevelComplete")}"
					: $"  reload pass done: Loading at {Local("Loading")}, truck drivable {!truck.GetComponent<Rigidbody>().isKinematic}, {Bar()}");
				// Every corner leaves at the end of a pass, so the next pass starts with none of
				// them inside.
				for (int i = 1; i <= 4; i++) Engine.Exit(Find("Col" + i), point);
			}
		}
	}

	/// <summary>Holds a touch button down or lets it go, as the event system does.</summary>
	public static void Hold(string button, bool down)
	{
		// The handlers are called directly with a fresh PointerEventData, the way the event system
		// would call them on a press or release.
		Controller_bike_zee b = Find(button).GetComponent<Controller_bike_zee>();
		if (down) b.OnPointerDown(new PointerEventData()); else b.OnPointerUp(new PointerEventData());
	}

	static void Route()
	{
		Host.Fresh();
		Host.Progress(4, 4);
		Locations_move_script_with_packages route = Scenes.BikeRoute();
		// The package settings are written after the scene is built but before any frame runs, so
		// the level starts with them.
		route.packs_game = true;
		route.packs_wanted = 2;
		route.packs_position_index = 2;
		GameObject bike = Find("BIKE");
		Say($"bike spawned at {Pos("BIKE")}, start_pos {route.start_pos.position}");
		Engine.Run(0.7f);
		Say($"level 4 starts: bike at {Pos("BIKE")}, packages shown {Find("PACKS").transform.GetChild(0).gameObject.activeSelf}/{Find("PACKS").transform.GetChild(1).gameObject.activeSelf}/{Find("PACKS").transform.GetChild(2).gameObject.activeSelf}, marker at {Pos("MARKER")}");
		Hold("Forward", true);
		Vector3 marker = Find("MARKER").transform.position;
		// Keys are z distances: once the bike's z reaches 15 it touches pack1, and at 30 it
		// touches pack2.
		var packs = new Dictionary<float, GameObject> { [15f] = Find("pack1"), [30f] = Find("pack2") };
		bool faded = false, passedPackPoint = false;
		// The loop stops after 15 s in 1/30 s steps, or sooner once ROUTE is gone.
		for (float t = 0f; t < 15f && Shown("ROUTE"); t += 1f / 30f)
		{
			Engine.Step();
			float z = bike.transform.position.z;
			// A pack is entered only while it is still active, so each one is hit at most once.
			foreach (var p in packs.Where(p => z >= p.Key && p.Value.activeSelf).ToList())
			{
				Engine.Enter(bike, p.Value);
				Say($"  bike at z {z:F1} hits {p.Value.name}: packages {Locations_move_script_with_packages.packs_current}/2, {p.Value.name} shown {p.Value.activeSelf}");
			}
			// This prints once, the first time the bike passes z 26 holding fewer than 2 packages.
			if (!passedPackPoint && z > 26f && Locations_move_script_with_packages.packs_current < 2)
			{
				passedPackPoint = true;
				Say($"  bike passes the package checkpoint with {Locations_move_script_with_packages.packs_current}/2 packages: marker still at {Pos("MARKER")}");
			}
			// The fade is reported only once, on the first frame its alpha is exactly 1.
			if (!faded && Find("Fade").GetComponent<tk2dSprite>().color.a == 1f)
			{
				faded = true;
				Say($"  fade at z {z:F1}: bike frozen {bike.GetComponent<Rigidbody>().isKinematic}, control {bike.GetComponent<BikeControl>().activeControl}");
			}
			// A change in the marker's z is treated as a reached checkpoint. The new position is
			// saved so the next change can be detected.
			if (Shown("MARKER") && Find("MARKER").transform.position.z != marker.z)
			{
				marker = Find("MARKER").transform.position;
				Say($"  checkpoint reached at z {z:F1}: marker moves to {marker}");
			}
		}
		Engine.Run(0.2f);
		Say($"last checkpoint: level passed, Level {Pref("Level")}, route removed {!Shown("ROUTE")}, touch controls hidden {!Shown("RCCCanvas")}, B_PAUSE {Game.B_PAUSE}");
		Engine.Run(1.5f);
		Say($"LevelComplete at {Local("LevelComplete")}");
	}

	static string Over() => $"GameOver at {Local("GameOver")}, gameover {Game.gameover}, timeScale {Time.timeScale}, audio paused {AudioListener.pause}";

	static void Crash()
	{
		Host.Fresh();
		GameObject car = Scenes.Crash();
		Engine.Step();
		// The road is touched before the biker, so the report shows what the game does after both
		// contacts.
		Engine.Enter(car, Find("road"));
		Engine.Enter(car, Find("biker"));
		Engine.Run(1.5f);
		Say($"CAR hits road and biker: {Over()}");
		Engine.Enter(car, Find("wall"));
		Engine.Run(1.5f);
		Say($"CAR hits wall: {Over()}, car kinematic {car.GetComponent<Rigidbody>().isKinematic}, control {car.GetComponent<BikeControl>().activeControl}, touch pad alpha {Find("touchPad").GetComponent<Image>().color.a}");

		// Each crash case starts from a fresh state and a newly built scene.
		Host.Fresh();
		car = Scenes.Crash();
		Engine.Step();
		Engine.Enter(Find("sir"), Find("water"));
		Engine.Run(1.5f);
		Say($"sir in water: drowned, {Over()}, car kinematic {car.GetComponent<Rigidbody>().isKinematic}, control {car.GetComponent<BikeControl>().activeControl}");

		Host.Fresh();
		GameObject ship = Scenes.Crash("SHIP");
		Engine.Step();
		Engine.Enter(ship, Find("wall"));
		Engine.Run(1.5f);
		Say($"SHIP hits wall: ship crash, {Over()}, ship kinematic {ship.GetComponent<Rigidbody>().isKinematic}");

		Host.Fresh();
		car = Scenes.Crash();
		Engine.Step();
		// The car first leaves the fire after 1 s. Then it enters again and stays 3 s, to compare
		// the two outcomes.
		Engine.Enter(car, Find("fire"));
		Engine.Run(1f);
		Engine.Exit(car, Find("fire"));
		Engine.Run(2f);
		Say($"CAR leaves the fire after 1 s: {Over()}");
		Engine.Enter(car, Find("fire"));
		Engine.Run(3f);
		Say($"CAR stays in the fire 2 s: {Over()}");

		Host.Fresh();
		car = Scenes.Crash();
		// The tag is set before the first frame, so the scene's code sees a car tagged Player from
		// the start.
		car.tag = "Player";
		Engine.Step();
		Engine.Enter(car, Find("WATER"));
		Engine.Run(1.5f);
		// A camera with no player car prints "nothing" instead of throwing.
		Say($"CAR in deep WATER: camera follows {Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar?.name ?? "nothing"}, {Over()}");

		Host.Fresh();
		Scenes.Crash();
		Engine.Step();
		Engine.Enter(Find("codeX500"), Find("wreck"));
		Engine.Run(1.5f);
		Say($"codeX500 hits the wreck: camera follows {Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar?.name ?? "nothing"}, {Over()}");
	}

	static void Crane()
	{
		Host.Fresh();
		Host.Progress(2, 2);
		crane_picker hook = Scenes.Crane();
		GameObject controls = Find("crane_controls_"), crane = Find("CRANE");
		Engine.Step();
		// state_ switches to crane control. The toggle is checked again 1.1 s later.
		controls.SendMessage("state_");
		Say($"state_: crane camera {Shown("CraneCam")}, drive camera {Shown("DriveCam")}, toggle shown {Shown("state")}");
		Engine.Run(1.1f);
		Say($"1 s later: toggle shown {Shown("state")}");
		crane.SendMessage("crane_rotate_X");
		Engine.Run(2f);
		crane.SendMessage("stop_rotation");
		// The top's angle is read as soon as stop_rotation is sent; the print compares it with the
		// angle 1 s later.
		float y = Find("CRANE_TOP").transform.eulerAngles.y;
		Engine.Run(1f);
		Say($"crane turned 2 s and stopped: top at y {y:F1} (1 s later {Find("CRANE_TOP").transform.eulerAngles.y:F1}), darrow shown {Shown("darrow")}");
		crane.SendMessage("crane_right");
		Engine.Run(0.5f);
		crane.SendMessage("crane_stopp");
		Say($"trolley right 0.5 s then stop: local z {Find("TROLLEY").transform.localPosition.z:F1}");
		controls.SendMessage("basic_up");
		controls.SendMessage("increaseRope");
		Engine.Run(3f);
		Say($"arm up and rope out: arm y {Find("ARM").transform.localEulerAngles.y:F1}, rope {Find("ARM").transform.localScale.y:F2}");
		// Four parts are picked. For the first one the hook also touches it before var_on, to show
		// a touch outside the pick window.
		for (int i = 0; i < 4; i++)
		{
			GameObject part = hook.PARTS_SOURCE[i];
			if (i == 0)
			{
				Engine.Enter(hook.gameObject, part);
				Engine.Run(0.1f);
				// With no parent the print shows "none" instead of throwing.
				Say($"hook touches part1 outside the pick window: parent {part.transform.parent?.name ?? "none"}");
			}
			// var_on is sent before each touch, which opens the pick window for that part.
			controls.SendMessage("var_on");
			Engine.Enter(hook.gameObject, part);
			Engine.Run(0.1f);
			Say($"pick window, hook touches {part.name}: parent {part.transform.parent.name}, marker at {Pos("CRANE_PARTS")}");
			Engine.Run(2f);
			// Touching PARTS, the marker, is what fills the part's destination slot.
			Engine.Enter(hook.gameObject, hook.PARTS);
			Engine.Run(0.1f);
			Say($"hook at the marker: slot{i + 1} shown {hook.PARTS_DESTINATION[i].activeSelf}, {part.name} shown {part.activeSelf}");
		}
		Engine.Run(4.1f);
		Say($"4 s later: level passed, Level {Pref("Level")}, crane controls shown {Shown("crane_controls_")}, marker shown {Shown("CRANE_PARTS")}");
		Engine.Run(1.6f);
		Say($"LevelComplete at {Local("LevelComplete")}");
	}

	/// <summary>
	/// A cement particle object that is no longer active prints "gone" instead of its playing
	/// state.
	/// </summary>
	static string Particles() => string.Join("/", new[] { "cement1", "cement2", "cement3" }.Select(p => Shown(p) ? Find(p).GetComponent<ParticleSystem>().isPlaying.ToString() : "gone"));

	static void Cement()
	{
		// Level 2 and level 7 are each played from a fresh start. Only level 7 goes on to the
		// roller stage.
		foreach (int level in new[] { 2, 7 })
		{
			Host.Fresh();
			Host.Progress(level, level);
			cement_veh_controller controls = Scenes.Cement();
			Engine.Step();
			Say($"level {level}: cement camera {Shown("camera_cement")}, particles playing {Particles()}, sand at y {controls.sand.transform.localPosition.y:F2}");
			controls.gameObject.SendMessage("cement_on");
			Engine.Run(1.6f);
			Say($"  cement on: particles playing {Particles()}, sand rising, at y {controls.sand.transform.localPosition.y:F3}");
			controls.gameObject.SendMessage("cement_off");
			// The height is read right after cement_off, so the later print can show whether the
			// sand kept moving.
			float y = controls.sand.transform.localPosition.y;
			Engine.Run(1f);
			Say($"  cement off: particles playing {Particles()}, sand stopped at y {y:F3} (1 s later {controls.sand.transform.localPosition.y:F3})");
			controls.gameObject.SendMessage("cement_on");
			Engine.Run(4f);
			Say($"  cement on again: sand at y {controls.sand.transform.localPosition.y:F2}, particles {Particles()}, drum scale {controls.transform.GetChild(0).localScale}");
			if (level == 2)
				Say($"  level passed: Level {Pref("Level")}, cement camera {Shown("camera_cement")}");
			else
			{
				Engine.Run(0.6f);
				Say($"  roller stage: vehicle {Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.name}, floor7 shown {Shown("floor7")}, cement controls shown {Shown("cement_controls")}, marker at {Pos("MARKER")}, Level {Pref("Level")}");
			}
		}
	}

	static void Dig()
	{
		Host.Fresh();
		Host.Progress(5, 5);
		digging_ dig = Scenes.Dig();
		GameObject bucket = Find("BUCKET"), arm = Find("basic4");
		Engine.Step();
		Say($"speed label \"0\": rollers scroll {Find("roller1").GetComponent<repeattex>().scrollSpeed}/{Find("roller2").GetComponent<repeattex>().scrollSpeed}");
		// The speed label is set to "12" so the rollers can be seen following it.
		Find("KMH Label").GetComponent<Text>().text = "12";
		Engine.Run(1f);
		Say($"speed label \"12\": rollers scroll {Find("roller1").GetComponent<repeattex>().scrollSpeed}/{Find("roller2").GetComponent<repeattex>().scrollSpeed}, roller1 offset {Find("roller1").GetComponent<repeattex>().offset:F2}");
		// This first contact happens with the arm at rest, so it shows what the count does when
		// the arm is not lowered.
		Engine.Enter(bucket, dig.gameObject);
		Engine.Step();
		Say($"bucket in the dig area with the arm raised: scoops {digging_.cnt_index}");
		for (int i = 0; i < 3; i++)
		{
			// The arm is tipped to -30 on x before the bucket enters, and put back to identity
			// before dumping.
			arm.transform.localRotation = Quaternion.Euler(-30f, 0f, 0f);
			Engine.Enter(bucket, dig.gameObject);
			Engine.Step();
			Engine.Step();
			Say($"scoop {i + 1} (arm at x {arm.transform.eulerAngles.x:F0}): piece{i + 1} in the bucket {dig.piece[i].transform.parent.name == "BUCKET"}, plane{i + 1} gone {!Shown("plane" + (i + 1))}");
			arm.transform.localRotation = Quaternion.identity;
			Engine.Enter(bucket, Find("DUMP"));
			Engine.Exit(bucket, Find("DUMP"));
			Say($"dump {i + 1}: piece{i + 1} at {dig.piece[i].transform.position}, mud scale {Find("MUD").transform.localScale.x}");
			// 2.1 s passes between scoops before the next one starts.
			Engine.Run(2.1f);
		}
		Say($"three scoops dumped: Level {Pref("Level")}, excavator controls shown {Shown("exa_contr")}");
		// Each rock is hit once, and the print tells apart one that sank from one that was
		// destroyed.
		foreach (string rock in new[] { "rock1", "rock2" })
		{
			Engine.Enter(Find("EXCAVATOR"), Find(rock));
			Engine.Step();
			Say($"excavator hits {rock}: {(Shown(rock) ? $"sunk to y {Pos(rock)}, collider {Find(rock).GetComponent<MeshCollider>() != null}" : "destroyed")}");
		}
	}

	static void Stunt()
	{
		Host.Fresh();
		GameObject jet = Scenes.Stunt();
		Engine.Step();
		Engine.Enter(jet, Find("SLOWMO"));
		// timeScale is read with no frame run after the contact.
		Say($"JETSKI in the slow-motion zone: timeScale {Time.timeScale}");
		Engine.Exit(jet, Find("SLOWMO"));
		Engine.Run(1f);
		Say($"out, 1 s later: timeScale {Time.timeScale}");
		Engine.Run(1f);
		Say($"out, 2 s later: timeScale {Time.timeScale}");
		Engine.Enter(jet, Find("RAMP"));
		Engine.Run(0.1f);
		Say($"JETSKI on the ramp: stunt camera {Shown("CameraX")}, tiles pass through {Find("Tile1").GetComponent<BoxCollider>().isTrigger}");
		// y 20 is below the 30 threshold named in the print, and y 35 further on is above it.
		jet.transform.position = new Vector3(7f, 20f, 3f);
		Engine.Run(1.5f);
		Say($"jump below y 30: rotated to x {jet.transform.localEulerAngles.x:F1}, Dome under it at {Pos("Dome")}");
		jet.transform.position = new Vector3(7f, 35f, 3f);
		Engine.Step();
		Say($"back above y 30: tiles solid {!Find("Tile1").GetComponent<BoxCollider>().isTrigger}");
		Engine.Run(1.1f);
		Say($"1 s later: stunt camera {Shown("CameraX")}");
		Engine.Enter(Find("car"), Find("BRIDGE_TRIGGER"));
		Engine.Run(2.1f);
		Say($"car at the bridge: bridge at x {Find("BRIDGE").transform.eulerAngles.x:F1}");
		Engine.Exit(Find("car"), Find("BRIDGE_TRIGGER"));
		Engine.Run(2.1f);
		Say($"car gone: bridge at x {Find("BRIDGE").transform.eulerAngles.x:F1}");
	}

	/// <summary>
	/// This takes the last log line starting with "OpenURL" and drops its first 8 characters, the
	/// word plus one separator. It gives "nothing" when no such line exists.
	/// </summary>
	public static string Opened() => Engine.Logs.LastOrDefault(l => l.StartsWith("OpenURL"))?.Substring(8) ?? "nothing";

	static void Ads()
	{
		Host.Fresh();
		Scenes.Ads(AMPosition.Top, AccountName.BrameFen, GameType.Game2D);
		Engine.Step();
		Say($"setup: banner at {TsAdsManager.banner.position}, shown {TsAdsManager.banner.visible}, child-directed request {TsAdsManager.banner.request.childDirected}, chartboost cached {Engine.Logs.Contains("Chartboost interstitial cached")}");
		// A second manager is set up with different settings, to show whether the banner keeps its
		// first position.
		Scenes.Ads(AMPosition.Bottom, AccountName.JalvaNex, GameType.Game3D);
		Engine.Step();
		Say($"second manager in a later scene: banner still at {TsAdsManager.banner.position}");
		TsAdsManager.HideAdmob();
		Say($"HideAdmob: banner shown {TsAdsManager.banner.visible}");
		TsAdsManager.VisibleAdmob();
		TsAdsManager.ShowAdmobInterstitial();
		Say($"VisibleAdmob, ShowAdmobInterstitial: banner shown {TsAdsManager.banner.visible}, interstitial shows {TsAdsManager.interstitial.shows}");
		TsAdsManager.ShowUnityAd();
		Say($"ShowUnityAd with no video ready: interstitial shows {TsAdsManager.interstitial.shows}");
		TsAdsManager.ShowChartboost();
		Say($"ShowChartboost: shown {Engine.Logs.Contains("Chartboost interstitial shown")}");
		TsAdsManager.RateUs();
		Say($"RateUs opens {Opened()}");
		TsAdsManager.LoadMoreFun();
		Say($"LoadMoreFun (BrameFen) opens {Opened()}");
		// The log is cleared so Opened reports only what opens while the exit dialog is up.
		Engine.Logs.Clear();
		Game.b_ExitDialogEnable = true;
		TsAdsManager.RateUs();
		TsAdsManager.LoadMoreFun();
		Say($"exit dialog up: RateUs and LoadMoreFun open {Opened()}");

		Host.Fresh();
		// 7 is cast to AccountName to try a value that is not one of the named accounts.
		Scenes.Ads(AMPosition.Bottom, (AccountName)7, GameType.Game3D);
		Engine.Step();
		TsAdsManager.LoadMoreFun();
		Say($"account 7 (unlisted), bottom banner: banner at {TsAdsManager.banner.position}, child-directed {TsAdsManager.banner.request.childDirected}, LoadMoreFun opens {Opened()}");
	}

	static string Angles(string name) => Find(name).transform.localEulerAngles.ToString();

	static string Scale(string name) => Find(name).transform.localScale.ToString();

	/// <summary>
	/// sharedMaterial is read so that getting the offset does not create a material instance.
	/// </summary>
	static string Offset(string name) => Find(name).GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex").ToString();

	static void Effects()
	{
		Host.Fresh();
		BgSoundController bgs = Scenes.Effects();
		// The bicycle's forward acceleration is set before the first frame, so its speed and the
		// pedals are already moving by the first report.
		Find("bicycle").GetComponent<BikeControl>().accelFwd = 1f;
		Engine.Step();
		// The second pass runs 5.5 s on top of the first 0.25 s, so the same effects are printed
		// early and late.
		foreach (float t in new[] { 0.25f, 5.5f })
		{
			Engine.Run(t);
			Say($"after {Time.time:F2} s:");
			Say($"  ArrowEffect scale {Scale("arrow")}, ScaleBtnEffect {Scale("btn1")}, ScaleBtnEffect1 (paused) {Scale("btn2")}, ScaleBtnEffect555 {Scale("btn3")}");
			Say($"  ButtonEffect tilt {Angles("button")}, Rotation {Angles("wheel")}, LoopRotate {Angles("spinner")}, LoopRotateZee {Angles("spinnerZee")}, moveTOO {Angles("fan")}, SlideEffect {Angles("slide")} (running {Find("slide").GetComponent<SlideEffect>() != null})");
			Say($"  DownArrowEffect at {Pos("downArrow")}, LeftArrowEffect at {Pos("leftArrow")}, ScrollScript at {Pos("cloud")}");
			Say($"  ArrowLookAt faces {Angles("pointer")}, SmoothFollowzee at {Pos("followCam")}, SmoothFollow_rotate faces {Angles("lookCam")}");
			Say($"  BlinkEffect alpha {Find("blink").GetComponent<tk2dSprite>().color.a}, randomize_color_everysec {Find("crowd").GetComponent<SkinnedMeshRenderer>().material.name}, change_mats {Find("npcBody").GetComponent<SkinnedMeshRenderer>().material.name}");
			Say($"  bgScrollling offset {Offset("bg")}, repeattex offset {Offset("belt")}, particles playing {Find("collision").GetComponent<ParticleSystem>().isPlaying}/{Find("partical1").GetComponent<ParticleSystem>().isPlaying} at order {Find("collision").GetComponent<Renderer>().sortingOrder}");
			Say($"  bicycle speed {Find("bicycle").GetComponent<BikeControl>().speed:F1}, pedal speed {Find("pedal").GetComponent<LoopRotate_X>().speed:F1}, pedal turn {Angles("pedal")}, pedal_straight {Find("pedalFoot").transform.eulerAngles}");
			Say($"  animation_drop_garbage dhakan1 {Angles("dhakan1")}, dhakan2 {Angles("dhakan2")}");
			Say($"  SortMyWayZee RANDOMT children {string.Join(" ", Enumerable.Range(0, Find("RANDOMT").transform.childCount).Select(i => Find("RANDOMT").transform.GetChild(i).name))}");
		}
		Say($"mesher: crate collider {Find("crate").GetComponent<MeshCollider>() != null}, barrel collider {Find("barrel").GetComponent<MeshCollider>() != null}, barrel animation {Find("barrel").GetComponent<Animation>() != null}, empty node collider {Find("propsGroup").GetComponent<MeshCollider>() != null}");
		// The material is kept before bg is deactivated, since Find would no longer return it
		// afterwards.
		Material bg = Find("bg").GetComponent<Renderer>().sharedMaterial;
		Find("bg").SetActive(false);
		Say($"bgScrollling disabled: offset back to {bg.GetTextureOffset("_MainTex")}");
		// This builder adds a BgSound to any scene opened, so scene 2 brings in a second one to
		// compare with the first.
		Engine.SceneBuilder = i => Host.Add<BgSoundController>("BgSound");
		Host.Open(2);
		Engine.Step();
		Say($"scene 2 with its own BgSound: background sounds {Engine.Count("BgSound")}, the first one kept {BgSoundController.Instance == bgs}");
	}
}
