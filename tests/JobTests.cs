/*
 * Each test plays a job through Program.Run command lines (load, wait, tap, press, click) and
 * checks what results: UI text, positions, GlobalVar state, PlayerPrefs and the log taken from
 * Console.Error. Waits add up, so each assertion holds at the sum of the waits before it. Play
 * gives every test a fresh prefs file and one fixed random seed, which fixes the paper order, and
 * fails any test whose log contains "Error:".
 */
using System;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/GUIDE.md, played from the example.</summary>
public class JobTests : Play
{
    [Fact]
    public void LoadingScreenOpensTheGameAfterTwoSeconds()
    {
        Run("load LoadingScene");
        // At 0.03 s the text still reads 0%; 0.02 s later loading is done and Facebook is
        // initialised and activated.
        Run("wait 0.03");
        Assert.Equal("Loading progress: 0%", Text("loadingText"));
        Run("wait 0.02");
        Assert.Equal("LOADING DONE", Text("loadingText"));
        Assert.True(FB.IsInitialized);
        Assert.Contains("FB.ActivateApp", log.ToString());
        // Totals of 1.95 s and 2.15 s bracket the two-second switch to mainGame2.
        Run("wait 1.9");
        Assert.Equal("LoadingScene", Engine.sceneName);
        Run("wait 0.2");
        Assert.Equal("mainGame2", Engine.sceneName);
    }

    [Fact]
    public void TapOnTheMenuStartsARoundWithReadyThenGo()
    {
        Open();
        Run("tap right");
        Assert.Null(Find("shopButton"));
        Assert.True(Find("paperPile").transform.position.y > 0f);
        Run("wait 0.3");
        Assert.Equal("READY", Text("countdown"));
        Assert.False(GlobalVar.isPlaying);
        // At 1.2 s GO! replaces READY, play begins and the pile is back at y 0; by 1.7 s the
        // countdown is gone.
        Run("wait 0.9");
        Assert.Equal("GO!", Text("countdown"));
        Assert.True(GlobalVar.isPlaying);
        Assert.Equal(0f, Find("paperPile").transform.position.y);
        Run("wait 0.5");
        Assert.Null(Find("countdown"));
    }

    [Fact]
    public void CorrectStampScoresAndTheStampedPaperLandsOnItsStack()
    {
        StartRound();
        // The top paper sits at index currentLayer - 1 of a 50-paper pile, so indices 49 down to
        // 45 are the next five papers in stamping order.
        int[] textures = Enumerable.Range(0, 5).Select(i => GlobalVar.cardItemList[49 - i]).ToArray();
        Stamp(5);
        // Five stamps at one point each set score and saved best, and count toward wave 1's goal
        // of 30.
        Assert.Equal("5", Text("score"));
        Assert.Equal("+1", Text("feedback"));
        Assert.Equal("5/30", Text("goal"));
        Assert.Equal("BEST:\n5", Text("best"));
        Assert.Equal(5, PlayerPrefs.GetInt("highscore"));
        Run("wait 0.5");
        // After 0.5 s each paper has landed, and child order on the stack follows stamping order.
        Transform stack = Find("approveStack").transform;
        Assert.Equal(5, stack.childCount);
        Assert.Equal(textures.Select(t => "paper" + t),
            Enumerable.Range(0, 5).Select(i => stack.GetChild(i).GetComponent<Renderer>().material.mainTexture.name));
    }

    [Fact]
    public void WrongStampEndsTheGameAndATapLaterReloadsIt()
    {
        StartRound();
        // With the seeded pile a left tap is the wrong stamp here.
        Run("tap left");
        Assert.Equal("WRONG STAMP", Text("gameOverText"));
        Assert.Contains("AudioSource.Play gameOver", log.ToString());
        Assert.NotEqual(0f, Find("Main Camera").transform.position.x);
        // A tap right after game over does nothing; the prompt appears after a second, once the
        // shake has settled at x 0.
        Run("tap right");
        Assert.Null(Find("TapAnywhere"));
        Run("wait 1");
        Assert.NotNull(Find("TapAnywhere"));
        Assert.Equal(0f, Find("Main Camera").transform.position.x);
        Find("Main Camera").GetComponent<shakeCamera>().tryShaking();
        Run("wait 0.02");
        Assert.NotEqual(0f, Find("Main Camera").transform.position.x);
        Run("tap right");
        Assert.Equal("mainGame2", Engine.sceneName);
        Assert.False(GlobalVar.isGameOver);
        Assert.Equal("TAP TO START", Text("tapToStart"));
    }

