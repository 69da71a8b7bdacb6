/*
 * Shows a "+N" score popup. popUp puts the text back at its starting local position and sets the
 * text, and Update then eases it toward a point 10 units higher. After one second hideIt clears
 * the text, and it keeps doing so each frame until the next popUp resets the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeedbackScoreText : MonoBehaviour
{
    public Text m_Text;
    private bool canPopUp;
    private Vector3 targetPos;
    private Vector3 origPos;
    public Camera myCamera;
    private Transform myTransform;

    private float counter;
    void Start()
    {
        myTransform = GetComponent<Transform>();
        canPopUp = false;
        // targetPos and origPos are captured once from the starting local position, so later
        // popups always rise along the same path.
        targetPos.x = transform.localPosition.x;
        targetPos.y = transform.localPosition.y + 10f;
        targetPos.z = transform.localPosition.z;
        origPos.x = transform.localPosition.x;
        origPos.y = transform.localPosition.y;
        origPos.z = transform.localPosition.z;
    }
    private void hideIt(){
        m_Text.text = string.Empty;
        myTransform.position = new Vector3(transform.position.x, transform.position.y, 0);
    }
    public void popUp(int toConvert = 1){
        canPopUp = true;
        Debug.Log("POP ME!!!");
        Debug.Log(origPos.y);
        Vector3 objectPos = myCamera.WorldToScreenPoint(transform.position);
        // The popup restarts at the original x and y with z forced to 0.
        myTransform.localPosition = new Vector3(origPos.x, origPos.y, 0);
        counter = 0;
        m_Text.text = "+" + toConvert.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if(canPopUp == true){
        counter += Time.deltaTime;
        // Eases 5 * deltaTime of the remaining distance per frame, so the rise slows as it nears
        // targetPos.
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, 5f * Time.deltaTime);
            // canPopUp is never cleared, so after the first second hideIt runs every frame until
            // popUp resets counter.
            if(counter >=1){
                hideIt();
            }
        }
    }
}
