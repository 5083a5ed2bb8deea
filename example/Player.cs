using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one level: loads the level scene, turns input lines into a player's
/// taps, swipes, keys and contacts, runs the frames, and tells what the screen shows.
/// </summary>
public class Player
{
    static readonly Dictionary<string, string> Contacts = new Dictionary<string, string>
    {
        ["enter"] = "OnCollisionEnter", ["stay"] = "OnCollisionStay", ["exit"] = "OnCollisionExit"
    };

    public readonly LevelScene Scene = new LevelScene();

    /// <summary>Starts the level, as the main menu would.</summary>
    public Player(int level)
    {
        Constants.LevelCount = level;
        Application.LoadLevel(LevelScene.Name);
        Engine.Step();
    }

    /// <summary>Plays one input line; an unknown command or object is said and changes nothing.</summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        GameObject target = null, other = null;
        string message = null;
        var game = Scene.Game;
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap" when Scene.Named.TryGetValue(string.Join(" ", words.Skip(1)), out target):
                Input.mousePosition = Scene.Game.HudCamera.WorldToScreenPoint(target.transform.position);
                Input.mouseDown = Input.mouseHeld = true;
                Engine.Step();
                Input.mouseUp = true;
                Engine.Step();
                break;
            case "swipe" when numbers.Length == 5 && !numbers.Any(float.IsNaN) && numbers[4] >= 0:
                Touch(numbers[0], numbers[1], TouchPhase.Began);
                for (int i = 0; i < numbers[4]; i++) Touch(numbers[2], numbers[3], i == 0 ? TouchPhase.Moved : TouchPhase.Stationary);
                Touch(numbers[2], numbers[3], TouchPhase.Ended);
                break;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Input.keysDown.Add(key);
                Engine.Step();
                break;
            case "hit" when words.Length > 3 && Scene.Named.TryGetValue(words[1], out target) && Contacts.TryGetValue(words[2], out message)
                && Scene.Named.TryGetValue(string.Join(" ", words.Skip(3)), out other) && other.GetComponent<Collider>() != null:
                target.SendMessage(message, new Collision(other.GetComponent<Collider>()));
                Engine.Step();
                break;
            case "wait" when numbers.Length == 1 && numbers[0] >= 0:
                for (int i = 0; i < Math.Round(numbers[0] / Engine.FrameLength); i++) Engine.Step();
                break;
            case "pref" when words.Length == 3 && int.TryParse(words[2], out int value):
                PlayerPrefs.SetInt(words[1], value);
                Engine.Step();
                break;
            default:
                Console.WriteLine("not understood, nothing done: " + line);
                break;
        }
        // A level loaded at the end of the last frame starts in the next one.
        if (Scene.Game != game) Engine.Step();
    }

    /// <summary>One frame with one touch at screen point x,y.</summary>
    public static void Touch(float x, float y, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Engine.Step();
    }

    /// <summary>The level's texts and which screens are shown, or the scene loaded instead.</summary>
    public string Status()
    {
        if (Application.loadedLevelName != LevelScene.Name) return "[scene: " + Application.loadedLevelName + "]";
        var game = Scene.Game;
        var screens = game.MissionScreen.Concat(new[] { game.JoySticks, game.Controller, game.PauseLayer, game.GameOverLayer, game.LevelCompleteLayer });
        string shown = string.Join(" ", screens.Where(screen => screen.activeSelf).Select(screen => screen.name));
        return $"[{game.LevelNo.text} | score {game.LevelScore.text} | {game.Earnings.text} | time {game.Timmer.GetComponent<Text>().text} | shown: {shown}]";
    }
}
