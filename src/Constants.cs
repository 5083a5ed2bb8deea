/*
 * Shared game state kept in static fields, so every script reads and writes the same values
 * without holding a reference. The parking cubes write their cubeNParked flags each frame. The
 * truck collider and the tilting bucket pass bucketIsOnTruck, bucketHasSand, positionForSandStorm
 * and NoOfSands between them, and the camera script flips isMainCam and the Camera* flags when a
 * move ends. The string fields are PlayerPrefs keys, and GetGuns combines fixed values with saved
 * keys into a per-level gun table.
 */
using System.Collections.Generic;
using UnityEngine;

public class Constants : MonoBehaviour
{
    /// <summary>
    /// Spawn point for the sand effect, written as 6 units above the bucket detector when it
    /// touches the truck and read when the load is dumped.
    /// </summary>
    public static Vector3 positionForSandStorm;
    public static string GAME_PACKAGE_NAME = "com.example.constructionexcavatorsimulator3d";

    public static bool StopExcavatorBucketMovement = false;

    public static bool rootJoinSwipeUpAllowed = false;

    public static bool rootJoinSwipeDownAllowed = false;



    //arm
    public static bool armJoinSwipeUpAllowed = false;

    public static bool armJoinSwipeDownAllowed = false;


    //bucket
    public static bool bucketJoinSwipeUpAllowed = false;

    public static bool bucketJoinSwipeDownAllowed = false;


    //whole
    public static bool wholeSwipeUpAllowed = false;

    public static bool wholeSwipeDownAllowed = false;

    public static bool wholeSwipeLeftAllowed = false;

    public static bool wholeSwipeRightAllowed = false;



    /// <summary>
    /// Earnings keyed by level number for levels 1 to 10, each worth ten times its level, so level
    /// 4 gives 40; an indexer lookup of any other key throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, int> Level_Earnings = new Dictionary<int, int>() {

