/*
 * Handles menu buttons from pointer events. OnPointerEnter and OnPointerUp dispatch on buttonType
 * to the shop, back or leaderboard handlers, and any other value goes to the mute handlers. The
 * handlers show or hide the shop panels, play a click unless muted, and set GlobalVar flags.
 * TouchScript.UserTouchEnded reads those flags and starts a round only while isGoingToShop,
 * isClickedButton and ButtonClicked are all false. ButtonClicked is raised on enter and dropped on
 * pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OnTouchButton : MonoBehaviour {

    /// <summary>
    /// Compared against "shop", "back" and "leaderboard"; the empty default, or any other text,
    /// makes this a mute button.
    /// </summary>
    public string buttonType = string.Empty;

    public Image selfImage;

    public Sprite[] spriteToUseSounds;

    public AudioSource audioSource;


    public GameObject[] shopToShow;

    public GameObject[] shopToHide;

    private float counterToDisp;

    private bool toCountDisp;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
       
	}
    

    void BackButtonEnter()
    {

    }

    /// <summary>
    /// Leaves the shop by hiding the panels in shopToShow and showing those in shopToHide, the
    /// reverse of ShopButtonExit.
    /// </summary>
    void BackButtonExit()
    {
       

       if(GlobalVar.isMuted != 1)
        {
            audioSource.Play();
        }
        for(int X = 0; X < shopToShow.Length;X++)
        {
            shopToShow[X].SetActive(false);
        }
        for(int X = 0; X < shopToHide.Length;X++)
        {
            shopToHide[X].SetActive(true);
        }
        GlobalVar.isGoingToShop = false;



        GlobalVar.isClickedButton = true;


    }

    void ShopButtonEnter()
    {
        GlobalVar.isGoingToShop = true;

    }

    void ShopButtonExit()
    {
        // Stays true while the shop is open, so touch ends there do not start a round; only
        // BackButtonExit or a mute toggle clears it.
        GlobalVar.isGoingToShop = true;
        if (GlobalVar.isMuted != 1)
        {
            audioSource.Play();
        }

        for (int X = 0; X < shopToShow.Length; X++)
        {
            shopToShow[X].SetActive(true);
        }
        for (int X = 0; X < shopToHide.Length; X++)
        {
            shopToHide[X].SetActive(false);
        }



    }

    void MuteButtonEnter()
    {
        GlobalVar.isGoingToShop = true;
        GlobalVar.isClickedButton = true;
    }

    void MuteButtonExit()
    {
        // When muted, plays the click first and then unmutes with sprite 0; otherwise switches to
        // sprite 1 and mutes without a sound. The state is saved under the "isMuted" key so it
        // persists between sessions.
        if (GlobalVar.isMuted == 1)
        {
            audioSource.Play();
            selfImage.sprite = spriteToUseSounds[0];
            GlobalVar.isMuted = 0;
            PlayerPrefs.SetInt("isMuted", 0);

        }
        else
        {
            selfImage.sprite = spriteToUseSounds[1];
            GlobalVar.isMuted = 1;
            PlayerPrefs.SetInt("isMuted", 1);

        }
        // Like BackButtonExit, clearing isGoingToShop lets a tap start the game again.
        GlobalVar.isGoingToShop = false;
        GlobalVar.isClickedButton = true;

    }


    void LeaderboardEnter()
    {
        GlobalVar.isGoingToShop = true;
        GlobalVar.isClickedButton = true;
    }

    void LeaderboardExit()
    {

        // Leaderboard leaves isGoingToShop true, so round starts stay blocked.
        GlobalVar.isGoingToShop = true;

        if (GlobalVar.isMuted != 1)
        {
            audioSource.Play();
        }

        GlobalVar.isClickedButton = true;

    }



    public void OnPointerUp()
    {
        Debug.Log("Point ME!!!"); 


        if (buttonType == "shop")
        {
            ShopButtonExit();


        }
        else if (buttonType == "back")
        {
            BackButtonExit();


        }
        else if (buttonType == "leaderboard")
        {
            LeaderboardExit();


        }
        else
        {
            MuteButtonExit();
        }
        // Cleared once the handler has run, lifting the block set in OnPointerEnter.
        GlobalVar.ButtonClicked = false;
        

    }



    public void OnPointerEnter()
    {
        Debug.Log("Point Enter!!!");
        GlobalVar.ButtonClicked = true;

        
        if(buttonType == "shop")
        {
            ShopButtonEnter();
             



        }
        else if(buttonType == "back")
        {
            BackButtonEnter();
            
        


        }
        else if(buttonType == "leaderboard")
        {

            LeaderboardEnter();

        }
        else
        {
            MuteButtonEnter();
        }

    }











}
