/*
 * Makes an object hop briefly with iTween. GoBump snaps it to its recorded start position, moves
 * it up by a height that depends on styleAnim in 0.02 s, and then returnToNormal brings it back in
 * another 0.02 s. Every frame its texture is also swapped between FeverTexture and MainTexture to
 * follow GlobalVar.isFever.
 */
using UnityEngine;

public class animateOnBump : MonoBehaviour
{
    public string styleAnim;
    private Vector3 OrigPosition;

    public Texture MainTexture;
    public Texture FeverTexture;

    private Renderer rendererA;

    // Start is called before the first frame update
    void Start()
    {
        // The start position is recorded once, so every bump returns to the same place even if it
        // is moved later.
        OrigPosition = transform.position;
        rendererA = GetComponent<Renderer>();
    }
    private void returnToNormal()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", OrigPosition.x, "y", OrigPosition.y, "z", OrigPosition.z, "time", 0.02f, "easetype", "linear"));
    }
    public void GoBump()
    {
        // Snapping back first stops repeated bumps from stacking on an unfinished move.
        transform.position = OrigPosition;
        Vector3 gotoPos;
        gotoPos.x = OrigPosition.x;
        // "stamp" rises 0.4, "big" 0.1 and any other style 0.2 units.
        if (styleAnim == "stamp")
        {
            gotoPos.y = OrigPosition.y + 0.4f;
        }
        else if (styleAnim == "big")
        {
            gotoPos.y = OrigPosition.y + 0.1f;
        }
        else
        {
            gotoPos.y = OrigPosition.y + 0.2f;
        }
        gotoPos.z = OrigPosition.z;
        // iTween calls returnToNormal by name on this object when the upward move ends.
        iTween.MoveTo(gameObject, iTween.Hash("x", gotoPos.x, "y", gotoPos.y, "z", gotoPos.z, "time", 0.02f, "oncompletetarget", gameObject, "oncomplete", "returnToNormal", "easetype", "linear"));
    }

    // Update is called once per frame
    void Update()
    {
        if(GlobalVar.isFever){
            rendererA.material.SetTexture("_MainTex", FeverTexture);
        }else{
            rendererA.material.SetTexture("_MainTex", MainTexture);
        }
    }
}
