using UnityEngine;
using UnityEngine.UI;


public class ScoreTextScript : MonoBehaviour { 

    public Text score_text;


    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // The count stops updating at game over, because TimerText resets passedPapers then.
        if (GlobalVar.isGameOver == true)
        {
            return;
        }
        score_text.text = GlobalVar.passedPapers.ToString() + "/" + GlobalVar.totalToPassPaper.ToString();
    }
}
