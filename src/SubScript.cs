using UnityEngine;

/// <summary>
/// Empty component with no behavior.
/// </summary>
public class SubScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
