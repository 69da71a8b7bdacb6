using UnityEngine;

/// <summary>
/// Drops the paper pile in from above onto its place with iTween; when the fall completes, the
/// refill is over and normal stamps count again.
/// </summary>
public class animateOnClick : MonoBehaviour
{
    private Vector3 OrigPosition;

    // Start is called before the first frame update
    void Start()
    {
        OrigPosition = transform.position;
    }
    private void doneFalling()
    {
        GlobalVar.isRefilling = false;
    }
    public void startAnimating()
    {
        // The pile starts 3 units above its place and falls for 0.3 s.
        transform.position = new Vector3(OrigPosition.x, OrigPosition.y + 3f, OrigPosition.z);
        iTween.MoveTo(gameObject, iTween.Hash("x", OrigPosition.x, "y", OrigPosition.y, "z", OrigPosition.z, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "doneFalling", "easetype", "linear"));
    }
}
