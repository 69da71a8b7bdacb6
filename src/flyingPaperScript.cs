/*
 * Moves a flying paper to lastPos with iTween over 0.15 seconds, then adds a paper with texture
 * index flyingNumber to stackToUse and destroys this object.
 */
using UnityEngine;

public class flyingPaperScript : MonoBehaviour
{
    public Transform lastPos;
    public createPaperStack stackToUse;
    public int flyingNumber;
    private Texture textureToUse;
    void Start()
    {
        
    }
    private void landOnStack()
    {
        // The stack copy is created before this object is destroyed, so the paper stays on screen
        // without a gap.
        stackToUse.addPaper(flyingNumber, textureToUse);
        Destroy(gameObject);
    }
    private void copythetexture()
    {

    }
    private void flyToStack(){
        // iTween calls landOnStack by name on this object once the move ends.
        iTween.MoveTo(gameObject, iTween.Hash("x", lastPos.position.x, "y", lastPos.position.y, "z", lastPos.position.z, "time", 0.15f, "oncompletetarget", gameObject, "oncomplete", "landOnStack"));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
