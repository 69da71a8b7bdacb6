/*
 * One script serves two timers, chosen by textStyle. The "countdown" instance, started by
 * cdTimerStart, shows READY and then GO!, sets GlobalVar.isPlaying, resets otherTimerText and then
 * hides itself. Any other style is the round clock. It counts down from 21 seconds while playing
 * and while the level is not complete, and shows BG in the last 6 seconds. At zero it ends the
 * game once, resets the round's GlobalVar counters and lists, and shows GameOverUI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerText : MonoBehaviour {

    // start of the game countdown
    //This is just a script for 1 timer

    public Text timer_text;
    public Text feedback;
    public GameObject BG;

    float timerCountDown;


    public string textStyle;

    bool isCD;


    public TimerText otherTimerText;

    public gameOvertext gotext;

    public GameObject GameOverUI;

    AudioSource audioSource;


    public void cdTimerStart()
    {

        isCD = true;

        // 4 seconds leaves room for a READY phase and a one-second GO! phase before the intro
        // hides.
        timerCountDown = 4f;

        GlobalVar.isCountingDown = true;

    }

	void Start () {

        audioSource = gameObject.GetComponent<AudioSource>();

        // Starting at 21, the truncated display reads 20 after the first frame's decrement.
        timerCountDown = 21f;
    }

    public void resetTimer()
    {
        timerCountDown = 21f;
    }
	
	// Update is called once per frame
	void Update () {


        if(textStyle == "countdown")
        {
            if(isCD)
            {
                timerCountDown -= Time.deltaTime;
                timer_text.text = ((int)timerCountDown).ToString();


                timerCountDown -= Time.deltaTime;
                timer_text.text = ((int)timerCountDown).ToString();
                // The (int) cast truncates toward zero. The timer shows READY while the value is 2
                // or more and GO! for values in [1, 2), and below 1 the object deactivates. The
                // GO! branch runs every frame for that second, so the other timer is held at 21
                // until the intro ends.
                if ((int)timerCountDown - 1 == 0)
                {
                    timer_text.color = Color.green;

                    timer_text.text = "GO!";
                    GlobalVar.isPlaying = true;

                    otherTimerText.resetTimer();

                }else if ((int)timerCountDown - 1 < 0)
                {
                    gameObject.SetActive(false);
                    isCD = false;
                }
                else 
                {
                    timer_text.color = Color.red;

                    timer_text.text = "READY";

                }


                
            }
        }
        else
        {


            if (GlobalVar.isPlaying == true && !GlobalVar.levelComplete)
            {
                timerCountDown -= Time.deltaTime;
                timer_text.text = ((int)timerCountDown).ToString();
                // BG is the warning shown at 6 seconds or less; with truncation the text reads 6
                // down to 0.
                if (timerCountDown <= 6f)
                {
                    BG.SetActive(true);
                }
                else
                {
                    BG.SetActive(false);


                }

            }
                // This check runs even when not playing, but only once per game over; isCD keeps
                // the intro timer from ending the game.
                if (timerCountDown <= 0f && isCD == false && GlobalVar.isGameOver == false)
                {
                    gotext.textToDisplay = "FAILED GOAL " + GlobalVar.passedPapers.ToString() + "/" + GlobalVar.totalToPassPaper.ToString();

                    timerCountDown = 0f;
                    // Goal totals go back to 20 so the next run starts from a fresh target.
                    GlobalVar.passedPapers = 0;
                    GlobalVar.totalToPassPaper = 20;
                    // show score
                    GlobalVar.isPlaying = false;

                    GlobalVar.isGameOver = true;

                    GlobalVar.cardList = new List<int>();
                    GlobalVar.cardItemList = new List<int>();

                    GlobalVar.redList = new List<int>();
                    GlobalVar.greenList = new List<int>();
                    GlobalVar.redCards = 0;
                    GlobalVar.greenCards = 0;
                    GlobalVar.isCountingDown = false;


                  
                    feedback.text = "Game Over";

                    timer_text.text = ((int)timerCountDown).ToString();

                    GameOverUI.SetActive(true);



                }

            }



    }

    
}
