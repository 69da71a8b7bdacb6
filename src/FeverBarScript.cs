/*
 * Drives fever mode from GlobalVar.feverScore and shows it on a slider. The score drains on a
 * fixed tick. Reaching the slider maximum starts fever: it turns on effects, vibration and fades
 * and sets isFever and isInvulnerable. Draining back to 0 ends fever, and invulnerability lasts
 * one more second. EmptyIt ends fever at once with no fades and no grace period.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeverBarScript : MonoBehaviour
{
    public Slider slider;
    private float counter,dropOff;
    public float maxValToInc = 0.2f;
    public FadeToNone fadeToNone;
    public GameObject activeMode, inactiveMode;
    public FadeToNone feverModeText, feverModeBar;
    public ParticleSystem particleSystem;

    public Text score_text;
    private Color textColor;

    private bool didVibrate, countDropOff;

    
    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
        dropOff = 0;
        didVibrate = false;
        // The slider's maximum is published through GlobalVar.sliderMax.
        GlobalVar.sliderMax = slider.maxValue;
        textColor = score_text.color;
    }
    /// <summary>
    /// Ends fever at once but leaves GlobalVar.isInvulnerable untouched.
    /// </summary>
    public void EmptyIt(){
        score_text.color = textColor;
        particleSystem.Stop();
        GlobalVar.isFever = false;
        didVibrate = false;
        dropOff = 0;
        GlobalVar.feverScore = 0;
        activeMode.SetActive(false);
        inactiveMode.SetActive(true);
        slider.value = 0;
    }
    public void FillIt(){

    }
    // Update is called once per frame
    void Update()
    {
        // Subtracts 0.2 per tick of at least 0.1 s, about 2 points per second at most. The
        // leftover time is dropped when counter resets, so low frame rates drain more slowly.
        counter += Time.deltaTime;
        if(counter >= 0.1f){
            counter = 0;
            GlobalVar.feverScore -= 0.2f;
        }
        if (GlobalVar.isFever == false)
        {
            // Outside fever the score is clamped at 0 so the drain cannot push it negative.
            if (GlobalVar.feverScore <= 0)
            {
                GlobalVar.isFever = false;
                didVibrate = false;
                GlobalVar.feverScore = 0;
                activeMode.SetActive(false);
                inactiveMode.SetActive(true);
            }
            else if (GlobalVar.feverScore >= slider.maxValue)
            {
                GlobalVar.feverScore = slider.maxValue;
                if(GlobalVar.isFever == false){
                    score_text.color = Color.white;
                    particleSystem.Play();
                    dropOff = 0;
                    countDropOff = false;
                    didVibrate = true;
                    if (GlobalVar.canVibrate == 1)
                    {
                        Handheld.Vibrate();
                    }
                    fadeToNone.FadeNow();
                    feverModeText.FadeNow();
                    feverModeBar.FadeNow();
                }
                GlobalVar.isFever = true;
                GlobalVar.isInvulnerable = true;
                activeMode.SetActive(true);
                inactiveMode.SetActive(false);
            }
        }else{
            // Fever ends only when the drained score reaches 0, then countDropOff keeps the player
            // invulnerable for about one second.
            if(GlobalVar.feverScore <= 0){
                particleSystem.Stop();
                fadeToNone.FadeNow();
                score_text.color = textColor;
                GlobalVar.isFever = false;
                didVibrate = false;
                GlobalVar.feverScore = 0;
                activeMode.SetActive(false);
                inactiveMode.SetActive(true);
                countDropOff = true;
            }
        }
        if(countDropOff == true){
            dropOff += Time.deltaTime;
            if(dropOff >= 1f){
                countDropOff = false;
                GlobalVar.isInvulnerable = false;
            }
        }
        
        // The slider shows the score as it stands after this frame's drain and clamping.
        slider.value = GlobalVar.feverScore;
    }
}
