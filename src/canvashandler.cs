using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level timer on the Timmer object: once RestartTimer is set it counts Constants.TimeForWave
/// down in scaled time, so it stands still while the game is frozen, and shows the time left as
/// minutes:seconds. GameControllerLevel3 ends the level when it runs out.
/// </summary>
public class canvashandler : MonoBehaviour
{
    public bool RestartTimer;
    private bool running;

    void Update()
    {
        if (RestartTimer)
        {
            RestartTimer = false;
            running = true;
        }
        if (!running)
        {
            return;
        }
        Constants.TimeForWave = System.Math.Max(0f, Constants.TimeForWave - Time.deltaTime);
        int seconds = (int)System.Math.Ceiling(Constants.TimeForWave);
        GetComponent<Text>().text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
    }
}
