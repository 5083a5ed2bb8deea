/*
 * Builds a lone sprite button on the Buttons scene with a HUD camera, drives it by setting mouse
 * fields and stepping one frame at a time, and checks its sprite swaps, click events and fit to
 * the screen's aspect ratio. It also reads the gun table that Constants builds from saved unlock
 * prefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The parts that need no level: the sprite button and the guns by level.</summary>
public class PartsTests : Play
{
    /// <summary>
    /// Steps once after loading the scene, then steps again once the button is set up, so one frame
    /// runs before the caller's input. The clicks list gathers each object that
    /// TouchDown_Click_Event passes.
    /// </summary>
    static DialogButton Button(out List<GameObject> clicks)
    {
        Application.LoadLevel("Buttons");
        Engine.Step();
        new GameObject("HudCamera") { tag = "HUDCamera" }.AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
        var button = new GameObject("Button");
        button.transform.position = new Vector3(1f, 0f, 0f);
        button.AddComponent<Collider>();
        button.AddComponent<SpriteRenderer>();
        var dialog = button.AddComponent<DialogButton>();
        dialog.hasTexture = true;
        dialog.texture1 = new Sprite();
        dialog.texture2 = new Sprite();
        var seen = new List<GameObject>();
        dialog.TouchDown_Click_Event += seen.Add;
        clicks = seen;
        Engine.Step();
        return dialog;
    }

    static void Mouse(float x, float y, bool down, bool up)
    {
        // One frame of mouse input, in which held follows down.
        Input.mousePosition = new Vector3(x, y, 0f);
        Input.mouseDown = Input.mouseHeld = down;
        Input.mouseUp = up;
        Engine.Step();
    }

    [Fact]
    public void AClickCountsOnlyWhenPressAndReleaseLandOnTheButton()
    {
        var dialog = Button(out var clicks);
        var sprite = dialog.GetComponent<SpriteRenderer>();
        // The point (580, 320) counts as over the button, and (100, 100) as off it.
        Mouse(580f, 320f, true, false);
        Assert.Same(dialog.texture2, sprite.sprite);
        Mouse(580f, 320f, false, true);
        Assert.Same(dialog.texture1, sprite.sprite);
        Assert.Equal(new[] { dialog.gameObject }, clicks);

        Mouse(580f, 320f, true, false);
        // A press on the button with the release off it adds no click.
        Mouse(100f, 100f, false, true);
        Assert.Single(clicks);
    }

    [Fact]
    public void OnAWiderScreenScaleAndPlaceFollowTheAspectRatio()
    {
        // 1920 by 1080 gives 1.778 width per unit of height, against 1.5 for the 960 by 640 design
        // screen. The ratio 1.778 / 1.5 = 1.185 scales x and moves the button's x of 1 to 1.185,
        // while y keeps 1.
        Screen.width = 1920;
        Screen.height = 1080;
        var dialog = Button(out _);
        Assert.Equal(1.185f, dialog.transform.localScale.x, 3);
        Assert.Equal(1f, dialog.transform.localScale.y, 3);
        Assert.Equal(1.185f, dialog.transform.position.x, 3);
    }

    [Fact]
    public void GunsFollowTheSavedUnlocksWithLevelTwosHkServingLevelThree()
    {
        // Level 2's HK unlock counts for levels 2 and 3 but not for level 1. Level 3's sniper
        // unlock applies to level 3, and M4A1 stays locked.
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUNS_LEVEL2_HK, 1);
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUNS_LEVEL3_SNIPER, 1);
        var guns = Constants.GetGuns();
        Assert.Equal(0, guns[1][GUN_TYPE.HKGUN]);
        Assert.Equal(1, guns[2][GUN_TYPE.HKGUN]);
        Assert.Equal(1, guns[3][GUN_TYPE.HKGUN]);
        Assert.Equal(1, guns[3][GUN_TYPE.SNIPER]);
        Assert.Equal(0, guns[3][GUN_TYPE.M4A1]);
        Assert.Equal("Level2_HKGUN", Constants.PLAYER_PREF_GUNS_LEVEL2_HK);
    }
}
