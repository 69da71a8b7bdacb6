/*
 * Plays the level-complete slide, then resets the round. animateLevelComplete raises both flags.
 * Update then pushes the approve box right and the reject box left, and turns them around once the
 * approve box reaches x 4.5. When the approve box drops below x 1.1, Update snaps both boxes back
 * to the positions cached in Start, destroys the stamped cards through returnToNormal and
 * re-enables play through restartGame. resumeGame clears the cards and hides the win panel but
 * leaves the flags alone.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour {

    public GameObject approveBox;
    public GameObject rejectBox;

    public createPaperStack appStack;
    public createPaperStack rejStack;


    public GameObject WinUI;

    public TimerText timerText;

    private bool AnimateChecker;
    private Transform approveTransform;
    private Transform rejectTransform;

    private Vector3 origPosApprove;
    private Vector3 origPosReject;

    private bool isAnimating;
    /// <summary>
    /// Either "right" (moving outward) or "left" (returning); any value other than "right" moves
    /// the boxes back.
    /// </summary>
    private string directionToFace = "right";
    // Use this for initialization
    void Start () {
        AnimateChecker = false;
        isAnimating = false;
        approveTransform = approveBox.GetComponent<Transform>();
        rejectTransform  = rejectBox.GetComponent<Transform>();
        // Cached here so the slide can end by snapping the boxes back exactly, whatever overshoot
        // the last frame left.
        origPosApprove = approveTransform.position;
        origPosReject = rejectTransform.position;
	}

    private void restartGame()
    {
        AnimateChecker = false;
        Debug.Log("CAN PLAY AGAIN!");
        isAnimating = false;
        GlobalVar.redCards = 0;
        GlobalVar.greenCards = 0;
        GlobalVar.levelComplete = false;
        GlobalVar.canClick = true;
        


    }

    private void returnToNormal()
    {
        Debug.Log("RETURN TO NORMAL!");
        // Every card object is destroyed first, and the list is then emptied so the next round
        // starts from zero entries.
        for(int X = 0; X <= GlobalVar.allCards.Count-1; X++)
        {
            Destroy(GlobalVar.allCards[X]);
        }
        Debug.Log(GlobalVar.allCards.Count);
        if(GlobalVar.allCards.Count >= 1)
        {
            GlobalVar.allCards.RemoveRange(0, GlobalVar.allCards.Count);
  
        }
        appStack.markersReset();
        rejStack.markersReset();


    }

    public void resumeGame()
    {


        WinUI.SetActive(false);
        returnToNormal();

    
    }
	
    public void animateLevelComplete()
    {
        AnimateChecker = true;
        isAnimating = true;
    }

    void animateCheckerisactive()
    {
        Debug.Log("ON START MOFO");
    }

	// Update is called once per frame
	void Update () {
        
		if(AnimateChecker == true)
        {
            Debug.Log(AnimateChecker);
            if (isAnimating == true)
            {
                Debug.Log("HUWAHA");
                if (approveBox.transform.position.x >= 4.5f)
                {
                    directionToFace = "left";
                }
                else if (approveBox.transform.position.x < 1.1f)
                {
                    // Order here is positions, then card cleanup, then flags; the return skips
                    // this frame's movement so the snapped positions stay.
                    approveBox.transform.position = origPosApprove;
                    rejectBox.transform.position = origPosReject;
                    directionToFace = "right";
                    returnToNormal();
                    restartGame();
                    return;




                }


                if(directionToFace == "right")
                {
                    // Vector3.left * -50 is +50 on x, so the approve box moves right and the
                    // reject box left at 50 units per second, about 0.83 units a frame at 60 fps.
                    approveBox.transform.position += Vector3.left * -50f * Time.deltaTime;
                    rejectBox.transform.position += Vector3.left * 50f * Time.deltaTime;
                }
                else
                {
                    approveBox.transform.position += Vector3.left * 50f * Time.deltaTime;
                    rejectBox.transform.position += Vector3.left * -50f * Time.deltaTime;
                }

            }



            

        }

	}
}
