using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the stack of paper cards and resets the card lists for a new stack.
/// </summary>
[System.Serializable]

public class PaperCreatorScript : MonoBehaviour {



    public GlobalVar globalVar;
    

    public GameObject paperToClone; // make a clone of this

    private GameObject clonedObject;

    private Vector3 targetVector;

    public BigStampScript rejectScript; // use this for event call so it gets back
    public BigStampScript approveScript; // use this for event call so it gets back

    public createPaperStack approveStack; // to pass this on to newly created items
    public createPaperStack rejectStack; // to pass this on to newly created items


    public GameObject ParentAnchor;


    public animateOnClick AnimOnC;




    public void CreateANewStack()
    {
        //reset the list of everything, JUST THE CARDS

        GlobalVar.cardList = new List<int>();
        GlobalVar.cardItemList = new List<int>();
        GlobalVar.cardFeverList = new List<bool>();
        GlobalVar.cardsMain = new List<GameObject>();
        GlobalVar.cardScriptsAll = new List<CardScript>();
        // currentLayer starts at maxPaper, the number of cards built below.
        GlobalVar.currentLayer = GlobalVar.maxPaper;
        globalVar.RefreshPaperStack();


        targetVector.x = 0f;
        targetVector.y = 0f;
        targetVector.z = 0f;

        // max paper is the # of cards :>



        for (int i = 1 ;i <= GlobalVar.maxPaper; i++)
        {
            clonedObject = Instantiate(paperToClone, targetVector, Quaternion.identity);
            CardScript csA = clonedObject.GetComponent<CardScript>();

            csA.thePaperStackApprove = approveStack;
            csA.thePaperStackReject = rejectStack;

            csA.transform.parent = ParentAnchor.transform;


            csA.slotToShow = i - 1;


            GlobalVar.cardScriptsAll.Add(clonedObject.GetComponent<CardScript>());
            GlobalVar.cardsMain.Add(clonedObject); // other use for optimization



            clonedObject.transform.eulerAngles = new Vector3(0, 180, 0); // so that we will be able to see the card from the front
            // Each card sits 0.02 higher and 0.01 further than the last; the tenth card is at y
            // 0.2, z 0.1.
            targetVector.y += .02f;
            targetVector.z += .01f;



            // The position is set again as a local position after parenting, so the offsets apply
            // inside ParentAnchor.
            clonedObject.transform.localPosition = targetVector;
            

        }
        // The big stamps are reset after the stack exists so they match the new stack.
        approveScript.resetPos();
        rejectScript.resetPos();

    }

	void Start () {
        CreateANewStack();
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
