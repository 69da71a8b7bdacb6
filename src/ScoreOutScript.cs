using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Redraws the player score every frame.
/// </summary>
public class ScoreOutScript : MonoBehaviour { // score at the bottom

    public Text m_text;


    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        m_text.text = GlobalVar.playerScore.ToString();
    }
}
