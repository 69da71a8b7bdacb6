using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes as the example builds them, with the example's commands; PlayerPrefs go to a
/// temporary file and the log is kept for reading.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter stderr = Console.Error;

    protected Play()
    {
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetError(log);
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetError(stderr);
        File.Delete(PlayerPrefs.filePath);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    protected static string Run(string line) => Program.Run(line);

    protected static void Open(string scene = "mainGame2")
    {
        Run("load " + scene);
        Run("wait 0.05");
    }

    // From the menu through READY and GO! into play.
    protected static void StartRound()
    {
        Open();
        Run("tap right");
        Run("wait 2");
        Assert.True(GlobalVar.isPlaying);
    }

    protected static bool TopIsReject => GlobalVar.cardList[GlobalVar.currentLayer - 1] == 0;

    // Stamps each top paper the right way until done holds.
    protected static void StampUntil(Func<bool> done, int most = 400)
    {
        for (int tap = 0; tap < most && !done(); tap++) Run(TopIsReject ? "tap left" : "tap right");
        Assert.True(done());
    }

    // Stamps papers the right way until that many have left the pile.
    protected static void Stamp(int papers)
    {
        for (int stamped = 0, tap = 0; stamped < papers; tap++)
        {
            Assert.True(tap < papers * 4);
            int layer = GlobalVar.currentLayer;
            Run(TopIsReject ? "tap left" : "tap right");
            if (GlobalVar.currentLayer != layer) stamped++;
        }
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name)?.GetComponent<Text>().text;
    protected static int Papers(string stack) => Find(stack).transform.childCount;
}
