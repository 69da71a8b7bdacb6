/*
 * Cycles the scene through a list of colour themes indexed by a saved zone number. Each call to
 * ChangeNow advances the index, wrapping to zero, then parses that index's hex strings into
 * GlobalVar colours for other scripts and swaps both box textures. Start restores the saved index
 * and applies it without advancing, so only later calls step forward.
 */
using UnityEngine;

public class ZoneHelperScript : MonoBehaviour
{
    public Renderer approveBox;
    public Renderer rejectBox;
    public animateOnBump approveBoxBump;
    public animateOnBump rejectBoxBump;
    public Renderer approveStamp;
    public Renderer rejectStamp;
    public Renderer approveStampSmall;
    public Renderer rejectStampSmall;
    public Renderer background;
    public Renderer table;

    /// <summary>
    /// Indexed by the zone number alongside the colour arrays; every one needs at least as many
    /// entries as colorForApproveStamp, whose length alone sets the wrap point.
    /// </summary>
    public Texture[] boxTexturesApprove;
    public Texture[] boxTexturesReject;

    
    /// <summary>
    /// Hex colour strings without the leading '#', which ChangeNow adds before parsing.
    /// </summary>
    public string [] colorForApproveStamp;
    public string[] colorForRejectStamp;
    public string[] colorForTable;
    public string[] colorForBackground;
    public string[] colorForApprovePaper;
    public string[] colorForRejectPaper;

    private Color newColorStampA;
    private Color newColorStampR;
    private Color newColorTable;
    private Color newColorBackground;

    private Color paperColorApprove;
    private Color paperColorReject;

    public string approvePaperColor;
    public string rejectPaperColor;

    private AudioSource audioSource;

    /// <summary>
    /// False only while Start applies the saved zone, so that first call does not advance it.
    /// </summary>
    bool canIncrement;
    int currentProgress;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        canIncrement = false;
        // PlayerPrefs gives 0 when nothing is saved, so a first run begins on the first theme.
        GlobalVar.zoneProgress = PlayerPrefs.GetInt("zoneProgress");
        ChangeNow();
        canIncrement = true;
    }

    public void ChangeNow()
    {
        if (canIncrement)
        {
            audioSource.Play();
            GlobalVar.zoneProgress++;
            // Example: with four entries, index 3 advances to 4, exceeds 3 and wraps to 0.
            if (GlobalVar.zoneProgress > colorForApproveStamp.Length - 1)
            {
                GlobalVar.zoneProgress = 0;
            }

        }
        else
        {
            canIncrement = true;
        }

        // Saved before applying, so the next Start resumes on this theme.
        PlayerPrefs.SetInt("zoneProgress", GlobalVar.zoneProgress);
        currentProgress = GlobalVar.zoneProgress;


        newColorStampA = new Color();
        newColorStampR = new Color();
        newColorTable = new Color();
        newColorBackground = new Color();

        ColorUtility.TryParseHtmlString ("#" + colorForApproveStamp[currentProgress], out newColorStampA);
        ColorUtility.TryParseHtmlString("#" + colorForRejectStamp[currentProgress], out newColorStampR);
        ColorUtility.TryParseHtmlString("#" + colorForTable[currentProgress], out newColorTable);
        ColorUtility.TryParseHtmlString("#" + colorForBackground[currentProgress], out newColorBackground);
        ColorUtility.TryParseHtmlString("#" + colorForApprovePaper[currentProgress], out paperColorApprove);
        ColorUtility.TryParseHtmlString("#" + colorForRejectPaper[currentProgress], out paperColorReject);

        // Written to GlobalVar for other scripts; this script never reads them back.
        GlobalVar.approvePaperColor = paperColorApprove;
        GlobalVar.rejectPaperColor = paperColorReject;

        GlobalVar.approveStampColor = newColorStampA;
        GlobalVar.rejectStampColor = newColorStampR;
        GlobalVar.tableColor = newColorTable;
        GlobalVar.backgroundColor = newColorBackground;

        // The bump component and the renderer's material get the same texture from the current
        // index.
        approveBoxBump.MainTexture = boxTexturesApprove[currentProgress];
        rejectBoxBump.MainTexture = boxTexturesReject[currentProgress];

        approveBox.material.SetTexture("_MainTex", boxTexturesApprove[currentProgress]);

        rejectBox.material.SetTexture("_MainTex", boxTexturesReject[currentProgress]);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
