/*
 * Snaps a large stamp object to the stampLocation marker and shows or hides its renderer;
 * startAnimation hides it, flags a reposition, shows it again and starts the linked
 * StampScriptCont animation.
 */
using UnityEngine;

public class BigStampScript : MonoBehaviour
{
    public Transform stampLocation;
    public string stamp_type;
    public bool resetPosition;

    public Renderer smallStamp;

    private bool canAnimate;
    private bool doAnimationStamp;

    private float counterToHide;
    private bool visibility;

    public Renderer rendererA;
    public StampScriptCont stampScriptCont;

    public void resetPos()
    {
        rendererA.enabled = false;
        visibility = false;
        // Only sets a flag; the actual move to stampLocation happens in the next Update.
        resetPosition = true;
    }
    public void startAnimation(){
        counterToHide = 0.0f;
        resetPos();
        rendererA.enabled = true;
        visibility = true;
        stampScriptCont.startAnimating();
    }
    void Start()
    {
        rendererA.enabled = false;
        visibility = false;
    }
    
    void Update()
    {
        if(resetPosition){
            transform.position = stampLocation.position;
            // Cleared after one move, so the stamp stays put until resetPos is called again.
            resetPosition = false;
        }
    }
}
