using UnityEngine;

/// <summary>
/// Plays the game-over sound once when the object starts, unless muted.
/// </summary>
public class playOnGameOver : MonoBehaviour {

    private AudioSource audioSource;
	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
        if (GlobalVar.isMuted != 1)
        {
            audioSource.Play();
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
