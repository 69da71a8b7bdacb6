/*
 * Runs the per-card stamping rule for the paper stack, using the shared GlobalVar state as the
 * only link between cards. checkStamping compares the stamp value with the top card's entry in
 * GlobalVar.cardList. On a match it adds score and counts the paper. It may remove the top card,
 * start a refill when none remain, or finish the wave. On a mismatch it resets the shared lists
 * and counters and shows the game-over UI. Update recolours and retextures each card every frame
 * from the entries at its slotToShow index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardScript : MonoBehaviour
{
    
    /// <summary>
    /// Index into GlobalVar.cardList, cardItemList and cardFeverList for this card; checkStamping
    /// also compares it with currentLayer - 1 to decide whether the top card is removed.
    /// </summary>
    public int slotToShow;
    public bool isCHecking = true;
    public animateOnClick AnimOnCl;
    public Transform stampLocation;
    
    public LevelCompleteScript levelCompleteScript;
    public PaperCreatorScript paperCreatorScript;
    public GameObject GameOverUI;

    public Texture[] greenTexture;
    public Texture[] redTexture;
    public Texture[] loadedTexture;

    public createPaperStack thePaperStackApprove;
    public createPaperStack thePaperStackReject;

    public Text m_Text;
    public gameOvertext gotext;

    private GameObject stampLoc;

    private Renderer rendererA;

    private AudioSource audioSource;

    private Texture textureToUse;
    public bool isFever;
    public Text nextLevelTextGoal, nextLevelTextTime, nextLevelTextLevel;

    public shakeCamera ShakeTheCamera;

    public GameObject winUI;

    public FeverBarScript feverBarScript;
    public FeedbackScoreText feedbackScoreText;
    public ZoneHelperScript zoneHelperScript;
    public FadeToNone fadeToNone;
    private string hexCode = "#FFE519FF";
    private Color newColor;

    void Start()
    {
        isFever = false;
        rendererA = GetComponent<Renderer>();
        // Finds the marker by object name and moves it onto this card, overwriting any
        // stampLocation assigned in the inspector; a scene without an object named "stampLocation"
        // leaves stampLoc null.
        stampLoc = GameObject.Find("stampLocation");
        stampLocation = stampLoc.GetComponent<Transform>();
        stampLocation.localPosition = transform.localPosition;

        newColor = new Color();
        ColorUtility.TryParseHtmlString(hexCode, out newColor);
    }
    /// <summary>
    /// Returns true only on a wrong stamp, which is game over; every other path returns false. The
    /// isFever parameter hides the field of the same name and forces a pass. During a refill
    /// nothing happens unless isFever is true.
    /// </summary>
    public bool checkStamping(int stampVal = 2, Slider theSlider = null, bool isFever = false){
        if(GlobalVar.isRefilling && isFever == false){return false;}

        // The top card lives at index currentLayer - 1; with 50 cards left the stamp is checked
        // against cardList[49].
        if (stampVal == GlobalVar.cardList[GlobalVar.currentLayer - 1] || isFever == true)
        {
            GlobalVar.passedPapers += 1;
            theSlider.value = GlobalVar.passedPapers;
            if(GlobalVar.isFever)
            {
                // Points equal scoreMultiplier times waveNumber, doubled in fever; for example 1 *
                // 3 * 2 = 6 in wave 3.
                GlobalVar.playerScore += (GlobalVar.scoreMultiplier * GlobalVar.waveNumber) * 2;
                feedbackScoreText.popUp((GlobalVar.scoreMultiplier * GlobalVar.waveNumber) * 2);
            }else{
                GlobalVar.playerScore += (GlobalVar.scoreMultiplier * GlobalVar.waveNumber);
                feedbackScoreText.popUp((GlobalVar.scoreMultiplier * GlobalVar.waveNumber));
            }
            // The high score is written to PlayerPrefs on every passing stamp that beats it, not
            // just at game over.
            if (GlobalVar.playerScore > PlayerPrefs.GetInt("highscore"))
            {
                PlayerPrefs.SetInt("highscore", GlobalVar.playerScore);
            }
            Debug.Log(GlobalVar.cardScriptsAll[GlobalVar.currentLayer - 1].slotToShow);
            Debug.Log(GlobalVar.currentLayer);
            Debug.Log((GlobalVar.currentLayer - 1) == GlobalVar.cardScriptsAll[GlobalVar.currentLayer - 1].slotToShow);
            // The top card is destroyed only when the card script at that layer displays the same
            // slot. currentLayer then drops by one, and at zero the stack is refilled with input
            // blocked through isRefilling.
            if ((GlobalVar.currentLayer - 1) == GlobalVar.cardScriptsAll[GlobalVar.currentLayer - 1].slotToShow)
            {
                Debug.Log("IN!!!");
                GlobalVar.cardsMain[GlobalVar.currentLayer - 1].SetActive(false);
                Destroy(GlobalVar.cardsMain[GlobalVar.currentLayer - 1]);
                GlobalVar.currentLayer -= 1;
                if (GlobalVar.currentLayer <= 0)
                {
                    AnimOnCl.startAnimating();
                    GlobalVar.isRefilling = true;
                    paperCreatorScript.CreateANewStack();

                }
                else
                {
                    // Moves the shared stamp marker onto the new top card so the next stamp lands
                    // there.
                    stampLocation.position = GlobalVar.cardsMain[GlobalVar.currentLayer - 1].GetComponent<Transform>().position;
                }
            }
            
            // The wave ends when passedPapers reaches the target. With wave 1's start target of
            // 30, the target becomes 40, the counter and slider restart at 0 and the wave becomes
            // 2. levelComplete stops a repeat until something clears it.
            if(GlobalVar.passedPapers >= GlobalVar.totalToPassPaper && GlobalVar.levelComplete == false){
                GlobalVar.totalToPassPaper += 10;
                theSlider.maxValue = GlobalVar.totalToPassPaper;
                GlobalVar.passedPapers = 0;
                theSlider.value = GlobalVar.passedPapers;
                GlobalVar.waveNumber += 1;
                GlobalVar.levelComplete = true;
                
                PlayerPrefs.SetInt("waveNumber", GlobalVar.waveNumber);

                // Every fifth wave (5, 10, 15...) switches the zone and fades the linked image.
                if (GlobalVar.waveNumber % 5 == 0)
                {
                    zoneHelperScript.ChangeNow();
                    fadeToNone.FadeNow();
                }
                // canClick is cleared before the level-complete animation, so a second completion
                // cannot start it again while canClick stays false.
                if(levelCompleteScript != null && GlobalVar.canClick == true){
                        Debug.Log("CAM BAK");
                        GlobalVar.canClick = false;
                        levelCompleteScript.animateLevelComplete();
                }
            }
            return false;
            
        }
        else
        {
            // A wrong stamp resets the run state shared through GlobalVar. It empties the card
            // lists, zeroes the counters and sets the paper target back to a flat 20.
            GlobalVar.passedPapers = 0;
            GlobalVar.totalToPassPaper = 20;
            GlobalVar.isPlaying = false;
            GlobalVar.isGameOver = true;
            GlobalVar.cardList = new List<int>();
            GlobalVar.cardItemList = new List<int>();
            GlobalVar.cardFeverList = new List<bool>();
            GlobalVar.redList = new List<int>();
            GlobalVar.greenList = new List<int>();
            GlobalVar.isCountingDown = false;
            GlobalVar.isInvulnerable = false;
            GlobalVar.redCards = 0;
            GlobalVar.greenCards = 0;
            Debug.Log("Game Over");
            ShakeTheCamera.tryShaking();
            gotext.textToDisplay = "WRONG STAMP";
            GameOverUI.SetActive(true);
            return true;
        }
    }
    /// <summary>
    /// Rewrites texture and colour every frame so cards follow changes to the shared lists and
    /// fever state; an entry of 1 uses the approve colour, anything else the reject colour.
    /// </summary>
    void Update()
    {
        // Only checks that the list is non-empty, so slotToShow must still be below cardList.Count
        // and within cardItemList.
        if(isCHecking && GlobalVar.cardList != null && GlobalVar.cardList.Count >= 1){

            if (GlobalVar.cardList[slotToShow] == 1)
            {
                rendererA.material.SetTexture("_MainTex", loadedTexture[GlobalVar.cardItemList[slotToShow]]);
                rendererA.material.color = GlobalVar.approvePaperColor;
            }
            else
            {
                rendererA.material.SetTexture("_MainTex", loadedTexture[GlobalVar.cardItemList[slotToShow]]);
                rendererA.material.color = GlobalVar.rejectPaperColor;
            }
            // During fever the card's cardFeverList entry and this object's isFever field are set
            // to true. Nothing in this class sets them back to false after Start.
            if(GlobalVar.isFever){
                isFever = true;
                GlobalVar.cardFeverList[slotToShow] = true;
                rendererA.material.color = newColor;
            }
        }
    }
}
