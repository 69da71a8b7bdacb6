/*
 * Fades a RawImage or a Text to transparent. FadeNow restores full opacity and, when withStyle is
 * on, starts a one-second hold. Update then lerps the colour toward transparent every frame.
 * Without withStyle the fade runs from the first frame, with no FadeNow needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeToNone : MonoBehaviour
{
    private Image rendererA;

    private RawImage rawIm;

    private Text m_text;

    public float fadeSpeed = 1f;

    private Color targetColor;
    private bool canFade, isFading;

    /// <summary>
    /// isRawImage decides which component Start fetches, so only that one of rawIm or m_text is set
    /// and used.
    /// </summary>
    public bool isRawImage = true, withStyle = true;
    private float styleCounter;
    private bool startCounting;
    private Color originalColor;
    void Start()
    {
        canFade = false;
        isFading = false;
        if (isRawImage){
            rawIm = GetComponent<RawImage>();
            originalColor = new Color(rawIm.color.r, rawIm.color.g, rawIm.color.b, rawIm.color.a);
        }else{
            m_text = GetComponent<Text>();
            originalColor = new Color(m_text.color.r, m_text.color.g, m_text.color.b, m_text.color.a);
        }
        startCounting = false;
        // The target is white with zero alpha, so the lerp also pulls the red, green and blue
        // channels toward white while fading.
        targetColor = new Color(1f, 1f, 1f, 0f);
    }
    /// <summary>
    /// Can be called again mid-fade: alpha jumps back to 1 and the one-second hold restarts.
    /// </summary>
    public void FadeNow(){
        styleCounter = 0;
        Debug.Log("Trigger");
        if(isRawImage){
            rawIm.color = new Color(originalColor.r, originalColor.g, originalColor.b, 1f);
        }else{
            m_text.color = new Color(originalColor.r, originalColor.g, originalColor.b, 1f); 
        }
        canFade = true;
        isFading = false;
        startCounting = true;
    }
    private void changeImageAlpha(){
        // Lerping by fadeSpeed * deltaTime closes a fixed share of the gap each frame; at
        // fadeSpeed 1 and 60 fps about 1.7% of the remaining alpha goes per frame, so alpha
        // approaches 0 gradually.
        rawIm.color = Color.Lerp(rawIm.color, targetColor, fadeSpeed * Time.deltaTime);
        // Once alpha reaches 0 the colour is reset to the original RGB with zero alpha, undoing
        // the drift toward white.
        if(rawIm.color.a <= 0){
            rawIm.color = new Color(originalColor.r, originalColor.g, originalColor.b, 0f);
        }
    }
    private void changeTextAlpha(){
        m_text.color = Color.Lerp(m_text.color, targetColor, fadeSpeed * Time.deltaTime);
        if(m_text.color.a <= 0){
            m_text.color = new Color(originalColor.r, originalColor.g, originalColor.b, 0f);
        }
    }
    void Update()
    {
        if (isRawImage == true){
            if (withStyle == true){
                if(startCounting == true){
                    styleCounter += Time.deltaTime;
                    // The fade starts only after one second has passed since FadeNow.
                    if(styleCounter >= 1){
                        changeImageAlpha();
                    }
                }
            }else{
                changeImageAlpha();
            }
        }else{
            if (withStyle == true){
                if(startCounting == true){
                    styleCounter += Time.deltaTime;
                    if(styleCounter >= 1){
                       changeTextAlpha();
                    }
                }
            }else{
                changeTextAlpha();
            }
        }
        
    }
}
