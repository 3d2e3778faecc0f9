using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example does, from a saved game of its own and a fixed seed, and keeps
/// what it printed. A script that throws fails the test.
/// </summary>
public abstract class Game : IDisposable
{
    readonly StringWriter mOutput = new StringWriter();
    readonly StringWriter mErrors = new StringWriter();
    readonly TextWriter mStandardError = Console.Error;
    protected readonly string PrefsFile = Path.GetTempFileName();

    protected Game()
    {
        File.Delete(PrefsFile);
        GameHandler._CanShowEnvironMentUnlock = false;
        Host.Output = mOutput;
        Console.SetError(mErrors);
    }

    /// <summary>Starts the game; it stands at the main menu when this returns.</summary>
    protected string Start(int seed = 1)
    {
        int mark = Mark();
        Player.Boot(PrefsFile, seed);
        return Since(mark);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Do(params string[] commands)
    {
        int mark = Mark();
        foreach (string command in commands)
            Player.Do(command);
        return Since(mark);
    }

    protected string Look() => Do("look");

    protected static string Wait(float seconds) => "wait " + seconds.ToString(CultureInfo.InvariantCulture);

    /// <summary>From the menu to a spot, then a cast and the bite.</summary>
    protected string CastAt(string spot, float power = 0.1f)
    {
        return Do("tap PlayButton", "wait 1", "tap " + spot, "wait 1") + Cast(power);
    }

    /// <summary>At the game screen: a cast whose power bar has run for the given time, then the wait for the bite.</summary>
    protected string Cast(float power = 0.1f)
    {
        int mark = Mark();
        Do("tap CastButton", Wait(power), "tap CastButton");
        for (int i = 0; i < 30 && !Since(mark).Contains("vibrate"); i++)
            Do("wait 0.5");
        return Since(mark);
    }

    /// <summary>Reels and lets go in turns until the fish is landed or lost, then lets the next screen open.</summary>
    protected string Land()
    {
        int mark = Mark();
        for (int i = 0; i < 60 && FishingHandler.instance._FishingState != eFishingState.Picked; i++)
        {
            Do("reel 1", "wait 0.6");
            if (GameObject.Find("FishEscaped") != null)
                break;
        }
        Do("wait 1");
        return Since(mark);
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    int Mark() => mOutput.GetStringBuilder().Length;

    string Since(int mark) => mOutput.ToString().Substring(mark);

    public void Dispose()
    {
        Host.Reset();
        Host.Output = Console.Out;
        Console.SetError(mStandardError);
        File.Delete(PrefsFile);
        Assert.Equal("", mErrors.ToString());
    }
}
