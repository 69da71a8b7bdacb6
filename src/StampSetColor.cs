/*
 * Recolours this object's material every frame. During fever every stamp type takes the colour
 * parsed from hexCode, by default opaque black. Otherwise "approve", "table" and "background" take
 * the matching GlobalVar colour, and any other stampType takes the reject stamp colour.
 */
using UnityEngine;

public class StampSetColor : MonoBehaviour {
    private Renderer rendererA;

    public string stampType;

    Color newColor;

    Color origColor;

    public string hexCode = "#000000FF";

    // Use this for initialization
    void Start () {
        rendererA = GetComponent<Renderer>();

         newColor = new Color();

        origColor = rendererA.material.color;
    }

    // Update is called once per frame
    void Update () {
        if(GlobalVar.isFever == true)
        {


          
            // Parsed again each frame, so a hexCode changed in the inspector while playing shows
            // at once.
            ColorUtility.TryParseHtmlString(hexCode, out newColor);

            if (stampType == "other")
            {
                rendererA.material.color = newColor;

            }
            else if(stampType == "approve")
            {
                Debug.Log("HOYHOYHOY");
                rendererA.material.color = newColor;


            }
            else
            {
                rendererA.material.color = newColor;
            }

        }
        else
        {
            if(stampType == "approve")
            {
                rendererA.material.color = GlobalVar.approveStampColor;
            }else if(stampType == "table")
            {
                rendererA.material.color = GlobalVar.tableColor;
            }else if (stampType == "background")
            {
                rendererA.material.color = GlobalVar.backgroundColor;
            }
            else
            {
                rendererA.material.color = GlobalVar.rejectStampColor;

            }
        }

        
    }
}