    [Fact]
    public void RoundTimerWarnsForTheLastSixSecondsThenFailsTheGoal()
    {
        StartRound();
        Stamp(2);
        // The warning appears between 14 and 15 s after the stamps; six seconds more fail the goal
        // at 2 of 30.
        Run("wait 14");
        Assert.Null(Find("timerWarning"));
        Run("wait 1");
        Assert.NotNull(Find("timerWarning"));
        Run("wait 6");
        Assert.True(GlobalVar.isGameOver);
        Assert.NotNull(Find("GameOverUI"));
        Assert.Equal("FAILED GOAL 2/30", Text("gameOverText"));
    }

    [Fact]
    public void MeetingTheGoalStartsTheNextWaveWhichARestartKeeps()
    {
        StartRound();
        // 29 papers stay one short of the goal; the wait lets all 29 land on the two stacks.
        Stamp(29);
        Run("wait 0.5");
        Assert.Equal(29, Papers("approveStack") + Papers("rejectStack"));
        Stamp(1);
        Assert.Equal(2, GlobalVar.waveNumber);
        Assert.Equal(2, PlayerPrefs.GetInt("waveNumber"));
        // The approve box slides right of x 1.5 and is back at 1.5 after 0.6 s, with the stacks
        // emptied.
        Run("wait 0.1");
        Assert.True(Find("approveBox").transform.position.x > 1.5f);
        Run("wait 0.5");
        Assert.Equal(1.5f, Find("approveBox").transform.position.x);
        Assert.True(Papers("approveStack") + Papers("rejectStack") <= 1);
        Assert.Equal("2", Text("wave"));
        // Wave 2's goal is 40, and Open reloads the wave from PlayerPrefs.
        Stamp(1);
        Assert.Equal("1/40", Text("goal"));
        Open();
        Assert.Equal(2, GlobalVar.waveNumber);
        Assert.Equal(40, GlobalVar.totalToPassPaper);
    }

    [Fact]
    public void TheFiftiethPaperBuildsANewPileAfterWhichStampsCountAgain()
    {
        StartRound();
        // The 50th stamp empties the pile, so currentLayer resets to 50 and the pile is lifted to
        // drop back in.
        Stamp(50);
        Assert.True(GlobalVar.isRefilling);
        Assert.Equal(50, GlobalVar.currentLayer);
        Assert.True(Find("paperPile").transform.position.y > 0f);
        Run("wait 0.5");
        Assert.False(GlobalVar.isRefilling);
        Assert.Contains("pile: 50 papers", Program.Show());
        // Seven seconds let isInvulnerable clear before a stamp must score 2 again.
        Run("wait 7");
        Assert.False(GlobalVar.isInvulnerable);
        int score = GlobalVar.playerScore;
        Stamp(1);
        Assert.Equal(score + 2, GlobalVar.playerScore);
    }

