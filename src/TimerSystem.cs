/*
 * Counts a round's time down by frame time while b_countingDown is set and shows the whole seconds
 * left. RoundStart loads the duration for rounds 1 to 4 and starts the count; GameController polls
 * GetCurrTime and stops it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerSystem : MonoBehaviour
{
    public Text TimerText;
    public float startTime;
    public float timeLeft;
    public bool b_countingDown;

    public float timeRound1;
    public float timeRound2;
    public float timeRound3;
    public float timeRound4;



    public static TimerSystem instance;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        timeLeft = startTime;

    }

    // Update is called once per frame
    void Update()
    {
        if (b_countingDown)
        {
            timeLeft -= Time.deltaTime;
        }
    
        // The cast drops the fraction, so 12.9 shows 12 and 0.7 shows 0.
        TimerText.text = string.Empty + (int)timeLeft;
    }

    void ResetTimer()
    {
        timeLeft = startTime;
    }

    public float GetCurrTime()
    {
        return timeLeft;
    }

    public void StartCountdown()
    {
        b_countingDown = true;
    }

    public void StopCountdown()
    {
        b_countingDown = false;
    }


    //Make a round timer depending on the currRound variable
    public void RoundStart(int currRound)
    {

        StartCountdown();
        // Any other round number keeps the previous timeLeft, and the countdown still runs.
        if (currRound == 1)         
        {
            timeLeft = timeRound1;
        }
        else if (currRound == 2)
        {
            timeLeft = timeRound2;
        }
        else if (currRound == 3)
        {
            timeLeft = timeRound3;
        }
        else if (currRound == 4)
        {
            timeLeft = timeRound4;
        }
    }
}
