/*
 * Win banner that plays its sound on Start. showMe picks a random caption, and Update moves
 * GlobalVar.isTransitioning from "wait" to "canClick" after 1.5 seconds.
 */
using UnityEngine;

using UnityEngine.UI;

public class playOnWin : MonoBehaviour {

    private AudioSource audioSource;

    public Text m_Text;

    public LevelCompleteScript levelCompleteScript;

    private float counter;

	// Use this for initialization
	void Start () {
        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.Play();
        counter = 0;
    }


    public void showMe()
    {
         // Restarts the 1.5 second wait for this showing.
         counter = 0;
        m_Text.text = "PERFECT!";
        // Range(0, 3) gives 0, 1 or 2: 1 shows PERFECT!, 2 shows CLEARED!, and 0 shows AWESOME!.
        int randomSentence = UnityEngine.Random.Range(0, 3);

        if(randomSentence == 1)
        {
            m_Text.text = "PERFECT!";
        }        
        else if (randomSentence == 2)
        {     
            m_Text.text = "CLEARED!";
        }
        else
        {
            m_Text.text = "AWESOME!";

        }




    }
	// Update is called once per frame
	void Update () {
	
        if(GlobalVar.isTransitioning == "wait")
        {
            counter += Time.deltaTime;
            if(counter >= 1.5f)
            {
                GlobalVar.isTransitioning = "canClick";
            }
        }
	}
}
