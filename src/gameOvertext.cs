using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies textToDisplay to the label every frame, so setting the field is enough.
/// </summary>
public class gameOvertext : MonoBehaviour
{
    public Text ownText;
    public string textToDisplay = "default";
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ownText.text = textToDisplay;
    }
}