        {1,10},
        {2,20},
        {3,30},
        {4,40},
        {5,50},
        {6,60},
        {7,70},
        {8,80},
        {9,90},
        {10,100}
    };

    public static float ENEMY_SOLDIER_SCORE = 100.0f;

    public static string PLAY_FIRST_TIME = "play_first_time";

    public static string PLAYER_PREF_LEVELS_UNLOCKED = "levels_unlocked";

    public static string PLAYER_PREF_GUNS_UNLOCKED = "guns_unlocked";

    public static string PLAYER_PREF_SUBLEVELS_UNLOCKED = "sub_levels_unlocked";

    public static string PLAYER_PREF_CURRENCY = "set_currency_value";

    public static string PLAYER_PREF_TRAINING = "level_training";

    public static string PLAYER_PREF_STARTPOSITION = "start_position";

    public static string PLAYER_PREF_STARTPOSITION1 = "start_position1";
    public static string PLAYER_PREF_FIRINGSTART = "start_firing";

    public static string MISSION1WAVECOUNT = "mission1_wavecount";
    public static string MISSION2WAVECOUNT = "mission2_wavecount";
    public static string MISSION3WAVECOUNT = "mission3_wavecount";
    /// <summary>
    /// Concatenating an enum uses its member name, so this key becomes "Level2_HKGUN".
    /// </summary>
    public static string PLAYER_PREF_GUNS_LEVEL2_HK = "Level2_"+ GUN_TYPE.HKGUN;

    public static string PLAYER_PREF_GUNS_LEVEL3_M4A1 = "Level3_"+ GUN_TYPE.M4A1;

    public static string PLAYER_PREF_GUNS_LEVEL3_SNIPER = "Level3_" + GUN_TYPE.SNIPER;

    public static string GAME_SOUNDS = "game_sound";

    public static string GAME_MUSIC = "game_music";


    public static string BEST_SCORE = "best_score";

    public static string RATE = "rate";

    public static Dictionary<int, Dictionary<GUN_TYPE, int>> LevelGunsDictionary;

    public static int selectedLevel = 1;

    public static float EnemyHealth = 25.0f;

    public static float playerTotalHealth = 250.0f;



    public static float SoldierHealth = 10.0f;

    public static float PlayerHealth;

    public static float Score;



    public static float TimeForWave = 120.0f;

    public static bool Sound = false;

    /// <summary>
    /// A load is dumped only while both flags hold: the truck sets bucketIsOnTruck only when
    /// bucketHasSand is already true, and the bucket clears bucketHasSand after dumping, so one
    /// load is counted once.
    /// </summary>
    public static bool bucketHasSand = false;
    public static bool bucketIsOnTruck = false;

    public static float Sensitivity = 35.0f;

    public static bool CameraInside = false;

    public static bool CameraOutSide = false;

    /// <summary>
    /// Set true by the camera script on reaching the end marker, together with CameraInside true
    /// and CameraOutSide, IsCameraMovement and CameraReachedOut false.
    /// </summary>
    public static bool CameraReachedIn = false;

    public static bool CameraReachedOut = false;

    public static bool IsCameraMovement = false;

    /// <summary>
    /// Direction of the camera move: true travels from the start marker to the end marker, false
    /// the reverse, and the camera script inverts it when each journey ends, so the next enable
    /// goes back.
    /// </summary>
    public static bool isMainCam = true;

    public static bool isCollision = false;

    /// <summary>
    /// Loads dumped so far, raised by one per dump and shown as NoOfSands/LevelTarget, for example
    /// 3/5.
    /// </summary>
    public static int NoOfSands = 0;

    public static bool isTrigger = false;

    public static bool isDriveView = false;

    public static bool isAnimation = false;

    public static bool isUp = false;

    public static bool isFirstLever = false;

    public static bool joystickMovement = false;

    public static bool isDownMovment1 = false;

    public static bool isUpMovement2 = false;

    public static bool isDownMovement2 = false;

    public static bool isUpMovement3 = false;

    public static bool isDownMovement3 = false;

    public static bool isUpMovement4 = false;

    public static bool isDownMovement4 = false;

    public static bool isForward4 = false;

    public static bool isBackward4 = false;

    public static bool isRight = false;

    public static bool isLeft = false;

    public static bool isTruck = false;

    public static bool isWall = false;

    public static bool isGameOver = false;

    public static bool IsLevelCompleted = false;

    public static bool isGamePaused = false;

    public static bool isGameSlow = false;

    public static bool isGameZoom = false;

    /// <summary>
    /// Written every frame from a downward raycast: cubes 1 and 2 count as parked over a collider
    /// tagged ParkFront, cubes 3 and 4 over ParkBack, and isGameOver forces false.
    /// </summary>
    public static bool cube1Parked = false;

    public static bool cube2Parked = false;

    public static bool cube3Parked = false;

    public static bool cube4Parked = false;


    public static int LevelCount = 0;

    public static int WaveMaxCount = 5;

    public static int WaveCount = 0;

    public static int GunCount = 1;

    /// <summary>
    /// Read from PlayerPrefs once, when the class is first used, giving 0 if never saved;
    /// PLAYER_PREF_CURRENCY must stay declared above, since static fields initialise in text order.
    /// </summary>
    public static int Currency = PlayerPrefs.GetInt(PLAYER_PREF_CURRENCY);

    public static int TrainingSoldier = 1;

    public static int Mission1WaveCount;
    public static int Mission2WaveCount;
    public static int Mission3WaveCount;
    public static int HKGunPrice = 2500;

    public static int M4A1GunPrice = 4000;

    public static int SniperGunPrice = 5000;

    public static int LevelCompletedKills = 0;

    public static int LevelCompletedHeadShots = 0;

    public static int LevelCompletionAccuracy = 0;

    public static int LevelCompletionCurrency = 0;

    public static int MissionCompletedKills = 0;

    public static int MissionCompletedHeadShots = 0;

    public static int MissionCompletionAccuracy = 0;

    public static int MissionCompletionCurrency = 0;


    public static float SoldierBulletHitPlayerHealthFactor = 1f;
    public static float PlayerBulletFactorSniperGun = 10f;
    public static float PlayerBulletFactorM4A1Gun = 2f;
    public static float PlayerBulletFactorAK47Gun = 3f;
    public static float PlayerBulletFactorM9 = 1f;
    public static float PlayerBulletFactorHK = 4f;

    public static GUN_TYPE CurrentGunType = GUN_TYPE.M4A1;


    public static int LevelCounter1 = 0;

    public static int LevelCounter2 = 0;

    public static int LevelCounter3 = 0;

    public static int LevelCounter4 = 0;
   
     public static int LevelCounter5 = 0;

    public static int LevelTarget = 0;

    public static int LevelTarget1 = 5;

    public static int LevelTarget2 = 8;

    public static int LevelTarget3 = 12;

    public static int LevelTarget4 = 15;

   public static int LevelTarget5 = 17;

    public static bool Win = false;

    public static bool flag = false;

    /// <summary>
    /// Builds a new table on each call, mapping levels 1 to 3 to a value per gun type, so saved
    /// PlayerPrefs values are read fresh; AK47 and M9GUN are fixed at 1 and never-saved keys read
    /// as 0.
    /// </summary>
    public static Dictionary<int, Dictionary<GUN_TYPE, int>> GetGuns()
    {
        Dictionary<int, Dictionary<GUN_TYPE, int>> gunsForLevel = new Dictionary<int, Dictionary<GUN_TYPE, int>>();

        Dictionary<GUN_TYPE, int> levelOneGuns = new Dictionary<GUN_TYPE, int>();
        levelOneGuns.Add(GUN_TYPE.AK47, 1);
        levelOneGuns.Add(GUN_TYPE.M9GUN, 1);
        levelOneGuns.Add(GUN_TYPE.HKGUN, 0);
        levelOneGuns.Add(GUN_TYPE.M4A1, 0);
        levelOneGuns.Add(GUN_TYPE.SNIPER, 0);

        Dictionary<GUN_TYPE, int> levelTwoGuns = new Dictionary<GUN_TYPE, int>();
        levelTwoGuns.Add(GUN_TYPE.HKGUN, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL2_HK));
        levelTwoGuns.Add(GUN_TYPE.M9GUN, 1);
        levelTwoGuns.Add(GUN_TYPE.AK47, 1);
        levelTwoGuns.Add(GUN_TYPE.M4A1, 0);
        levelTwoGuns.Add(GUN_TYPE.SNIPER, 0);

        Dictionary<GUN_TYPE, int> levelThreeGuns = new Dictionary<GUN_TYPE, int>();
        levelThreeGuns.Add(GUN_TYPE.M4A1, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL3_M4A1));
        levelThreeGuns.Add(GUN_TYPE.SNIPER, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL3_SNIPER));
        // Level 3 reuses the level 2 HK key, so one saved HK value applies to both levels.
        levelThreeGuns.Add(GUN_TYPE.HKGUN, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL2_HK));
        levelThreeGuns.Add(GUN_TYPE.M9GUN, 1);
        levelThreeGuns.Add(GUN_TYPE.AK47, 1);

        gunsForLevel.Add(1, levelOneGuns);
        gunsForLevel.Add(2, levelTwoGuns);
        gunsForLevel.Add(3, levelThreeGuns);

        return gunsForLevel;

    }
}
