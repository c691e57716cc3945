/*
 * Holds game-wide settings and state in one lazily created object that scripts share through
 * GameManager.Instance: selected level, character, vehicle and world, stats, car colors, and
 * pause, drag and game-over flags. It is a plain class, not a MonoBehaviour, so the static
 * reference keeps its values across scene loads.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance = null;

	public bool onetime = true;
	public bool endLevelLoadContainer = true;

	public Vector3 pos1=Vector3.zero;
	public Vector3 rot1=Vector3.zero;
	public int Level_no=1;
	public int Character_no=1;
	public int Jet_Ski_no=1;
	public int World_no=1;
	public int acceleration=4;
	public int topSpeed=4;
	public int handling=5;

	public bool gameover;
	public bool win;
	public int Counter;
	public bool tag;
	public float filling;
	public int barCount;

	public int level1;
	public int level3;
	public int level4;
	public int level7;
	public int level8;

	public int next_stop;

	/// <summary>
	/// triggerEnviScript reports the object named sir touching layer-4 objects only while this is
	/// 1.
	/// </summary>
	public int modex = 1;
	public bool ifLevelContinued;

	public bool ANIMM;
	public bool GAME_OVER_ONCE;
	public bool L8_CONTINUE;
	public bool L7_CONTINUE;

	public bool FadeProcess ;
	public bool B_PAUSE ;

	public float face_main_value=120f;
	public int CAR_no=1;

	public bool fromLevelToSelection;

	public float brakeLightsIntensity = -0.5f;


	public int rings_collected;

	public Color
		CLR_OF_CAR1=Color.cyan,
		CLR_OF_CAR2=Color.green,
		CLR_OF_CAR3=Color.yellow,
		CLR_OF_CAR4=Color.black,
		CLR_OF_CAR5=Color.grey;

	public float speedStatic;

	public int bikeAmountInLevel = 1;

	public bool b_ExitDialogEnable;

	public float time1_audio;
	public float time2_audio;




	public Color CAR_COLORR;

	/// <summary>
	/// Drag sets this to true on every drag frame.
	/// </summary>
	public bool TOUCH_DRG;
	public bool game_color_init;

	public string player_name = "Lwqc3309";
	public bool enemy_cycles_start;
	public bool entered_player_name;




	public bool b18_str;


	

	/// <summary>
	/// Private, so the only way to get the object is Instance.
	/// </summary>
	private GameManager ()
	{
	}

	public static GameManager Instance {
		get {
			// Built on first access; every later read returns that same object.
			if (instance == null) {
				instance = new GameManager ();
			}

			return instance;
		}
	}
}
