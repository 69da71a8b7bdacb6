using UnityEngine;

/// <summary>
/// Shakes the camera left and right with iTween, then moves it back to x 0.
/// </summary>
public class shakeCamera : MonoBehaviour {

    Vector3 origPosition;

    Vector3 targetVector;
    bool isShaking;
    float targetTime = 0.01f;

    int counter;
    int directionToShake;

    // Use this for initialization
    void Start () {
        origPosition = transform.position;
        isShaking = false;
        targetVector = origPosition;

	}
	
    public void tryShaking()
    {
        isShaking = true;
        counter = 0;
        // The random start picks which side the first swing goes to.
        directionToShake = Random.Range(0, 2);
        doAnimation();
    }


    void doAnimation()
    {
        counter +=1;
        if(directionToShake == 0)
        {
            targetVector.x = .05f;
            directionToShake = 1;
        }else
        {
            targetVector.x = -.05f;
            directionToShake = 0;
        }
        
        // Each swing calls doAnimation again when it ends; from the fifth call on, the camera
        // returns to x 0 and the chain stops until tryShaking starts it again.
        if(counter >= 5){
            iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", targetVector.y, "z", targetVector.z, "time", targetTime ,
                "easetype", "linear"));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", targetVector.x, "y", targetVector.y, "z", targetVector.z, "time", targetTime, "oncompletetarget", gameObject,
                "oncomplete", "doAnimation", "easetype", "linear"));

        }

    }

    // Update is called once per frame
    void Update () {
		if(isShaking == true) {
            isShaking = false;
            
    }
    }
}
