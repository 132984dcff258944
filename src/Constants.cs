/*
 * Holds the game's fixed data as static readonly fields: per-level time limits for three tiers,
 * map positions for ten level stars, resource path prefixes, save keys, and layout and screen-size
 * numbers. Util reads LEVELS_TIME through 1-based world and level numbers and bounds-checks them
 * against MAX_WORLD and MAX_LEVEL_PER_WORLD, so those two counts must match the array's first two
 * dimensions.
 */
using UnityEngine;

public class Constants : MonoBehaviour 
{
	public static readonly int FALSE = 0;
	public static readonly int TRUE = 1;
	
	// LEVELS_TIME[WORLD][LEVEL][TIME]
	public static readonly int [,,] LEVELS_TIME = {
		// World01
		{
			{10, 15, 20},
			{30, 35, 40},
			{10, 15, 20},
			{15, 20, 25},
			{25, 30, 35},
			{8,  13, 18},
			{30, 35, 40},
			{30, 35, 40},
			{18, 23, 27},
			{20, 25, 30}
		},
		//World02
		{
			{30, 35, 40},
			{30, 35, 40},
			{25, 30, 35},
			{25, 30, 35},
			{35, 40, 45},
			{37, 42, 47},
			{45, 55, 65},
			{77, 88, 99},
			{25, 30, 35},
			{25, 30, 35}
		}
	};

	/// <summary>
	/// These must equal the first two dimensions of LEVELS_TIME, because Util subtracts one from
	/// world and level and indexes the array once they pass these bounds.
	/// </summary>
	public static readonly int MAX_WORLD = 2;
	public static readonly int MAX_LEVEL_PER_WORLD = 10;

	/// <summary>
	/// One position per level, ten in all, matching MAX_LEVEL_PER_WORLD; every y is 0, so the stars
	/// lie on the XZ plane.
	/// </summary>
	public static readonly Vector3[] LEVEL_MAP_STARS_POSITION =
	{
			new Vector3(-3.825087f, 0, 0.2317193f), // 1
			new Vector3(-1.188558f, 0, 0.361398f), // 2
			new Vector3(0.2090494f, 0, 2.393399f), // 3
			new Vector3(1.117358f, 0, 0.361398f), // 4
			new Vector3(3.588939f, 0, 0.3137984f), // 5
			new Vector3(1.840649f, 0, -1.623938f), // 6
			new Vector3(2.400263f, 0, -2.909747f), // 7
			new Vector3(-0.004647255f, 0, -2.390029f), // 8
			new Vector3(-2.637654f, 0, -3.116554f), // 9
			new Vector3(-2.143399f, 0, -1.657215f), // 10
	};

	public static readonly string RSC_STR_LEVEL_THREE_STAR = "estrelinha_difuse_prata";
	/// <summary>
	/// Sound clips, loaded as these names plus a two-digit id: "Sounds/sfx06" is effect 6.
	/// </summary>
	public static readonly string RSC_STR_BGM = "Sounds/bgm";
	public static readonly string RSC_STR_SFX = "Sounds/sfx";

	public static readonly string SAVE_CUTSCENE01_VIEWED = "SAVE_CUTSCENE01_VIEWED";
	public static readonly string SAVE_CURRENT_GALAXY = "SAVE_CURRENT_GALAXY";

	public static readonly int END_LEVEL_TIME = 30;
	public static readonly int END_LEVEL_TIME_ACCELERATION_SONG = 10;

	public static readonly float INITIAL_COUNT_DOWN_TIME = 3.0f;

	public static readonly int IGM_BUTTON_WIDTH = 270;
	public static readonly int IGM_BUTTON_HEIGHT = 126;

	public static readonly int IGM_TRYAGAIN_BUTTON_INITIAL_POSITION_X = 163;
	public static readonly int IGM_TRYAGAIN_BUTTON_INITIAL_POSITION_Y = 300;

	public static readonly int IGM_VICTORY_BUTTON_INITIAL_POSITION_X = 220;
	public static readonly int IGM_VICTORY_BUTTON_INITIAL_POSITION_Y = 550;

	/// <summary>
	/// Both reference resolutions have width greater than height, so they describe landscape
	/// screens.
	/// </summary>
	public static readonly int DEFAULT_IPHONE_SCREEN_WIDTH_RETINA = 960;
	public static readonly int DEFAULT_IPHONE_SCREEN_HEIGHT_RETINA = 640;

	public static readonly int DEFAULT_IPAD_SCREEN_WIDTH = 1024;
	public static readonly int DEFAULT_IPAD_SCREEN_HEIGHT = 768;

	// screen size supported

	public static readonly int ANDROID_SCREEN_NOT_DEFINED = 0;
	public static readonly int ANDROID_SCREEN_480x320 = 1;

	public static readonly int ANDROID_SCREEN_800x480 = 2;
	public static readonly int ANDROID_SCREEN_854x480 = 3;

	public static readonly int ANDROID_SCREEN_1024x600 = 4;
	public static readonly int ANDROID_SCREEN_1280x800 = 5;

	/// <summary>
	/// Only the 480x320 id has its pixel width and height listed here.
	/// </summary>
	public static readonly int ANDROID_SCREEN_480x320_WIDTH = 480;
	public static readonly int ANDROID_SCREEN_480x320_HEIGHT = 320;
	
}
