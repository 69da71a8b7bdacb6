/*
 * Builds a visible pile of papers under this object. Each addPaper call raises the stack height
 * and the two marker transforms by 0.00015 units and spawns a paper copy at the new height. It
 * textures the copy and tints it with the fever colour or the approve or reject colour chosen by
 * dir. markersReset puts the markers and height back to fixed starting values.
 */
using UnityEngine;

public class createPaperStack : MonoBehaviour
{
    public GameObject paperToStack;
    public Texture[] greenTexture;
    public Texture[] redTexture;
    public Texture[] loadedTexture;
    public Transform shotPatternS;
    public Transform shotPatternL;

    public string dir;

    private GameObject stackedPaper;
    private Vector3 newPos;
    private Vector3 newPosS;
    private Vector3 newPosL;
    private Vector3 defaPosS;
    private Vector3 defaPosL;

    private string hexCode = "#FFE519FF";
    private Color newColor;
    void Start()
    {
        newPos.x = 0;
        newPos.z = 0;
        // Base local height of the pile; the first addPaper places its paper at -0.00345 + 0.00015
        // = -0.0033.
        newPos.y = -0.00345f;

        newPosS.x = shotPatternS.localPosition.x;
        newPosS.z = shotPatternS.localPosition.z;
        newPosS.y = shotPatternS.localPosition.y;

        newPosL.x = shotPatternL.localPosition.x;
        newPosL.z = shotPatternL.localPosition.z;
        newPosL.y = shotPatternL.localPosition.y;

        // The inspector positions of the markers are kept so markersReset can restore their x and
        // z.
        defaPosS = newPosS;
        defaPosL = newPosL;

        newColor = new Color();
        ColorUtility.TryParseHtmlString(hexCode, out newColor);
    }
    /// <summary>
    /// x and z come from the saved defaults, but y is set to fixed values rather than the saved
    /// ones.
    /// </summary>
    public void markersReset(){
        newPosS = defaPosS;
        newPosL = defaPosL;
        newPosL.y = -0.0033f;
        newPosS.y = 0.017f;
        shotPatternL.localPosition = newPosL;
        shotPatternS.localPosition = newPosS;
        newPos.y = -0.00345f;
    }
    public void addPaper(int textureNumber = 1, Texture textureToUse = null){
        // The paper and both markers rise together by one sheet's thickness; after 50 papers the
        // pile height is -0.00345 + 50 * 0.00015 = 0.00405.
        newPos.y += 0.00015f;
        newPosS.y += 0.00015f;
        newPosL.y += 0.00015f;
        shotPatternL.localPosition = newPosL;
        shotPatternS.localPosition = newPosS;
        // Spawned at the origin, then parented and given a local position, so placement is
        // relative to this object.
        stackedPaper = Instantiate(paperToStack, new Vector3(0, 0, 0), Quaternion.identity);
        stackedPaper.transform.parent = gameObject.transform;
        stackedPaper.transform.localPosition = newPos;
        stackedPaper.transform.localScale = new Vector3(0.5366403f, 0.5366403f, 0.5366403f);

        // A random yaw between 170 and 190 degrees makes the pile look uneven.
        stackedPaper.transform.eulerAngles = new Vector3(0, Random.Range(170f, 190f), 0);
        // Every spawned paper is recorded in the shared GlobalVar.allCards list.
        GlobalVar.allCards.Add(stackedPaper);
        stackedPaper.SetActive(true);
        // Both directions use loadedTexture[textureNumber], which must be a valid index; only the
        // tint differs, and fever overrides both.
        if (dir == "approve"){
            stackedPaper.GetComponent < Renderer >().material.SetTexture("_MainTex", loadedTexture[textureNumber]);
            if(GlobalVar.isFever == true){
                stackedPaper.GetComponent<Renderer>().material.color = newColor;
            }else{
                stackedPaper.GetComponent<Renderer>().material.color = GlobalVar.approvePaperColor;
            }
        }else{
            stackedPaper.GetComponent < Renderer >().material.SetTexture("_MainTex", loadedTexture[textureNumber]);
            if(GlobalVar.isFever == true){
                stackedPaper.GetComponent<Renderer>().material.color = newColor;
            }else{
                stackedPaper.GetComponent<Renderer>().material.color = GlobalVar.rejectPaperColor;
            }
        } 
    }
}
