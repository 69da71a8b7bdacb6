/*
 * Main in-game input controller. Update turns each touch begin into doThisOnClick and each touch
 * end into UserTouchEnded. On the menu, a touch end with no button or shop flag set starts a
 * round: it hides the menu, starts the intro countdown and drops the paper. While playing, a touch
 * begin stamps the top card. The screen half picks approve or reject, a paper copy flies to the
 * matching stack, and CardScript.checkStamping judges the choice. After game over, a tap reloads
 * mainGame2 once a one-second delay has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TouchScript : MonoBehaviour {



    public GameObject test;
    public GameObject paper;


    public Text m_Text;

    public CardScript cardScript;
    public BigStampScript rejectScript; // use this for event call so it gets back
    public BigStampScript approveScript; // use this for event call so it gets back

    public GameObject approveStack; // only used for positioning when flying, no changing value
    public GameObject rejectStack; // only used for positioning when flying, no changing value

    public GameObject smallStampApprove; // to show or hide stamps
    public GameObject smallStampReject;


    public Texture[] greenTexture;
    public Texture[] redTexture;
    /// <summary>
    /// Indexed by the card number read from GlobalVar.cardItemList, so it needs an entry for every
    /// card value used there.
    /// </summary>
    public Texture[] loadedTexture;
    public Transform stampLocation; // where the mini character stamps are
    public Transform patternShotA;
    public Transform patternShotR;

    public Transform patternShotAL; // where the paper will end up
    public Transform patternShotRL;

    public TimerText timerText;
    public TimerText timerTextCountdown;

    public Slider sliderProgress;
    public GameObject slider;

    GameObject clone;

    public GameObject Logo;

    public animateOnClick fallpaperDown;

    public Transform[] objectosToBounce;

    public animateOnBump[] animateBump;


    public GameObject titleImage;
    public GameObject TapAnywhere;
    public GameObject ScoreText;

    AudioSource audioSource;

    public AudioClip[] audioToPlay;

    public LevelCompleteScript levelCompleteScript;

    public Slider feverBar;
    public GameObject feverBarGO;


    public ZoneHelperScript zoneHelperScript;

    public FadeToNone fadeToNone;





    /// <summary>
    /// Card number of the paper most recently shot; also handed to the flying paper as
    /// flyingNumber.
    /// </summary>
    int currentCardNumber;


    /// <summary>
    /// Set once a round starts so that repeated touch ends cannot restart the countdown; nothing in
    /// this script sets it back to false.
    /// </summary>
    bool readying = false;
    /// <summary>
    /// Screen x of the last touch begin, read by isUserPlayingClick to choose the side.
    /// </summary>
    float currentPositionOfX;


    public GameObject soundButton;
    public GameObject shopButton;
    public GameObject leaderboardButton;
    public GameObject versionNumberText;

    float someCounter;

    bool isGameOverNow;
    /// <summary>
    /// Seconds since game over, capped at 1; restart taps are ignored until it reaches 1.
    /// </summary>
    float GameOverCount;

    Color newColor;

    float counterTest;

    string[] randomStrings = { "SOME", "RANDOM", "STRINGS" };


    /// <summary>
    /// Fever paper colour, parsed into newColor in Start.
    /// </summary>
    string hexCode = "#FFE519FF";



    // Use this for initialization
    void Start() {
        readying = false;

        audioSource = gameObject.GetComponent<AudioSource>();

        
        currentCardNumber = 0;

        isGameOverNow = false;
        GameOverCount = 0f;

        newColor = new Color();

        ColorUtility.TryParseHtmlString(hexCode, out newColor);

    }




    void doJump()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

        }

        // Triggers GoBump on every entry of animateBump, once per stamping tap.
        for (int X = 0; X <= animateBump.Length-1; X++){
            
            animateBump[X].GoBump();

        }

        
    }


    void addSomething()
    {

    }


    void addRSomething()
    {

    }


    void shootPaper(string style ="", bool isFever = false)
    {

        // The card number is the stamped paper's entry of cardItemList; it picks the texture and
        // goes to the flying paper.
        currentCardNumber = GlobalVar.cardItemList[GlobalVar.currentLayer - 1];
        // The copy spawns at this object's transform but is moved to stampLocation before its
        // flight.
        clone = Instantiate(paper, this.transform.position, transform.rotation);
        clone.AddComponent<flyingPaperScript>();
        
        clone.GetComponent<Transform>().position = stampLocation.position;

        Vector3 targetVector;

        float sendingTime = .15f;

       
        // In fever the style argument is ignored. Random.Range(0, 2) returns 0 or 1: 0 sends the
        // paper to the reject side with child 1 shown, and 1 sends it to the approve side with
        // child 0 shown. Both are tinted newColor and get no card texture.
        if (isFever == true)
        {
            
            int randomInt = UnityEngine.Random.Range(0, 2);
            
            if(randomInt == 0)
            {
                targetVector = patternShotR.position;
                clone.GetComponent<Renderer>().material.color = newColor;
                clone.transform.GetChild(1).gameObject.SetActive(true);
                clone.GetComponent<flyingPaperScript>().stackToUse = rejectStack.GetComponent<createPaperStack>();
                clone.GetComponent<flyingPaperScript>().lastPos = patternShotRL; // to not avoid clutter
                clone.GetComponent<flyingPaperScript>().flyingNumber = currentCardNumber;
                // Turned 180 degrees on y so the front is seen, as for the cards built in
                // PaperCreatorScript.
                clone.transform.eulerAngles = new Vector3(0, 180, 0);

                iTween.MoveTo(clone, iTween.Hash("x", targetVector.x, "y", targetVector.y, "z", targetVector.z, "time", sendingTime,
                    "oncompletetarget", clone, "oncomplete", "flyToStack", "easetype", "linear"));




            }
            else
            {
                targetVector = patternShotA.position;
                clone.GetComponent<Renderer>().material.color = newColor;
                clone.transform.GetChild(0).gameObject.SetActive(true);
                clone.GetComponent<flyingPaperScript>().stackToUse = approveStack.GetComponent<createPaperStack>();
                clone.GetComponent<flyingPaperScript>().lastPos = patternShotAL; // to not avoid clutter
                clone.GetComponent<flyingPaperScript>().flyingNumber = currentCardNumber;
                clone.transform.eulerAngles = new Vector3(0, 180, 0);
                
                iTween.MoveTo(clone, iTween.Hash("x", targetVector.x, "y", targetVector.y, "z", targetVector.z, "time", sendingTime,
                "oncompletetarget", clone, "oncomplete", "flyToStack", "easetype", "linear"));
            }

            
   
               
        }
        else
        {
            clone.GetComponent<Renderer>().material.SetTexture("_MainTex", loadedTexture[currentCardNumber]);

            // Only "approve" goes to the approve stack; every other style, including the default
            // empty string, goes to the reject stack.
            if (style == "approve")
            {
                targetVector = patternShotA.position;
                clone.GetComponent<Renderer>().material.color = GlobalVar.approvePaperColor;
                clone.transform.GetChild(0).gameObject.SetActive(true);
                clone.GetComponent<flyingPaperScript>().stackToUse = approveStack.GetComponent<createPaperStack>();
                clone.GetComponent<flyingPaperScript>().lastPos = patternShotAL; // to not avoid clutter
                clone.GetComponent<flyingPaperScript>().flyingNumber = currentCardNumber;
                clone.transform.eulerAngles = new Vector3(0, 180, 0);
                // At the end of the 0.15 second flight, iTween calls flyToStack on the clone.
                iTween.MoveTo(clone, iTween.Hash("x", targetVector.x, "y", targetVector.y, "z", targetVector.z, "time", sendingTime,
                "oncompletetarget", clone, "oncomplete", "flyToStack", "easetype", "linear"));
            
            }
            else
            {
               
                targetVector = patternShotR.position;
                clone.GetComponent<Renderer>().material.color = GlobalVar.rejectPaperColor;
                clone.transform.GetChild(1).gameObject.SetActive(true);
                clone.GetComponent<flyingPaperScript>().stackToUse = rejectStack.GetComponent<createPaperStack>();
                clone.GetComponent<flyingPaperScript>().lastPos = patternShotRL; // to not avoid clutter
                clone.GetComponent<flyingPaperScript>().flyingNumber = currentCardNumber;
                clone.transform.eulerAngles = new Vector3(0, 180, 0);
                iTween.MoveTo(clone, iTween.Hash("x", targetVector.x, "y", targetVector.y, "z", targetVector.z, "time", sendingTime,
                "oncompletetarget", clone, "oncomplete", "flyToStack", "easetype", "linear"));
            }

        }

    }



    /// <summary>
    /// Passed to checkStamping: 0 after a left-half tap, 1 after a right-half tap, and 2 between
    /// taps.
    /// </summary>
    int compareValue = 2;

    void isUserPlayingClick()
    {


        // While canClick is false, taps do nothing; LevelCompleteScript.restartGame sets it back
        // to true.
        if (GlobalVar.canClick == true)
        {
            print("IS USER PLAYINH CLICK");
            Debug.Log(GlobalVar.levelComplete);
            // While the level is complete and the round still playing, taps are swallowed whatever
            // isTransitioning holds.
            if(GlobalVar.levelComplete == true && GlobalVar.isPlaying == true)
            {
                if(GlobalVar.isTransitioning == "canClick")
                {
                }else
                {
                    // dont let the user tap
                }
        
            }
            else
            {
               
                rejectScript.resetPos();
                approveScript.resetPos();

                doJump();
                

                // SOUND EFFECT //

                if (GlobalVar.isFever == true)
                {
                    audioSource.clip = audioToPlay[3];
                }
                else
                {
                    // Random.Range with ints excludes its upper bound, so the last clip is never
                    // picked here. With 4 clips the index is 0, 1 or 2, and clip 3 plays only in
                    // fever.
                    audioSource.clip = audioToPlay[UnityEngine.Random.Range(0, audioToPlay.Length - 1)];

                }
                if (GlobalVar.isMuted != 1)
                {
                    audioSource.Play();
                }
                
                if (GlobalVar.canVibrate == 1)
                {

                }

                // Screen.width / 2 is integer division. On a 1080-wide screen a touch at x 540 or
                // less counts as the left half, which shows smallStampApprove and runs
                // rejectScript's animation.
                if (currentPositionOfX <= Screen.width / 2)
                {
                    smallStampApprove.SetActive(true);
                    smallStampReject.SetActive(false);
                    rejectScript.startAnimation();
                }
                else
                {
                    smallStampApprove.SetActive(false);
                    smallStampReject.SetActive(true);
                    approveScript.startAnimation();
                }




                if (GlobalVar.isFever == false)
                {
                    // if invulnerable, dont add to score
                    if (GlobalVar.isInvulnerable == true)
                    {

                    }
                    else { 
                        // Outside fever, each tap adds 0.75 to feverScore unless the player is
                        // invulnerable.
                        GlobalVar.feverScore += .75f; //increments faster
                    }
                    if (currentPositionOfX <= Screen.width / 2)
                    {
                        compareValue = 0;
                        shootPaper("reject", false);

                    }
                    else
                    {
                        shootPaper("approve", false);
                        compareValue = 1;
                    }
                }
                else
                {
                    // fever mode, do a pattern flying

                    if (currentPositionOfX <= Screen.width / 2)
                    {
                        compareValue = 0;
                        shootPaper("reject", true);

                    }
                    else
                    {
                        shootPaper("approve", true);

                        compareValue = 1;
                    }
                }



                isGameOverNow = cardScript.checkStamping(compareValue, sliderProgress, GlobalVar.isInvulnerable);
                compareValue = 2; // no comparison




            }



        }
        else {

        }


    }


    void doThisOnClick()
    {
        
        Debug.Log("User State");
        Debug.Log(GlobalVar.isPlaying);
        Debug.Log(GlobalVar.isGameOver);
        // Set on every touch begin; UserTouchEnded needs it true to start a round.
        GlobalVar.isMainMenuClicked = true;


        if(GlobalVar.isPlaying == true && GlobalVar.isGameOver == false)
        {
            //user is playing
            isUserPlayingClick();

        }else if(GlobalVar.isGameOver == true)
        {

            // GameOverCount reaches 1 one second after game over, the same moment Update shows
            // TapAnywhere.
            if(GameOverCount >= 1f)
            {
                GlobalVar.isMainMenuClicked = false;
                SceneManager.LoadScene("mainGame2"); // reload the level 

            }


        }else
        {
            //user in main menu
            

        }


    }

    private void UserTouchEnded()
    {



        
        // All of these must hold: not playing, not game over, no shop or button flags, a touch
        // begin seen, and no start already under way.
        if (GlobalVar.isPlaying == false && GlobalVar.isGameOver == false && GlobalVar.isGoingToShop == false && GlobalVar.isClickedButton == false && GlobalVar.ButtonClicked == false && GlobalVar.isMainMenuClicked == true && readying == false)
        {

            readying = true;
            versionNumberText.SetActive(false) ;
            soundButton.SetActive(false);
            shopButton.SetActive(false);
            leaderboardButton.SetActive(false);
            GlobalVar.isInvulnerable = false;

            // The intro countdown sets GlobalVar.isPlaying when it shows GO!, which sends later
            // touches to isUserPlayingClick.
            timerTextCountdown.cdTimerStart();


            Logo.SetActive(false);
            titleImage.SetActive(false);

            slider.SetActive(true);

            feverBarGO.SetActive(true);

            isGameOverNow = false;
            GameOverCount = 0;
            m_Text.text = string.Empty;
  
            fallpaperDown.startAnimating();


            ScoreText.SetActive(true);
            
                //fall the card down, completeTarget.
            }



        // Cleared after the check, so a button tap blocks only the touch end that follows it.
        if (GlobalVar.isClickedButton == true)
        {
            GlobalVar.isClickedButton = false;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalVar.isGameOver == true)
        {
            isGameOverNow = true;
        }
        else
        {
            isGameOverNow = false;
        }


        if(isGameOverNow == true)
        {
            
            GameOverCount += Time.deltaTime;
            if(GameOverCount >= 1f)
            {
                GameOverCount = 1f;
                TapAnywhere.SetActive(true);
            }

        }

        

        // Every touch in the frame is handled, so two fingers beginning together run doThisOnClick
        // twice.
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
            {
                // Do something with the touch
                
                Touch touch = Input.GetTouch(i);

                currentPositionOfX = touch.position.x;
                doThisOnClick();



                

            }
            else if (Input.GetTouch(i).phase.Equals(TouchPhase.Ended))
            {
                UserTouchEnded();

            }
        }
    }
}
