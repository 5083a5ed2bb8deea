/*
 * Plays the level scene through the Player driver, with text commands such as "tap", "wait",
 * "swipe", "hit", "pref" and "key", or with raw touches through Player.Touch. It then checks the
 * one-line status text, object transforms, which named objects are active, and the shared flags in
 * Constants. Each test starts a new Player for a level number, and later Run calls keep acting on
 * that same scene. Driving and Loaded are command lists that several tests replay to reach a ready
 * state.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the game, played on the level scene as a player would.</summary>
public class LevelTests : Play
{
    /// <summary>
    /// Leaves the player at the controls with the machine enabled: start the mission, then switch
    /// to driving.
    /// </summary>
    static readonly string[] Driving = { "tap StartButton", "tap DriveButton" };
    /// <summary>
    /// After starting to drive, fills the bucket at the pile and then reports it over the truck's
    /// detector, so the next tip past the threshold can score a load.
    /// </summary>
    static readonly string[] Loaded = { "tap StartButton", "tap DriveButton", "hit Bucket stay SandPile", "hit DumpTruck enter DetectingBucketHere" };

    [Fact]
    public void MissionScreenHoldsTheLevelUntilStartIsTapped()
    {
        // Waiting before Start shows that the clock stays at 4:00 while the mission screen is up.
        var odd = Level(3, "wait 1");
        // Level 3 asks for two loads in four minutes and shows MissionScreen0, while level 4 below
        // gets two minutes and MissionScreen1.
        Assert.Equal("[Level : 3 | score 0/2 | $ 0 | time 4:00 | shown: MissionScreen0 Controller]", odd.Status());
        // After Start, one second of play takes the clock to 3:59 and swaps the mission screen for
        // the joysticks.
        Run(odd, "tap StartButton", "wait 1");
        Assert.Equal("[Level : 3 | score 0/2 | $ 0 | time 3:59 | shown: JoySticks Controller]", odd.Status());

        var even = Level(4);
        Assert.Equal("[Level : 4 | score 0/2 | $ 0 | time 2:00 | shown: MissionScreen1 Controller]", even.Status());
    }

    [Fact]
    public void DriveButtonSwitchesBetweenControllerAndDriving()
    {
        var game = Level(1, Driving);
        Assert.True(game.Scene.Machine.enabled);
        Assert.EndsWith("shown: JoySticks]", game.Status());
        // Driving has already tapped DriveButton once, so this second tap disables Machine and
        // leaves only Controller shown.
        Run(game, "tap DriveButton");
        Assert.False(game.Scene.Machine.enabled);
        Assert.EndsWith("shown: Controller]", game.Status());
    }

    [Fact]
    public void CameraButtonMovesTheCameraToTheOtherView()
    {
        var game = Level(1, "tap StartButton", "tap CameraButton", "wait 1");
        var camera = At(game, "MainCamera");
        // True while the camera sits at neither end point, that is, part way along its move.
        bool Travelling() => camera.position != At(game, "CabView").position && camera.position != At(game, "OutsideView").position;
        Assert.True(Travelling());
        Assert.False(game.Scene.Game.DriveFrame.renderer.enabled);
        // Ten seconds in all lets the move finish exactly at OutsideView.
        Run(game, "wait 9");
        Assert.True(camera.position == At(game, "OutsideView").position);
        Assert.True(Constants.isMainCam);

        // Going back toward the cab shows the drive frame again, and the move ends at CabView with
        // the inside-camera flags set.
        Run(game, "tap CameraButton", "wait 1");
        Assert.True(Travelling());
        Assert.True(game.Scene.Game.DriveFrame.renderer.enabled);
        Run(game, "wait 9");
        Assert.True(camera.position == At(game, "CabView").position);
        Assert.True(Constants.CameraInside && !Constants.isMainCam);
        // A third tap starts the move again, so the button keeps toggling.
        Run(game, "tap CameraButton", "wait 1");
        Assert.True(Travelling());
    }

    /// <summary>
    /// Each screen x picks a zone: 840 works RootJoint with lever Gear, 720 works Joint2 with
    /// Gear2, and 600 works Bucket with Gear3. Swiping up from y 50 to 150 turns the joint below
    /// zero (359 or 358) and tilts the lever to 10. Swiping down turns the joint to 1 or 2 and
    /// tilts the lever to 350. Only RootJoint swiped up stays silent, and ending the touch returns
    /// the lever to 0.
    /// </summary>
    [Theory]
    [InlineData(840f, 50f, 150f, "RootJoint", 359f, "Gear", 10f, false)]
    [InlineData(840f, 150f, 50f, "RootJoint", 1f, "Gear", 350f, true)]
    [InlineData(720f, 50f, 150f, "Joint2", 358f, "Gear2", 10f, true)]
    [InlineData(720f, 150f, 50f, "Joint2", 2f, "Gear2", 350f, true)]
    [InlineData(600f, 50f, 150f, "Bucket", 358f, "Gear3", 10f, true)]
    [InlineData(600f, 150f, 50f, "Bucket", 2f, "Gear3", 350f, true)]
    public void SwipesInAZoneTurnItsJointAndTiltItsLever(float x, float from, float to, string joint, float angle, string lever, float tilt, bool sounding)
    {
        var game = Level(1, Driving);
        Player.Touch(x, from, TouchPhase.Began);
        for (int i = 0; i < 10; i++) Player.Touch(x, to, TouchPhase.Moved);
        Assert.Equal(angle, At(game, joint).eulerAngles.x, 2);
        Assert.Equal(tilt, At(game, lever).eulerAngles.x, 2);
        Assert.Equal(sounding, Shown(game, "ExcavatorSound"));
        Player.Touch(x, to, TouchPhase.Ended);
        Assert.Equal(0f, At(game, lever).eulerAngles.x, 2);
    }

    [Fact]
    public void TwoFingersWorkTwoZonesAtOnce()
    {
        // The Joint2 finger is held still while a second finger swipes in the drive zone. Both the
        // joint and the excavator's forward move to z 101 take effect, and both levers stay
        // tilted.
        var game = Level(1, Driving);
        Fingers((720f, 50f, TouchPhase.Began));
        Fingers((720f, 150f, TouchPhase.Moved));
        Fingers((720f, 150f, TouchPhase.Stationary), (100f, 50f, TouchPhase.Began));
        for (int i = 0; i < 10; i++) Fingers((720f, 150f, TouchPhase.Stationary), (100f, 150f, TouchPhase.Moved));
        Assert.Equal(357.6f, At(game, "Joint2").eulerAngles.x, 2);
        Assert.Equal(101f, At(game, "Excavator").position.z, 3);
        Assert.Equal(10f, At(game, "Gear2").eulerAngles.x, 2);
        Assert.Equal(10f, At(game, "Gear4").eulerAngles.x, 2);
    }

    [Fact]
    public void TouchPhasesCountInFramesWithoutAPhysicsStep()
    {
        var game = Level(1, Driving);
        // A 0.004 s frame is too short to hold a 0.02 s physics step.
        Engine.FrameLength = 0.004f;
        // The Began touch falls in a frame with no physics step, yet the swipe still turns Joint2
        // to the full 358 that a normal swipe gives.
        Player.Touch(720f, 50f, TouchPhase.Began);
        Engine.FrameLength = 0.02f;
        for (int i = 0; i < 10; i++) Player.Touch(720f, 150f, TouchPhase.Moved);
        Player.Touch(720f, 150f, TouchPhase.Ended);
        Assert.Equal(358f, At(game, "Joint2").eulerAngles.x, 2);

        Player.Touch(720f, 50f, TouchPhase.Began);
        for (int i = 0; i < 10; i++) Player.Touch(720f, 150f, TouchPhase.Moved);
        // This time the Ended touch lands in the short frame, and Gear2 still returns to 0.
        Engine.FrameLength = 0.004f;
        Player.Touch(720f, 150f, TouchPhase.Ended);
        Assert.Equal(0f, At(game, "Gear2").eulerAngles.x, 2);
    }

    /// <summary>One frame with a touch for each finger.</summary>
    static void Fingers(params (float x, float y, TouchPhase phase)[] fingers)
    {
        // Replaces the whole touch list for this frame with one touch per finger, then runs
        // exactly one engine frame.
        Input.touches = Array.ConvertAll(fingers, finger => new Touch { position = new Vector2(finger.x, finger.y), phase = finger.phase });
        Engine.Step();
    }

    [Fact]
    public void ABlockedDirectionDoesNotMoveUntilTheContactEnds()
    {
        var game = Level(1, Driving);
        // While the bucket touches the truck's base collider, the swipe that turned RootJoint to 1
        // degree in the theory above leaves it at 0.
        Run(game, "hit Bucket enter BaseColliderOfDumpTruck", "swipe 840 150 840 50 10");
        Assert.Equal(0f, At(game, "RootJoint").eulerAngles.x, 2);
        Run(game, "hit Bucket exit BaseColliderOfDumpTruck", "swipe 840 150 840 50 10");
        // After the contact ends, the same swipe gives 1 degree, matching the ten Moved frames
        // that the theory plays by hand.
        Assert.Equal(1f, At(game, "RootJoint").eulerAngles.x, 2);
    }

    [Fact]
    public void DriveZoneMovesAlongTheExcavatorsOwnAxisAndTurnsIt()
    {
        var game = Level(1, Driving);
        var excavator = At(game, "Excavator");
        // The asserts take the excavator to start at x 100 and z 100, and an upward swipe in the
        // drive zone moves it one unit forward, to z 101.
        Run(game, "swipe 100 50 100 150 10");
        Assert.Equal(101f, excavator.position.z, 3);
        Player.Touch(100, 100, TouchPhase.Began);
        // A rightward drag turns the excavator 3 degrees about y and tilts Gear4 to 350 about z
        // until the touch ends.
        for (int i = 0; i < 10; i++) Player.Touch(200, 100, TouchPhase.Moved);
        Assert.Equal(3f, excavator.eulerAngles.y, 3);
        Assert.Equal(350f, At(game, "Gear4").eulerAngles.z, 2);
        Player.Touch(200, 100, TouchPhase.Ended);
        Assert.Equal(0f, At(game, "Gear4").eulerAngles.z, 2);
        Run(game, "swipe 100 50 100 150 10");
        // The second forward swipe follows the turned heading: one unit at 3 degrees adds sin 3° ≈
        // 0.0523, so x is about 100.0523.
        Assert.Equal(100f + (float)Math.Sin(Math.PI * 3 / 180), excavator.position.x, 3);
    }

    [Fact]
    public void SwipingPlaysTheMachineOnlyWithSoundOn()
    {
        // With no sound pref, the camera's AudioSource stays silent even while Joint2 moves; with
        // "pref sound 1" the same swipe plays it.
        var quiet = Level(1, "tap StartButton", "tap DriveButton", "swipe 720 50 720 150 5");
        Assert.False(quiet.Scene.Game.MainCam.GetComponent<AudioSource>().isPlaying);
        var loud = Level(1, "pref sound 1", "tap StartButton", "tap DriveButton", "swipe 720 50 720 150 5");
        Assert.True(loud.Scene.Game.MainCam.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void BucketContactsBlockAndFreeTheMovesTheyList()
    {
        var game = Level(1, Driving);
        // Contact with Body_LOD3 clears all six allowed flags, and leaving it and then touching
        // SandPile sets them all again.
        Run(game, "hit Bucket enter Body_LOD3");
        Assert.False(Constants.rootJoinSwipeDownAllowed || Constants.bucketJoinSwipeUpAllowed || Constants.armJoinSwipeUpAllowed
            || Constants.wholeSwipeUpAllowed || Constants.wholeSwipeLeftAllowed || Constants.wholeSwipeRightAllowed);
        Run(game, "hit Bucket exit Body_LOD3", "hit Bucket enter SandPile");
        Assert.True(Constants.rootJoinSwipeDownAllowed && Constants.bucketJoinSwipeUpAllowed && Constants.armJoinSwipeUpAllowed
            && Constants.wholeSwipeUpAllowed && Constants.wholeSwipeLeftAllowed && Constants.wholeSwipeRightAllowed);

        // The target name holds a space, and the command still reaches that object; the contact
        // shows both boundary walls, and leaving hides them.
        Run(game, "hit Bucket enter Sand Deposit");
        Assert.True(Shown(game, "BoundaryWall1") && Shown(game, "BoundaryWall2"));
        Run(game, "hit Bucket exit Sand Deposit");
        Assert.False(Shown(game, "BoundaryWall1") || Shown(game, "BoundaryWall2"));
    }

    [Fact]
    public void TouchingThePileFillsAnEmptyBucketOnce()
    {
        // A bucket staying on the pile takes one fill: the flag turns on and SandOnBucket shows.
        var game = Level(1, "tap StartButton", "hit Bucket stay SandPile");
        Assert.True(Constants.bucketHasSand && Shown(game, "SandOnBucket"));
        // A second stay with the bucket already full leaves the pile at its once-filled scale of
        // 8, 4, 8.
        Run(game, "hit Bucket stay SandPile");
        Assert.True(At(game, "SandPile").localScale == new Vector3(8f, 4f, 8f));
        for (int i = 0; i < 3; i++)
        {
            // Clearing the flag by hand lets each stay take another fill, and three more fills,
            // four in all, shrink the pile to zero scale.
            Constants.bucketHasSand = false;
            Run(game, "hit Bucket stay SandPile");
        }
        Assert.True(At(game, "SandPile").localScale == Vector3.zero);
    }

    [Fact]
    public void OnlyABucketWithSandIsMarkedOverTheTruck()
    {
        // Over the detector with an empty bucket, nothing is marked. After a fill, the mark turns
        // on and the sandstorm spot is set to 100, 7, 106; leaving clears the mark again.
        var game = Level(1, "tap StartButton", "hit DumpTruck enter DetectingBucketHere");
        Assert.False(Constants.bucketIsOnTruck);
        Run(game, "hit Bucket stay SandPile", "hit DumpTruck enter DetectingBucketHere");
        Assert.True(Constants.bucketIsOnTruck);
        Assert.True(Constants.positionForSandStorm == new Vector3(100f, 7f, 106f));
        Run(game, "hit DumpTruck exit DetectingBucketHere");
        Assert.False(Constants.bucketIsOnTruck);
    }

    [Fact]
    public void TippingPast32DegreesCountsTheLoadOnce()
    {
        var game = Level(3, Loaded);
        // Level 3 needs two loads. At the 2 degrees per ten frames that the Bucket rows of the
        // theory show, 150 Moved frames tip about 30 degrees, short of 32, so nothing counts. The
        // 20 frames after that reach about 34, and the load scores.
        Run(game, "swipe 600 200 600 100 150");
        Assert.Equal(0, Constants.NoOfSands);
        Run(game, "swipe 600 200 600 100 20");
        Assert.Contains("score 1/2", game.Status());
        // Scoring empties the bucket, shows sand in the truck, and spawns the detonator at the
        // sandstorm spot set when the bucket came over the truck.
        Assert.False(Shown(game, "SandOnBucket"));
        Assert.True(Shown(game, "TruckSand"));
        Assert.True(GameObject.Find("SandDetonator(Clone)").transform.position == new Vector3(100f, 7f, 106f));
        // Tipping further with the emptied bucket adds nothing to the count.
        Run(game, "swipe 600 200 600 100 20");
        Assert.Equal(1, Constants.NoOfSands);
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(3, 3)]
    public void TheLastLoadCompletesTheLevelTwoSecondsLater(int unlocked, int unlockedAfter)
    {
        var game = Level(1, $"pref levels_unlocked {unlocked}", "pref earnings 5");
        Run(game, Loaded);
        // 170 frames tip past 32 degrees in one go; the complete layer is still hidden 1.8 s later
        // and is shown at 2 s.
        Run(game, "swipe 600 200 600 100 170", "wait 1.8");
        Assert.False(Shown(game, "LevelCompleteLayer"));
        Run(game, "wait 0.2");
        Assert.True(Shown(game, "LevelCompleteLayer"));
        // Earnings go from 5 to 15. Finishing level 1 lifts an unlock count of 1 to 2 but leaves a
        // count of 3 as it is.
        Assert.Equal(15, PlayerPrefs.GetInt("earnings"));
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
    }

    [Fact]
    public void RunningOutOfTimeEndsTheGameOnce()
    {
        // The two-minute clock of level 2 doesn't run before Start.
        var game = Level(2, "wait 2");
        Assert.Contains("time 2:00", game.Status());
        // 119 seconds are not enough, and the 120th second ends the game.
        Run(game, "tap StartButton", "wait 119");
        Assert.False(Shown(game, "GameOverLayer"));
        Run(game, "wait 1");
        Assert.True(Shown(game, "GameOverLayer"));
        // Hiding the layer by hand and waiting shows that the game-over is raised only once.
        game.Scene.Game.GameOverLayer.SetActive(false);
        Run(game, "wait 1");
        Assert.False(Shown(game, "GameOverLayer"));
    }

    [Fact]
    public void ACompletedLevelIsNotTurnedIntoAGameOver()
    {
        var game = Level(2, Loaded);
        // After the winning tip, waiting past the two-minute limit leaves the complete layer as
        // the only thing shown.
        Run(game, "swipe 600 200 600 100 170", "wait 121");
        Assert.EndsWith("shown: LevelCompleteLayer]", game.Status());
    }

    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        // Five seconds paused keep the clock at 4:00 and stop the music that the swipe started;
        // Resume restarts both.
        var game = Level(1, "pref sound 1", "tap StartButton", "tap DriveButton", "swipe 720 50 720 150 5", "key Escape", "wait 5");
        var music = game.Scene.Game.MainCam.GetComponent<AudioSource>();
        Assert.Equal("[Level : 1 | score 0/1 | $ 0 | time 4:00 | shown: PauseLayer]", game.Status());
        Assert.False(music.isPlaying);
        Run(game, "tap Resume", "wait 1");
        Assert.Equal("[Level : 1 | score 0/1 | $ 0 | time 3:59 | shown: JoySticks]", game.Status());
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void RetryRebuildsTheLevelAndMenuLeavesIt()
    {
        // Earnings saved after the loss appear after Retry, along with a fresh clock and mission
        // screen.
        var lost = Level(2, "tap StartButton", "wait 121", "pref earnings 40", "tap Retry");
        Assert.Equal("[Level : 2 | score 0/1 | $ 40 | time 2:00 | shown: MissionScreen1 Controller]", lost.Status());

        var won = Level(1, Loaded);
        // After completion, Menu leaves for the main menu scene.
        Run(won, "swipe 600 200 600 100 170", "wait 3", "tap Menu");
        Assert.Equal("[scene: MainMenuScene]", won.Status());
    }

    [Theory]
    [InlineData("Cube1", "ParkFront1", "ParkBack1", 0)]
    [InlineData("Cube2", "ParkFront2", "ParkBack2", 1)]
    [InlineData("Cube3", "ParkBack1", "ParkFront1", 2)]
    [InlineData("Cube4", "ParkBack2", "ParkFront2", 3)]
    public void ParkingSensorsFollowThePadBelow(string corner, string pad, string wrongPad, int flag)
    {
        // The flag index picks the matching cubeNParked getter, since each row names one corner
        // cube with its own pad and the other pad on that side.
        Func<bool>[] parked = { () => Constants.cube1Parked, () => Constants.cube2Parked, () => Constants.cube3Parked, () => Constants.cube4Parked };
        var game = Level(1, "tap StartButton");
        Assert.True(parked[flag]());
        // Placing the corner half a unit above the other pad and letting one 0.02 s frame run
        // clears its flag; above its own pad, the flag is set again.
        At(game, corner).position = At(game, wrongPad).position + new Vector3(0f, 0.5f, 0f);
        Run(game, "wait 0.02");
        Assert.False(parked[flag]());
        At(game, corner).position = At(game, pad).position + new Vector3(0f, 0.5f, 0f);
        Run(game, "wait 0.02");
        Assert.True(parked[flag]());
        // Once the game is over, the flag drops even with the cube on the right pad.
        Constants.isGameOver = true;
        Run(game, "wait 0.02");
        Assert.False(parked[flag]());
    }

    [Fact]
    public void ArrowMovesUpAndBack()
    {
        // The arrow is at y 7 after 0.46 s and back at 5 half a second later.
        var game = Level(1, "tap StartButton", "wait 0.46");
        Assert.Equal(7f, At(game, "Arrow").position.y, 2);
        Run(game, "wait 0.5");
        Assert.Equal(5f, At(game, "Arrow").position.y, 2);
    }

    [Fact]
    public void SandTouchingTheTruckStops()
    {
        var game = Level(1, "tap StartButton");
        var sand = game.Scene.Named["SandPile"].GetComponent<Rigidbody>();
        sand.velocity = new Vector3(0f, -3f, 1f);
        // Both a first contact and a continuing one between the truck and the pile zero the pile's
        // velocity.
        Run(game, "hit DumpTruck enter SandPile");
        Assert.True(sand.velocity == Vector3.zero);
        sand.velocity = new Vector3(0f, -3f, 1f);
        Run(game, "hit DumpTruck stay SandPile");
        Assert.True(sand.velocity == Vector3.zero);
    }

    [Fact]
    public void UnknownInputChangesNothing()
    {
        var game = Level(1, "tap StartButton");
        string before = game.Status();
        // Unknown commands, unknown object names and a swipe with too few numbers all leave the
        // status as it was.
        Run(game, "jump", "tap Nowhere", "hit Bucket enter Nowhere", "swipe 1 2");
        Assert.Equal(before, game.Status());
    }
}
