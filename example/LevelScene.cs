/*
 * Builds the level's objects in code: HUD objects around x = 0, world objects around x = 100, and
 * the public fields of the game and excavator scripts that link them. The constructor registers
 * Build with Engine as the loader for the scene's name. On each load, Engine clears its objects
 * and coroutines and then calls Build, so every reload makes a new set, and Game and Machine then
 * refer to new instances. Make registers each object in Named, Box gives it a sized collider, and
 * Button hangs a clickable box on a layer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level scene in code, as the engine would load it from the scene file: the objects,
/// their scripts and the scripts' public fields. It hands itself to the engine stand-in as the
/// loader of the scene, so reloading the level builds it again. The HUD lies around x = 0 in front
/// of the HUD camera; the world lies around x = 100, apart from it, so the HUD camera's rays meet
/// only HUD objects.
/// </summary>
public class LevelScene
{
    public const string Name = "Level";

    /// <summary>Every object of the scene by name, hidden ones too.</summary>
    public readonly Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();
    public GameControllerLevel3 Game;
    public ExcavatorMovement Machine;

    public LevelScene()
    {
        // AddScene records the name only once but replaces its loader, so the LevelScene
        // constructed most recently is the one that builds the level.
        Engine.AddScene(Name, Build);
    }

    public void Build()
    {
        // Engine has already dropped the previous objects, so names kept from the last build would
        // point at objects that raycasts and Find no longer see.
        Named.Clear();
        Make("admob", 0f, 0f, 0f).AddComponent<GoogleMobileAdsDemoScript>();
        // The camera at z = -10 casts rays along +z, so HUD boxes at z = 0 are met at distance 10.
        // A 960-pixel screen at 100 pixels per unit spans x within 4.8 of the camera, which never
        // reaches the world near x = 100.
        var hud = Make("HudCamera", 0f, 0f, -10f, tag: "HUDCamera").AddComponent<Camera>();

        Game = Make("GameController", 0f, 0f, 0f).AddComponent<GameControllerLevel3>();
        Game.HudCamera = hud;
        Game.MissionScreen = new[] { Make("MissionScreen0", 0f, 0f, 1f, active: false), Make("MissionScreen1", 0f, 0f, 1f, active: false) };
        // As a tap target it maps to screen (0·100 + 480, -1.5·100 + 320) = (480, 170), and the
        // ray cast back from that point meets this 1 by 0.5 box.
        Game.MissionAcceptButton = Box(Make("StartButton", 0f, -1.5f, 0f, tag: "StartButton"), 1f, 0.5f, 0.1f);
        Box(Make("DriveButton", -3.5f, -2.5f, 0f, tag: "DriveButton"), 1f, 0.5f, 0.1f);
        Box(Make("CameraButton", -3.5f, 2.5f, 0f, tag: "cameraView"), 1f, 0.5f, 0.1f);
        Game.LevelCompleteLayer = Make("LevelCompleteLayer", 0f, 0f, 0.5f, active: false);
        Game.PauseLayer = Make("PauseLayer", 0f, 0f, 0.5f, active: false);
        Game.GameOverLayer = Make("GameOverLayer", 0f, 0f, 0.5f, active: false);
        Game.gameEnd = Make("GameEnd", 0f, 0f, 0.5f, active: false);
        Game.gameOver = Make("GameOverText", 0f, 0f, 0.5f, active: false);
        Game.pauseButton = Make("PauseButton", 4f, 2.5f, 0f);
        Game.Controller = Make("Controller", 3f, -2f, 0f);
        Game.JoySticks = Make("JoySticks", 3f, -2f, 0f);
        Game.LoadingPage = Make("LoadingPage", 0f, 0f, 0.2f);
        // The object starts hidden and is parented to the truck further down, which only hides or
        // shows it; its position stays its own.
        Game.TruckSand = Make("TruckSand", 110f, 2f, 106f, active: false);
        Game.DriveFrame = Make("DriveFrame", 0f, 0f, 0.8f);
        Game.DriveFrame.AddComponent<SpriteRenderer>().sprite = new Sprite();
        Game.LevelNo = Make("LevelNo", -3f, 3f, 0f).AddComponent<TextMesh>();
        Game.Earnings = Make("Earnings", 0f, 3f, 0f).AddComponent<TextMesh>();
        Game.LevelScore = Make("LevelScore", 3f, 3f, 0f).AddComponent<TextMesh>();
        Game.Timmer = Make("Timmer", 0f, 2.5f, 0f);
        // The Text is added before canvashandler because the timer writes to the first Text on
        // this object, and Status reads that same component.
        Game.Timmer.AddComponent<Text>();
        Game.Timmer.AddComponent<canvashandler>();
        Game.LevelCompleteSound = new AudioClip();
        // Each button is a child of its layer, so while the layer is hidden the button is inactive
        // in the hierarchy and raycasts skip it. Each action is bound to this build's Game.
        Button("Resume", Game.PauseLayer, -1f, Game.GameResume);
        Button("Retry", Game.GameOverLayer, 0f, Game.GameReload);
        Button("Menu", Game.LevelCompleteLayer, 1f, Game.GoToMainMenu);

        var excavator = Make("Excavator", 100f, 0f, 100f);
        excavator.AddComponent<Rigidbody>();
        var mainCamera = Make("MainCamera", 100f, 3f, 99f);
        Game.MainCam = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();
        var view = mainCamera.AddComponent<CameraMovement>();
        // Setting enabled runs Switched on the spot, so the behaviour gets neither Start nor
        // Update until a script switches it on, and OnEnable then fires at once.
        view.enabled = false;
        view.startMarker = Make("OutsideView", 100f, 4f, 90f).transform;
        view.endMarker = Make("CabView", 100f, 3f, 99f).transform;
        view.Excavator = excavator;
        Game.Excavator = excavator;

        var bucket = Box(Make("Bucket", 100f, 1f, 106f), 1f, 1f, 1f);
        Machine = excavator.AddComponent<ExcavatorMovement>();
        Machine.enabled = false;
        Machine.rootJoint = Make("RootJoint", 100f, 2f, 101f);
        Machine.joint2 = Make("Joint2", 100f, 3f, 103f);
        Machine.UpperJoint = Make("UpperJoint", 100f, 2f, 100f);
        Machine.bucket = bucket;
        Machine.Gear = Make("Gear", 99.5f, 2f, 99f);
        Machine.Gear2 = Make("Gear2", 99.7f, 2f, 99f);
        Machine.Gear3 = Make("Gear3", 99.9f, 2f, 99f);
        Machine.Gear4 = Make("Gear4", 100.1f, 2f, 99f);
        Machine.ExcavatorSound = Make("ExcavatorSound", 100f, 1f, 100f, active: false);
        Machine.MainCam = Game.MainCam;
        Machine.GearCam = Make("GearCamera", 100f, 2.5f, 98f).AddComponent<Camera>();

        var walls = bucket.AddComponent<TerrainCollidor>();
        walls.BoundaryWallsOfExcavatorBucket = new[] { Make("BoundaryWall1", 96f, 1f, 106f, active: false), Make("BoundaryWall2", 104f, 1f, 106f, active: false) };
        // Parented to the bucket and hidden, so it shows only when both it and the bucket are
        // active.
        var sandOnBucket = Make("SandOnBucket", 100f, 1.5f, 106f, bucket, active: false);
        bucket.AddComponent<LiftSand>().SandOnBucket = sandOnBucket;
        var tipping = bucket.AddComponent<EmptyBucketInTruck>();
        tipping.SandOnBucket = sandOnBucket;
        tipping.SandInTruck = Game.TruckSand;
        tipping.SandDetonator = Make("SandDetonator", 0f, 0f, 0f, active: false);
        tipping.LevelScore = Game.LevelScore;
        tipping.MainCam = Game.MainCam;
        tipping.MudThrowSound = new AudioClip();
        Box(Make("DetectingBucketHere", 100f, 1f, 106f), 0.5f, 0.5f, 0.5f);

        var truck = Box(Make("DumpTruck", 110f, 1f, 106f), 3f, 2f, 6f);
        truck.AddComponent<DumpTruckReleaseSand>().Bucket = bucket;
        truck.AddComponent<TruckDetection>();
        truck.AddComponent<ReduceVelocity>();
        Game.TruckSand.transform.parent = truck.transform;
        Box(Make("BaseColliderOfDumpTruck", 110f, 0.2f, 106f), 3f, 0.4f, 6f);

        Box(Make("SandPile", 90f, 0f, 106f, tag: "Sand"), 12f, 6f, 12f).AddComponent<Rigidbody>();
        Box(Make("Sand Deposit", 90f, -0.4f, 120f), 12f, 0.2f, 12f);
        Box(Make("Terrain", 100f, -1f, 100f), 200f, 1f, 200f);
        Box(Make("Body_LOD3", 100f, 1f, 100f), 2f, 2f, 3f);
        Box(Make("ParkFront1", 98f, 0f, 102f, tag: "ParkFront"), 2f, 0.2f, 2f);
        Box(Make("ParkFront2", 102f, 0f, 102f, tag: "ParkFront"), 2f, 0.2f, 2f);
        Box(Make("ParkBack1", 98f, 0f, 98f, tag: "ParkBack"), 2f, 0.2f, 2f);
        Box(Make("ParkBack2", 102f, 0f, 98f, tag: "ParkBack"), 2f, 0.2f, 2f);
        Make("Cube1", 98f, 0.5f, 102f).AddComponent<Cube1Script>();
        Make("Cube2", 102f, 0.5f, 102f).AddComponent<Cube2Script>();
        Make("Cube3", 98f, 0.5f, 98f).AddComponent<Cube3Script>();
        Make("Cube4", 102f, 0.5f, 98f).AddComponent<Cube4Script>();
        Make("Arrow", 110f, 5f, 106f).AddComponent<Arow>();
    }

    /// <summary>
    /// A repeated name replaces the earlier entry in Named, but the object stays in the scene. A
    /// null parent leaves the object at top level.
    /// </summary>
    GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        Named[name] = made;
        return made;
    }

    /// <summary>Gives the object a box collider of the given size.</summary>
    static GameObject Box(GameObject solid, float width, float height, float depth)
    {
        // Collider.Meets takes localScale as the box's full size, so a width of 1 reaches 0.5 to
        // each side of the position.
        solid.transform.localScale = new Vector3(width, height, depth);
        solid.AddComponent<Collider>();
        return solid;
    }

    /// <summary>A sprite button on a layer, joined to what it does.</summary>
    void Button(string name, GameObject layer, float x, Action pressed)
    {
        // Buttons sit at y = -1 on their layer, with x = -1, 0 or 1 as given.
        var button = Box(Make(name, x, -1f, 0f, layer), 1f, 0.5f, 0.1f);
        button.AddComponent<SpriteRenderer>().sprite = new Sprite();
        // The click's argument is ignored, and every press calls the bound action.
        button.AddComponent<DialogButton>().TouchDown_Click_Event += clicked => pressed();
    }
}
