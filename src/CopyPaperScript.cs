/*
 * Colours a copied paper every frame: the parsed hexCode colour while fever is on, otherwise the
 * shared approve or reject paper colour chosen by paperType.
 */
using UnityEngine;

public class CopyPaperScript : MonoBehaviour
{
    public string paperType;
    private Renderer rendererA;
    private string hexCode = "#FFE519FF";
    private Color newColor;
    void Start()
    {
        rendererA = GetComponent<Renderer>();
        newColor = new Color();
        ColorUtility.TryParseHtmlString(hexCode, out newColor);
    }

    // Update is called once per frame
    void Update()
    {
        if(GlobalVar.isFever){
            rendererA.material.color = newColor;
        }else{
            // Any paperType other than exactly "approve" gets the reject colour.
            if (paperType == "approve")
            {
                rendererA.material.color = GlobalVar.approvePaperColor;
            }
            else
            {
                rendererA.material.color = GlobalVar.rejectPaperColor;
            }
        }   
    }
}
