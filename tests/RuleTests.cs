/*
 * Each test sets state in GlobalVar or PlayerPrefs, before or during a round, and checks one rule
 * the jobs depend on.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void RefillingIgnoresNormalStampsButNotFeverStamps()
    {
        StartRound();
        // With isRefilling forced on a correct stamp is ignored; with isInvulnerable also set it
        // counts and takes the top paper.
        GlobalVar.isRefilling = true;
        Run(TopIsReject ? "tap left" : "tap right");
        Assert.Equal(0, GlobalVar.passedPapers);
        Assert.Equal(50, GlobalVar.currentLayer);
        GlobalVar.isInvulnerable = true;
        Run(TopIsReject ? "tap left" : "tap right");
        Assert.Equal(1, GlobalVar.passedPapers);
        Assert.Equal(49, GlobalVar.currentLayer);
    }

    [Fact]
    public void SavedWaveSetsGoalAndPointsWhileALowerScoreKeepsTheBest()
    {
        // A saved wave 3 gives a goal of 50 and 3 points a stamp; a score under the saved best
        // leaves it.
        PlayerPrefs.SetInt("waveNumber", 3);
        PlayerPrefs.SetInt("highscore", 100);
        StartRound();
        Assert.Equal("0/50", Text("goal"));
        Stamp(1);
        Assert.Equal("3", Text("score"));
        Assert.Equal(100, PlayerPrefs.GetInt("highscore"));
        Assert.Equal("BEST:\n100", Text("best"));
    }

    [Fact]
    public void MuteSilencesStampsAndGameOver()
    {
        PlayerPrefs.SetInt("isMuted", 1);
        StartRound();
        Stamp(1);
        Run(TopIsReject ? "tap right" : "tap left");
        Assert.True(GlobalVar.isGameOver);
        // The wait lets any game over sound play before the log is read.
        Run("wait 0.1");
        Assert.DoesNotContain("AudioSource.Play stamp", log.ToString());
        Assert.DoesNotContain("AudioSource.Play gameOver", log.ToString());
    }

    [Fact]
    public void ZoneAfterTheLastThemeWrapsToTheFirst()
    {
        PlayerPrefs.SetInt("zoneProgress", 1);
        // Reaching wave 10 from zone 1 wraps the zone to 0 and its paper colour.
        PlayerPrefs.SetInt("waveNumber", 9);
        StartRound();
        Assert.Equal(1, GlobalVar.zoneProgress);
        StampUntil(() => GlobalVar.waveNumber == 10);
        Assert.Equal(0, GlobalVar.zoneProgress);
        Assert.Equal(0, PlayerPrefs.GetInt("zoneProgress"));
        ColorUtility.TryParseHtmlString("#C8E6C9", out Color paper);
        Assert.Equal(paper, GlobalVar.approvePaperColor);
    }
}
