using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts up from zero and shows the time left against a fixed limit; the clock only runs in rooms
/// other than the first.
/// </summary>
public class Countdown : MonoBehaviour
{
    float currentWorldTimerSeconds = 0f;
    int currentWorldTimerMinutes = 0;

    float countdown;
    const float MAX_TIME_SECONDS = 59f;
    const float MAX_TIME_MINUTES = 0f;
    float displayTime;
    public Text txt;

    void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (World.GAME_STATE == 1 && World.CURRENT_ROOM != 0 && Options.start)
        {
            txt.enabled = true;
            currentWorldTimerSeconds += Time.deltaTime;
            // Passing 59 seconds wraps to the next minute; past MAX_TIME_MINUTES the time is up.
            if (currentWorldTimerSeconds >= MAX_TIME_SECONDS) 
            {
                currentWorldTimerSeconds = 0f;
                currentWorldTimerMinutes++;
            }

            if (currentWorldTimerMinutes > MAX_TIME_MINUTES)
            {
                Debug.Log("You lose");
                World.CURRENT_ROOM = Background.ARRAY_SIZE-1;
                // Play ends as at the last backdrop: no menu, and the clock stops.
                Options.start = false;
                Options.Option = 0;
                txt.enabled = false;
                return;
            }

            displayTime = Mathf.Floor(currentWorldTimerSeconds);
            // Time left, e.g. 12.7 s elapsed gives 59 - 12 = 47.
            int seconds = (int)MAX_TIME_SECONDS - (int)Mathf.Floor(currentWorldTimerSeconds);
            int minutes = (int)MAX_TIME_MINUTES - currentWorldTimerMinutes;
            txt.text = string.Format("Countdown: {0}:{1}", minutes, seconds);
        }
        else
        {
            txt.enabled = false;
        }
    }
}