    [Fact]
    public void FeverDoublesPointsForgivesWrongStampsAndItsShieldOutlastsItByASecond()
    {
        StartRound();
        // Fever must start within 30 correct taps.
        StampUntil(() => GlobalVar.isFever, 30);
        Assert.Contains("Handheld.Vibrate", log.ToString());
        Assert.True(Find("feverParticles").GetComponent<ParticleSystem>().isPlaying);
        Run("wait 0.02");
        Assert.Contains("top paper: fever", Program.Show());
        int score = GlobalVar.playerScore;
        // The wrong side still adds 2 points without ending the game.
        Run(TopIsReject ? "tap right" : "tap left");
        Assert.False(GlobalVar.isGameOver);
        Assert.Equal(score + 2, GlobalVar.playerScore);
        // Polls in 0.1 s steps, at most 8 s, until fever ends.
        for (int step = 0; step < 80 && GlobalVar.isFever; step++) Run("wait 0.1");
        Assert.False(GlobalVar.isFever);
        Assert.True(GlobalVar.isInvulnerable);
        Run("wait 1.1");
        Assert.False(GlobalVar.isInvulnerable);
        Assert.False(Find("feverParticles").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void FifthWaveMovesTheZoneOnWithItsSoundAndFade()
    {
        // The saved wave is read when the round starts, so wave 5 is one goal away.
        PlayerPrefs.SetInt("waveNumber", 4);
        StartRound();
        StampUntil(() => GlobalVar.waveNumber == 5);
        // Reaching wave 5 moves the zone from 0 to 1 and applies zone 1's sound, fade, paper
        // colour and box texture.
        Assert.Equal(1, GlobalVar.zoneProgress);
        Assert.Equal(1, PlayerPrefs.GetInt("zoneProgress"));
        Assert.Contains("AudioSource.Play zoneChange", log.ToString());
        Assert.Equal(1f, Find("zoneFade").GetComponent<RawImage>().color.a);
        ColorUtility.TryParseHtmlString("#B3E5FC", out Color paper);
        Assert.Equal(paper, GlobalVar.approvePaperColor);
        Assert.Equal("approveBox1", Find("approveBox").GetComponent<animateOnBump>().MainTexture.name);
        Assert.Null(Find("bigStampApprove").GetComponent<Renderer>().material.mainTexture);
    }

    [Fact]
    public void TapShowsTheBigStampUntilItsAnimationEndsAndSwapsTheSmallStamps()
    {
        StartRound();
        Renderer big = Find("bigStampApprove").GetComponent<Renderer>();
        // A second tap checks that the stamp works again once the first animation has ended.
        for (int tap = 0; tap < 2; tap++)
        {
            Run("tap right");
            Assert.True(big.enabled);
            Assert.Null(Find("smallStampApprove"));
            Assert.True(Find("approveBox").transform.position.y > 0f);
            Run("wait 0.3");
            Assert.False(big.enabled);
            Assert.NotNull(Find("smallStampApprove"));
            Assert.Equal(0f, Find("approveBox").transform.position.y);
        }
    }

    [Fact]
    public void MenuButtonsOpenTheShopToggleTheSoundAndStartNoRound()
    {
        Open();
        Run("press shopButton");
        Assert.NotNull(Find("shopPanel"));
        Assert.Null(Find("shopButton"));
        Run("press backButton");
        Assert.Null(Find("shopPanel"));
        Run("press soundButton");
        Assert.Equal("soundOff", Find("soundButton").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("isMuted"));
        // No button press started a round, yet a tap still starts the countdown.
        Run("wait 2");
        Assert.False(GlobalVar.isPlaying);
        Run("tap right");
        Run("wait 0.3");
        Assert.Equal("READY", Text("countdown"));
    }

    [Fact]
    public void LeaderboardPlaysTheClickAndStartsNoRound()
    {
        Open();
        Run("press leaderboardButton");
        Assert.Contains("AudioSource.Play click on leaderboardButton", log.ToString());
        Run("wait 2");
        Assert.False(GlobalVar.isPlaying);
        Assert.Equal("", Text("countdown"));
    }

    [Fact]
    public void ShopChoosesAnUnlockedStampAndNamesTheLevelOfALockedOne()
    {
        Open();
        Run("press shopButton");
        // Below wave 3 this stamp is locked, so the choice stays 0.
        Run("press stampEntry1");
        Assert.Equal("Unlocks at Level 3", Text("unlockText"));
        Assert.Equal(0, PlayerPrefs.GetInt("stampToUse"));
        PlayerPrefs.SetInt("waveNumber", 3);
        Open();
        Run("press shopButton");
        Run("press stampEntry1");
        Assert.Equal(1, PlayerPrefs.GetInt("stampToUse"));
        Assert.NotNull(Find("check1"));
        Assert.Null(Find("check0"));
        Assert.Contains("stamp: stamp1", Program.Show());
    }

    [Fact]
    public void FacebookMenusPutEachResultIntoStatus()
    {
        Open("FacebookExample");
        // Run returns the status line the clicked button sets.
        Assert.Equal("AccessTokenMenu status: Error - no signed-in user to refresh the access token of", Run("click Refresh Access Token"));
        Assert.Equal("AppEvents status: Logged FB.AppEvent", Run("click Log FB App Event"));
        Assert.Contains("FB.LogAppEvent fb_mobile_achievement_unlocked", log.ToString());
        Assert.Equal("AppLinks status: Success - no app link: the app was not opened from a link", Run("click Get App Link"));
        Assert.Equal("AppLinks status: Success - no deferred app link", Run("click Fetch Deferred App Link"));
        Assert.Contains("Success - no deferred app link", log.ToString());
    }
}
