using UnityEngine;

/// <summary>
/// Shows the chosen stamp sprite; stampToUse must be a valid index into textureToUse.
/// </summary>
public class StampGameScript : MonoBehaviour {

    public Sprite[] textureToUse;
    public SpriteRenderer my_Renderer;

    // Use this for initialization
    void Start () {
		
	}

	// Update is called once per frame
	void Update () {
        my_Renderer.sprite = textureToUse[GlobalVar.stampToUse];
    }
}
