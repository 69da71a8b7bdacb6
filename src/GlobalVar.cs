/*
 * Holds the game's shared static state, which every script reads and writes directly. That state
 * includes the paper-stack lists, wave and score counters, fever flags and colours. Awake resets
 * the fields and loads saved settings from PlayerPrefs, then builds a fresh stack of maxPaper
 * cards with RefreshPaperStack. Start then sizes the progress slider to the wave's target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GlobalVar : MonoBehaviour
{
    /// <summary>
    /// One entry per card: 1 is shown in the approve paper colour, anything else in the reject
    /// colour, and checkStamping compares the stamp value against it.
    /// </summary>
    public static List<int> cardList = new List<int>();
    /// <summary>
    /// Texture index for each card into the card textures; RefreshPaperStack picks it from the
    /// range of usedTexture.
    /// </summary>
    public static List<int> cardItemList = new List<int>();
    public static List<bool> cardFeverList = new List<bool>();
    public static List<int> redList = new List<int>();
    public static List<int> greenList = new List<int>();

    public static List<GameObject> allCards = new List<GameObject>();
    /// <summary>
    /// Card objects indexed like cardList; the top one is at currentLayer - 1 and is destroyed when
    /// stamped away.
    /// </summary>
    public static List<GameObject> cardsMain = new List<GameObject>();
    public static List<CardScript> cardScriptsAll = new List<CardScript>();
    public static int redCards = 0;
    public static int greenCards = 0;
   
    public static int currentCardState;
    public static int waveNumber;
    public static int passedPapers;
    public static int totalToPassPaper;
    public static bool isPlaying;
    public static bool isGameOver;
    public static int maxPaper;
    public static bool levelComplete;
    public static bool isCountingDown;
    public static string isTransitioning;
    public static int scoreMultiplier;
    public static int playerScore;
    /// <summary>
    /// An int flag; fever start vibrates only when it equals 1, and Awake sets it to 1.
    /// </summary>
    public static int canVibrate;

    public static float feverScore;
    public static bool isFever;
    public static bool isInvulnerable;
    public static float sliderMax;
    public static Color approvePaperColor, rejectPaperColor, approveStampColor,
    rejectStampColor, tableColor, backgroundColor;
    /// <summary>
    /// An instance field, so RefreshPaperStack must run on an object whose usedTexture is set; only
    /// its length is used there.
    /// </summary>
    public Texture[] usedTexture;
    public static Texture copyTexture;
    public static bool canClick;
    public static bool ButtonClicked;
    public Slider theSlider;
    public static bool isGoingToShop;

    public static int isMuted;
    public static bool isClickedButton;

    public static int stampToUse;
    private string console_text;
    /// <summary>
    /// Number of cards left in the stack; the top card is at index currentLayer - 1, and
    /// checkStamping starts a refill when this hits 0.
    /// </summary>
    public static int currentLayer;

    public static bool isRefilling;
    public static bool isMainMenuClicked;

    public static int zoneProgress = 0;
    /// <summary>
    /// Appends maxPaper entries to each card list without clearing them, so callers must empty the
    /// lists first, as Awake does.
    /// </summary>
    public void RefreshPaperStack()
    {
        for (int i = 1; i <= maxPaper; i++)
        {
            cardFeverList.Add(false);
            if (waveNumber == 1)
            {
                // In wave 1 only cards 5, 30 and 45 (list indices 4, 29 and 44) are reject cards;
                // the other 47 are approve.
                if (i == 45 || i == 30 || i == 5)
                {
                    cardList.Add(0);
                }
                else
                {
                    cardList.Add(1);
                }
            }
            else
            {
                // Random.Range with ints excludes the maximum, so val is 0 to 10 and only 0 or 1
                // makes a reject card, about 2 in 11.
                int val = Random.Range(0, 11);
                if (val <= 1 && val <= 2)
                {
                    cardList.Add(0);
                }
                else
                {
                    cardList.Add(1);
                }
            }
            cardItemList.Add(Random.Range(0, usedTexture.Length));
        }
    }

    /// <summary>
    /// Statics keep their values across scene loads, so every field the game reads is reset here
    /// before other scripts start.
    /// </summary>
    void Awake()
    {
        isRefilling = false;
        isClickedButton = false;
        stampToUse = PlayerPrefs.GetInt("stampToUse");
        isMuted = PlayerPrefs.GetInt("isMuted");
        isGoingToShop = false;
        ButtonClicked = false;
        canClick = true;
        scoreMultiplier = 1;
        sliderMax = 0;
        playerScore = 0;
        isFever = false;
        feverScore = 0;
        isTransitioning = "show";
        Debug.Log("IS AWAKED");
        currentCardState = 0;
        canVibrate = 1;
        zoneProgress = PlayerPrefs.GetInt("zoneProgress");
        // A missing or non-positive saved wave starts at wave 1.
        if (PlayerPrefs.GetInt("waveNumber") <= 0){
            waveNumber = 1;
        }else{
            waveNumber = PlayerPrefs.GetInt("waveNumber");
        }
        passedPapers = 0;
        // The paper target grows with the wave: wave 3 needs 20 + 10 * 3 = 50 papers.
        totalToPassPaper = 20 + (10 * waveNumber);
        isGameOver = false;
        isPlaying = false;
        levelComplete = false;

        copyTexture = null;
        isCountingDown = false;
        maxPaper = 50;
        Screen.orientation = ScreenOrientation.Portrait;
        // currentLayer depends on maxPaper being set first, so these assignments must stay in this
        // order.
        currentLayer = maxPaper;
        // The lists are replaced before RefreshPaperStack so the new stack holds exactly maxPaper
        // entries.
        cardList = new List<int>();
        cardItemList = new List<int>();
        cardFeverList = new List<bool>();
        RefreshPaperStack();
        
    }
    void Start()
    {
        console_text = "Game Center Goes Here";
        // Runs after Awake has computed totalToPassPaper, so the slider's maximum matches the
        // current wave's target.
        theSlider.maxValue = totalToPassPaper;
    }
}
