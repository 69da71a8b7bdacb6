/*
 * Shows a stamp by enabling a renderer and replaying a named Animator state. On completion it
 * hides that renderer, activates the smaller stamp object and clears the state name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StampScriptCont : MonoBehaviour {

	private Animator anim;
	public Renderer rendererA;
	public GameObject smallStamp;
	private float counter;
	public string animationStateToPlay;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();

	}

	public void TestEvent()
	{
	}
	public void doneOnStamp()
	{
		rendererA.enabled = false;
		smallStamp.SetActive(true);
		animationStateToPlay = "";
	}
	public void startAnimating()
	{
		rendererA.enabled = true;
		// Layer -1 plays the first state with this name on any layer, and time 0 restarts it from
		// the beginning.
		anim.Play(animationStateToPlay, -1, 0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		counter += Time.deltaTime;
		if (counter >= .1f) {
			counter = 0f;
		}
		if (anim.GetCurrentAnimatorStateInfo (0).IsName (animationStateToPlay)) {
			
		}
	}
}
