/*
 * Every frame, writes the global wave number into a text element, either as it stands or plus one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WaveNumberScript : MonoBehaviour
{
    public string waveScriptToShow;
    public Text wavenumber_text;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only the exact string "next" shows the following wave.
        if (waveScriptToShow == "next")
        {
            wavenumber_text.text = (GlobalVar.waveNumber + 1).ToString();
        }
        else
        {
            wavenumber_text.text = GlobalVar.waveNumber.ToString();
        }
    }
}
