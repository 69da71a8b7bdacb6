using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the saved best score each frame, so it updates as soon as CardScript saves a new one.
/// </summary>
public class HighscoreTexstScript : MonoBehaviour
{
    public Text m_text;

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // If no highscore has been saved yet, PlayerPrefs returns 0.
        m_text.text = "BEST:\n" + PlayerPrefs.GetInt("highscore").ToString();
    }
}
