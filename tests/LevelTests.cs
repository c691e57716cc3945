/*
 * Drives the gameplay levels and checks the rules each mission script keeps. These cover how the
 * parking and delivery bars fill, how many extra stops a parking level adds, and how LEVEL_PASSED
 * raises saved progress. They also cover checkpoint radii and package waits on routes, which
 * hazards end the game and whether they stop time, and the crane, cement, digging and stunt
 * sequences. Each test seeds state with Host.Progress or PlayerPrefs before building its scene. It
 * then reads shared statics such as Game.win, Game.barCount and Game.filling to see the effects.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

public class LevelTests : GameTest
{
	/// <summary>
	/// Text of the origin vector. A panel whose Local text equals this has reached the origin,
	/// which the tests treat as being on screen.
	/// </summary>
	static readonly string Centre = Vector3.zero.ToString();

	/// <summary>
	/// Puts every tire of the spot into its trigger, then runs 1.1 seconds so the filled bar can
	/// count as a stop.
	/// </summary>
	static void Park(BarFillingScript_point spot)
	{
		foreach (GameObject tire in spot.tires) Engine.Enter(tire, spot.gameObject);
		Engine.Run(1.1f);
	}

	[Fact]
	public void Parking_TiresFillTheBarOnceEachAndTheLastStopCompletesTheLevel()
	{
		Host.Progress(1, 1);
		BarFillingScript_point spot = Scenes.Parking();
		Engine.Step();
		// The same tire entering twice must count once, so the bar reaches 0.25, one of four
		// tires.
		Engine.Enter(spot.tires[0], spot.gameObject);
		Engine.Enter(spot.tires[0], spot.gameObject);
		Engine.Step();
		Assert.Equal(0.25, Game.filling, 3);
		Assert.Equal(0.25, Find("bar").GetComponent<tk2dClippedSprite>().ClipRect.width, 3);
		// One tire leaving resets the count to zero and makes the background bar fully
		// transparent.
		Engine.Exit(spot.tires[0], spot.gameObject);
		Assert.Equal(0, Game.barCount);
		Assert.Equal(0f, Find("BgBar").GetComponent<tk2dSprite>().color.a);
		Park(spot);
		// After the first stop, the spot has moved to its next position and the car is no longer
		// kinematic.
		Assert.Equal(new Vector3(698.71f, -2.65f, -446.89f).ToString(), spot.transform.position.ToString());
		Assert.False(Find("CAR").GetComponent<Rigidbody>().isKinematic);
		// The first stop leaves progress at 1. Only the final stop raises it to 2.
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Park(spot);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// The level-complete panel is still away from the origin after 10 seconds and at the
		// origin by 14.
		Engine.Run(10f);
		Assert.NotEqual(Centre, Local("LevelComplete"));
		Engine.Run(4f);
		Assert.Equal(Centre, Local("LevelComplete"));
		Assert.False(Shown("ARROW__"));
	}

	/// <summary>
	/// The number of extra stops depends on the level. For example, level 3 needs two extra stops
	/// (three parks in all), level 2 needs none, and level 8 needs three.
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 0)]
	[InlineData(3, 2)]
	[InlineData(4, 2)]
	[InlineData(6, 0)]
	[InlineData(7, 2)]
	[InlineData(8, 3)]
	public void Parking_ExtraStopsPerLevel(int level, int stops)
	{
		Host.Progress(8, level);
		BarFillingScript_point spot = Scenes.Parking();
		Engine.Step();
		// The loop parks stops + 1 times. The level must not be won before the last park, and
		// afterwards next_stop equals the number of extra stops.
		for (int i = 0; i <= stops; i++)
		{
			Assert.False(Game.win);
			Park(spot);
		}
		Assert.True(Game.win);
		Assert.Equal(stops, Game.next_stop);
		Engine.Run(14f);
		// Level 8 is the last one, so it shows Win instead of LevelComplete.
		Assert.Equal(Centre, Local(level == 8 ? "Win" : "LevelComplete"));
	}

	/// <summary>
	/// Traced cases: in world 1, progress 3 while playing level 3 rises to 4. Progress 5 while
	/// playing level 3 stays 5. Progress 8 while playing 8 stays 8. In world 2, progress is written
	/// to Level2 and Level is left at 1.
	/// </summary>
	[Theory]
	[InlineData(1, 3, 3, 1, "Level", 4)]
	[InlineData(1, 5, 3, 1, "Level", 5)]
	[InlineData(1, 8, 8, 1, "Level", 8)]
	[InlineData(2, 2, 2, 1, "Level2", 3)]
	[InlineData(2, 2, 2, 1, "Level", 1)]
	public void LevelPassed_ProgressRisesOnlyForTheHighestLevelUpToEightInTheWorldsKey(int world, int progress, int played, int other, string key, int expected)
	{
		Game.World_no = world;
		PlayerPrefs.SetInt(world == 1 ? "Level" : "Level2", progress);
		PlayerPrefs.SetInt(world == 1 ? "Level2" : "Level", other);
		PlayerPrefs.SetInt("levelConditions", played);
		GameObject car = Vehicle();
		GamePlayScript game = Scenes.Level(car);
		Engine.Step();
		// Calling LEVEL_PASSED a second time must not raise progress again.
		game.LEVEL_PASSED();
		game.LEVEL_PASSED();
		Assert.Equal(expected, PlayerPrefs.GetInt(key));
		Assert.True(Game.win && car.GetComponent<Rigidbody>().isKinematic);
		// Passing fades the touch pad image to alpha 0.
		Assert.Equal(0f, Find("touchPad").GetComponent<UnityEngine.UI.Image>().color.a);
		Engine.Run(1.6f);
		// The panel reaches the origin within 1.6 seconds, and a played level of 8 shows Win.
		Assert.Equal(Centre, Local(played == 8 ? "Win" : "LevelComplete"));
	}

	static GameObject Vehicle() => Host.Vehicle("CAR");

	[Fact]
	public void Delivery_CornersFillTheBarOnceEachAndFourCompleteTheLevel()
	{
		Host.Progress(3, 3);
		GameObject truck = Scenes.Delivery();
		GameObject point = Find("DeliveryPoint");
		Engine.Step();
		// Col2 entering twice and Col3 leaving without ever entering must leave one counted
		// corner, which is 0.25 of the bar.
		Engine.Enter(Find("Col2"), point);
		Engine.Enter(Find("Col2"), point);
		Engine.Exit(Find("Col3"), point);
		Engine.Step();
		Assert.Equal(0.25, Find("bar").GetComponent<tk2dClippedSprite>().ClipRect.width, 3);
		// Col2 leaving resets the count.
		Engine.Exit(Find("Col2"), point);
		Assert.Equal(0, Game.barCount);
		// All four corners inside complete the delivery. After 2.6 seconds the truck is frozen and
		// progress has moved from 3 to 4.
		for (int i = 1; i <= 4; i++) Engine.Enter(Find("Col" + i), point);
		Engine.Run(2.6f);
		Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal(Centre, Local("LevelComplete"));
	}

	[Fact]
	public void Delivery_LevelEightRunsTheReloadPassBeforeTheWin()
	{
		Host.Progress(8, 8);
		GameObject truck = Scenes.Delivery();
		GameObject point = Find("DeliveryPoint");
		Engine.Step();
		// The truck is placed on the point so that its later position at the origin shows it was
		// moved back.
		truck.transform.position = point.transform.position;
		for (int i = 1; i <= 4; i++) Engine.Enter(Find("Col" + i), point);
		Engine.Run(0.5f);
		// On level 8 the first full bar does not win: the count resets, the loading panel shows
		// and win stays false.
		Assert.Equal(0, Game.barCount);
		Assert.Equal(Centre, Local("Loading"));
		Assert.Equal(Centre, truck.transform.position.ToString());
		Assert.False(Game.win);
		Engine.Run(2f);
		// After the reload the truck can move again, and a second full delivery wins.
		Assert.False(truck.GetComponent<Rigidbody>().isKinematic);
		for (int i = 1; i <= 4; i++) Engine.Enter(Find("Col" + i), point);
		Engine.Run(2.6f);
		Assert.True(Game.win);
		Assert.Equal(Centre, Local("Win"));
	}

	[Fact]
	public void Route_HoldingForwardDrivesThroughTheCheckpointsAndPassesTheLevel()
	{
		Host.Progress(4, 4);
		Locations_move_script_with_packages route = Scenes.BikeRoute();
		// Package mode is switched on, with one package wanted, handled at checkpoint index 2.
		route.packs_game = true;
		route.packs_wanted = 1;
		route.packs_position_index = 2;
		GameObject bike = Find("BIKE"), pack1 = Find("pack1"), pack2 = Find("pack2");
		Engine.Step();
		Assert.Equal(route.start_pos.position.ToString(), bike.transform.position.ToString());
		Assert.True(pack1.activeSelf && !pack2.activeSelf);
		// Forward stays held for the whole loop. The loop ends once ROUTE is hidden or after 300
		// steps.
		Program.Hold("Forward", true);
		bool faded = false;
		for (int i = 0; i < 300 && Shown("ROUTE"); i++)
		{
			Engine.Step();
			// Records whether a fade ever ran while the bike was frozen, because the later assert
			// needs this.
			faded |= Game.FadeProcess && bike.GetComponent<Rigidbody>().isKinematic;
			// Pack1 is picked up once the bike has passed z 30 and the pack is still active.
			if (bike.transform.position.z > 30f && pack1.activeSelf) Engine.Enter(bike, pack1);
		}
		Assert.True(faded);
		// One package is collected, progress goes from 4 to 5, both route canvases are hidden and
		// the game is paused.
		Assert.Equal(1, Locations_move_script_with_packages.packs_current);
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.False(Shown("ROUTE") || Shown("RCCCanvas"));
		Assert.True(Game.B_PAUSE);
	}

	/// <summary>
	/// The reach radius depends on the vehicle name. A bike reaches at 1.4 but not 1.6, a car at
	/// 1.9 but not 2.1, and a large truck at 4.4 but not 4.6. A van at 2.9 and the ship at 15.9
	/// still reach.
	/// </summary>
	[Theory]
	[InlineData("BIKE", 1.4f, true)]
	[InlineData("BIKE", 1.6f, false)]
	[InlineData("VAN", 2.9f, true)]
	[InlineData("LARGE_TRUCK", 4.4f, true)]
	[InlineData("LARGE_TRUCK", 4.6f, false)]
	[InlineData("SHIP", 15.9f, true)]
	[InlineData("CAR", 1.9f, true)]
	[InlineData("CAR", 2.1f, false)]
	public void Route_CheckpointRadiusByVehicle(string vehicle, float distance, bool reached)
	{
		Host.Progress(4, 6);
		Locations_move_script_with_packages route = Scenes.BikeRoute();
		route.WHEN_ON = true;
		GameObject bike = Find("BIKE");
		bike.name = vehicle;
		Engine.Run(0.6f);
		// The checkpoint is at z 10, so the vehicle is placed that distance short of it. Reaching
		// it moves the marker to the next checkpoint at z 25.
		bike.transform.position = new Vector3(0f, 0f, 10f - distance);
		Engine.Step();
		Assert.Equal(reached ? 25f : 10f, Find("MARKER").transform.position.z);
	}

	[Fact]
	public void Route_PackageCheckpointIgnoresDistanceAndWaitsForEveryPackage()
	{
		Host.Progress(4, 6);
		Locations_move_script_with_packages route = Scenes.BikeRoute();
		route.packs_game = true;
		// Two packages are wanted, and the wait happens at checkpoint index 1.
		route.packs_wanted = 2;
		route.packs_position_index = 1;
		GameObject bike = Find("BIKE"), pack2 = Find("pack2");
		Engine.Run(0.6f);
		bike.transform.position = new Vector3(0f, 0f, 10f);
		Engine.Enter(bike, Find("pack1"));
		Engine.Run(0.5f);
		// Standing on the checkpoint with only one package leaves the marker at z 10.
		Assert.Equal(10f, Find("MARKER").transform.position.z);
		// The bike is far from the checkpoint, yet collecting the second package still advances
		// the marker and hides the pack.
		bike.transform.position = new Vector3(50f, 0f, 50f);
		Engine.Enter(bike, pack2);
		Engine.Step();
		Assert.Equal(25f, Find("MARKER").transform.position.z);
		Assert.False(pack2.activeSelf);
	}

	[Fact]
	public void Route_VanCutsceneGivesTheVehicleBackAndResumes()
	{
		Locations_move_script_with_packages route = Scenes.BikeRoute();
		// The cutscene object is created inactive under 0A before the first step.
		Host.Obj("ANIMATION-GetNews", Host.Obj("0A"), active: false);
		Engine.Step();
		route.gameObject.SendMessage("vanAnimation_play");
		Engine.Run(1f);
		// During the cutscene the game is paused and the bike hidden. Four seconds later the bike
		// is back, free to move, and the pause has cleared.
		Assert.True(Game.B_PAUSE && Shown("ANIMATION-GetNews") && !Shown("BIKE"));
		Engine.Run(4f);
		Assert.True(Shown("BIKE") && !Find("BIKE").GetComponent<Rigidbody>().isKinematic);
		Assert.False(Game.B_PAUSE || Shown("ANIMATION-GetNews"));
	}

	/// <summary>
	/// Local text of the game-over panel, compared with Centre to see whether it is shown.
	/// </summary>
	static string GameOver => Local("GameOver");

	[Fact]
	public void Crash_AWallEndsTheGameOnceAndStopsTime()
	{
		GameObject car = Scenes.Crash();
		Engine.Step();
		Engine.Enter(car, Find("wall"));
		Engine.Run(1f);
		// A wall hit ends the game, freezes the car, takes control away, stops time and pauses
		// audio.
		Assert.True(Game.gameover && car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(car.GetComponent<BikeControl>().activeControl);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		// With time restored, a second wall hit must leave time running, so the game-over runs
		// only once.
		Time.timeScale = 1f;
		Engine.Enter(car, Find("wall"));
		Engine.Run(1f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("road")]
	[InlineData("biker")]
	public void Crash_RoadsAndBikersAreIgnored(string other)
	{
		GameObject car = Scenes.Crash();
		Engine.Step();
		Engine.Enter(car, Find(other));
		Engine.Run(1f);
		// Neither the road nor a biker sets the game-over flag or freezes the car.
		Assert.False(Game.GAME_OVER_ONCE || car.GetComponent<Rigidbody>().isKinematic);
		Assert.NotEqual(Centre, GameOver);
	}

	[Fact]
	public void Crash_WaterOnTheHeadDrownsTheVehicleWithoutFreezingIt()
	{
		GameObject car = Scenes.Crash();
		Engine.Step();
		// Water touching the sir object shows game over and takes control away, but the car stays
		// unfrozen and time keeps running.
		Engine.Enter(Find("sir"), Find("water"));
		Engine.Run(1.2f);
		Assert.Equal(Centre, GameOver);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic || car.GetComponent<BikeControl>().activeControl);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Crash_TheShipCrashesWithoutStoppingTime()
	{
		GameObject ship = Scenes.Crash("SHIP");
		Engine.Step();
		Engine.Enter(ship, Find("wall"));
		Engine.Run(1.2f);
		Assert.Equal(Centre, GameOver);
		// The ship is frozen but time stays at 1.
		Assert.True(ship.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData(1.9f, false)]
	[InlineData(2.1f, true)]
	public void Crash_FireSparesAVehicleThatLeavesInTime(float stay, bool over)
	{
		GameObject car = Scenes.Crash();
		Engine.Step();
		Engine.Enter(car, Find("fire"));
		Engine.Run(stay);
		Engine.Exit(car, Find("fire"));
		Engine.Run(1f);
		Assert.Equal(over, Game.gameover);
	}

	[Theory]
	[InlineData("WATER")]
	[InlineData("wreck")]
	public void Crash_DeepWaterAndTheWreckDetachTheCameraAndEndTheGame(string hazard)
	{
		GameObject car = Scenes.Crash();
		car.tag = "Player";
		Engine.Step();
		// The car enters deep water itself, while the wreck is entered by the codeX500 object.
		// Both clear the camera's player car and stop time.
		Engine.Enter(hazard == "WATER" ? car : Find("codeX500"), Find(hazard));
		Engine.Run(1f);
		Assert.Null(Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar);
		Assert.True(Game.gameover);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Crane_FourPartsPickedInTheWindowAndPlacedPassTheLevel()
	{
		Host.Progress(2, 2);
		crane_picker hook = Scenes.Crane();
		GameObject controls = Find("crane_controls_");
		Engine.Step();
		// state_ swaps to the crane camera and hides the driving camera and the state button.
		controls.SendMessage("state_");
		Assert.True(Shown("CraneCam") && !Shown("DriveCam") && !Shown("state"));
		// Before var_on, touching a part does not pick it up.
		Engine.Enter(hook.gameObject, hook.PARTS_SOURCE[0]);
		Engine.Run(0.1f);
		Assert.Null(hook.PARTS_SOURCE[0].transform.parent);
		for (int i = 0; i < 4; i++)
		{
			// After var_on, the touched part is parented to the hook and PARTS moves to that
			// part's destination. Touching PARTS 2 seconds later places it, which shows the
			// destination and hides the source.
			controls.SendMessage("var_on");
			Engine.Enter(hook.gameObject, hook.PARTS_SOURCE[i]);
			Engine.Run(0.1f);
			Assert.Equal(hook.transform, hook.PARTS_SOURCE[i].transform.parent);
			Assert.Equal(hook.PARTS_DESTINATION[i].transform.position.ToString(), hook.PARTS.transform.position.ToString());
			Engine.Run(2f);
			Engine.Enter(hook.gameObject, hook.PARTS);
			Engine.Run(0.1f);
			Assert.True(hook.PARTS_DESTINATION[i].activeSelf && !hook.PARTS_SOURCE[i].activeSelf);
		}
		// Progress does not rise at once. It goes from 2 to 3 only after about 4 more seconds,
		// when the controls are hidden.
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Engine.Run(4.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.False(Shown("crane_controls_"));
	}

	[Fact]
	public void Crane_ArmRopeAndCraneTweensReachTheirTargets()
	{
		Scenes.Crane();
		Engine.Step();
		Find("crane_controls_").SendMessage("basic_down");
		Find("crane_controls_").SendMessage("increaseRope");
		Find("CRANE").SendMessage("crane_right");
		// After 3 seconds the arm is at 29 degrees with scale 1.37, and the trolley is at z 52.
		Engine.Run(3f);
		Assert.Equal(29f, Find("ARM").transform.localEulerAngles.y, 2);
		Assert.Equal(1.37f, Find("ARM").transform.localScale.y, 2);
		Assert.Equal(52f, Find("TROLLEY").transform.localPosition.z, 2);
		Find("CRANE").SendMessage("crane_rotate_X");
		Engine.Run(2f);
		Find("CRANE").SendMessage("stop_rotation");
		float turned = Find("CRANE_TOP").transform.eulerAngles.y;
		Find("CRANE").SendMessage("crane_rotate_X");
		Engine.Run(40f);
		// The turn is measured after stop_rotation. Restarting for 40 seconds adds 40 degrees to
		// it.
		Assert.Equal(turned + 40f, Find("CRANE_TOP").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void Cement_SandRisesToItsMarkAndPassesLevelTwo()
	{
		Host.Progress(2, 2);
		cement_veh_controller controls = Scenes.Cement();
		Engine.Step();
		// cement_on starts the particles. cement_off stops them and freezes the sand's height.
		controls.gameObject.SendMessage("cement_on");
		Engine.Run(1.6f);
		Assert.True(controls.particles.GetComponent<ParticleSystem>().isPlaying);
		controls.gameObject.SendMessage("cement_off");
		float y = controls.sand.transform.localPosition.y;
		Engine.Run(1f);
		Assert.Equal(y, controls.sand.transform.localPosition.y);
		Assert.False(controls.particles.GetComponent<ParticleSystem>().isPlaying);
		controls.gameObject.SendMessage("cement_on");
		Engine.Run(4f);
		// The sand stops at 56.02, which passes level 2 and hides the cement camera and cement1.
		Assert.Equal(56.02f, controls.sand.transform.localPosition.y, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.False(Shown("camera_cement") || Shown("cement1"));
	}

	[Fact]
	public void Cement_LevelSevenHandsOverToTheRollerStage()
	{
		Host.Progress(7, 7);
		cement_veh_controller controls = Scenes.Cement();
		Engine.Step();
		controls.gameObject.SendMessage("cement_on");
		Engine.Run(4.5f);
		// On level 7 the main player becomes ROLLER, floor7 shows and the cement controls are
		// hidden.
		Assert.Equal("ROLLER", Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.name);
		Assert.True(Shown("floor7") && !Shown("cement_controls"));
		Engine.Run(0.6f);
		Assert.Equal(10f, Find("MARKER").transform.position.z);
		// At z 8 the roller is 2 short of the marker at z 10. This reaches it and moves the marker
		// to 20, while progress stays at 7.
		Find("ROLLER").transform.position = new Vector3(0f, 0f, 8f);
		Engine.Run(1.1f);
		Assert.Equal(20f, Find("MARKER").transform.position.z);
		Assert.Equal(7, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void Dig_ThreeScoopsDumpedPassTheLevelOnlyWithTheArmLowered()
	{
		Host.Progress(5, 5);
		digging_ dig = Scenes.Dig();
		GameObject bucket = Find("BUCKET"), arm = Find("basic4");
		Engine.Step();
		// A scoop with the arm not lowered takes nothing, so cnt_index stays 0.
		Engine.Enter(bucket, dig.gameObject);
		Engine.Step();
		Assert.Equal(0, digging_.cnt_index);
		for (int i = 0; i < 3; i++)
		{
			// Lowering the arm to -30 degrees on x lets the scoop take piece i.
			arm.transform.localRotation = Quaternion.Euler(-30f, 0f, 0f);
			Engine.Enter(bucket, dig.gameObject);
			Engine.Run(0.1f);
			Assert.Equal(bucket.transform, dig.piece[i].transform.parent);
			// A double dump counts once, so the mud scale grows by 2 per scoop: 2, 4, then 6.
			Engine.Enter(bucket, Find("DUMP"));
			Engine.Enter(bucket, Find("DUMP"));
			Engine.Exit(bucket, Find("DUMP"));
			Assert.Equal(2f * (i + 1), Find("MUD").transform.localScale.x);
			Engine.Run(2.1f);
		}
		Assert.Equal(6, PlayerPrefs.GetInt("Level"));
		Assert.False(Shown("exa_contr"));
	}

	[Fact]
	public void Dig_RollersFollowTheSpeedLabelAndOddHitsSinkAndDestroy()
	{
		Scenes.Dig();
		Engine.Step();
		// The rollers stand still until the speed label holds a value. With "0.0" their scroll
		// speed becomes 1.
		Assert.Equal(0f, Find("roller1").GetComponent<repeattex>().scrollSpeed);
		Find("KMH Label").GetComponent<UnityEngine.UI.Text>().text = "0.0";
		Engine.Step();
		Assert.Equal(1f, Find("roller2").GetComponent<repeattex>().scrollSpeed);
		// After the excavator hits them, rock1 is hidden and rock2 is sunk to y -1 with its
		// collider removed.
		Engine.Enter(Find("EXCAVATOR"), Find("rock1"));
		Engine.Enter(Find("EXCAVATOR"), Find("rock2"));
		Engine.Step();
		Assert.False(Shown("rock1"));
		Assert.Equal(-1f, Find("rock2").transform.position.y);
		Assert.Null(Find("rock2").GetComponent<MeshCollider>());
	}

	[Fact]
	public void Stunt_SlowMotionRampAndBridge()
	{
		GameObject jet = Scenes.Stunt();
		Engine.Step();
		// Slow motion sets the time scale to 0.2 on entry, and it returns to 1 within 1.8 seconds
		// of leaving.
		Engine.Enter(jet, Find("SLOWMO"));
		Assert.Equal(0.2f, Time.timeScale);
		Engine.Exit(jet, Find("SLOWMO"));
		Engine.Run(1.8f);
		Assert.Equal(1f, Time.timeScale);
		// The ramp shows CameraX and turns Tile4's collider into a trigger.
		Engine.Enter(jet, Find("RAMP"));
		Engine.Run(0.1f);
		Assert.True(Shown("CameraX") && Find("Tile4").GetComponent<BoxCollider>().isTrigger);
		// At height 20 the jet pitches to 43 degrees and the dome is set below it at y 5. At
		// height 35 the trigger is undone and CameraX is hidden.
		jet.transform.position = new Vector3(7f, 20f, 3f);
		Engine.Run(1.5f);
		Assert.Equal(43f, jet.transform.localEulerAngles.x, 2);
		Assert.Equal(new Vector3(7f, 5f, 3f).ToString(), Find("Dome").transform.position.ToString());
		jet.transform.position = new Vector3(7f, 35f, 3f);
		Engine.Run(1.1f);
		Assert.False(Find("Tile4").GetComponent<BoxCollider>().isTrigger || Shown("CameraX"));
		// The car at the bridge trigger raises the bridge to 60 degrees within 2.1 seconds.
		Engine.Enter(Find("car"), Find("BRIDGE_TRIGGER"));
		Engine.Run(2.1f);
		Assert.Equal(60f, Find("BRIDGE").transform.eulerAngles.x, 2);
	}
}
