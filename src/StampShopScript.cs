/*
 * Shop tile for one stamp. Each frame it greys out and locks the tile while stampUnlockNumber is
 * above GlobalVar.waveNumber. It also shows its check mark and sets GlobalVar.stampToUse when the
 * saved "stampToUse" preference equals stampNumber. StampClickExit saves the choice when unlocked
 * and otherwise shows the unlock level.
 */
using UnityEngine;
using UnityEngine.UI;

public class StampShopScript : MonoBehaviour {

    public GameObject check;

    public Image m_image;

    public GameObject[] otherCheck;

    public int stampUnlockNumber;
    public int stampNumber;


    public GameObject UnlockInfoBG;
    public Text levelUnlockText;
    private bool canClick;

	// Use this for initialization
	void Start () {
        canClick = true;
	}
	
	// Update is called once per frame
	void Update () {

        // Example: unlock number 5 with waveNumber 3 stays locked and tinted 0.39 grey; at
        // waveNumber 5 it unlocks.
        if(stampUnlockNumber <= GlobalVar.waveNumber)
        {
            m_image.color = new Color(1f, 1f, 1f, 1f);
            canClick = true;
        }
        else
        {
            m_image.color = new Color(.39f, .39f, .39f, 1f);
            canClick = false;
            

        }


        // PlayerPrefs.GetInt returns 0 when the key is missing, so the stamp numbered 0 is
        // selected until another is saved.
        if(PlayerPrefs.GetInt("stampToUse") == stampNumber)
        {
            check.SetActive(true);
            GlobalVar.stampToUse = stampNumber;
        }
        else
        {
            check.SetActive(false);

        }
    }


    public void StampClickEnter()
    {

    }

    public void StampClickExit()
    {
        //set new check, reset all other, set stampToUse
        if(canClick == true)
        {
            for (int X = 0; X < otherCheck.Length; X++)
            {
                otherCheck[X].SetActive(false);
            }
            check.SetActive(true);
            levelUnlockText.text = string.Empty;
            PlayerPrefs.SetInt("stampToUse", stampNumber);
        }
        else
        {
            levelUnlockText.text = "Unlocks at Level " + stampUnlockNumber.ToString();
        }




    }




    

    
}
