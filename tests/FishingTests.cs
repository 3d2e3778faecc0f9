/*
 * Plays whole rounds through the Game helpers. Each test boots with a seed, seeds PlayerPrefs,
 * sends tap, wait and reel commands, and checks the printed screens, texts, sounds and vibrations
 * along with the game's singleton state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FishingTests : Game
{
    /// <summary>
    /// Each row gives a spot, how long the power bar runs, the z where the hook must land, and the
    /// space-separated fish that may bite there.
    /// </summary>
    [Theory]
    [InlineData("Pond", 1.4f, 400f, "Bluegill Yellow_Perch Old_Boot")]
    [InlineData("Lake", 0.4f, 300f, "Largemouth_Bass Northern_Pike Walleye")]
    public void ACastUsesAHookAndAFishOfTheSpotBitesWhereThePowerSentIt(string spot, float power, float z, string fishes)
    {
        Start();
        PlayerPrefs.SetInt("Lake", 1);
        PlayerPrefs.SetInt("FirstLaunchFishGeneration", 1);
        // The second CastButton tap is held back, so the checks below see the state while the
        // power bar runs; that tap comes with the splash.
        Do("tap PlayButton", "wait 1", "tap " + spot, "wait 1", "tap CastButton", Wait(power));
        Assert.Contains("text HookCount: 14", Look());
        Assert.Equal(14, Pref("HookCount"));
        Assert.Equal(Vector3.zero, GameObject.Find("TackleBoxButton").transform.localScale);
        Assert.Equal(Vector3.zero, GameObject.Find("ObjectivesButton").transform.localScale);
        float time = TimerScript.Instance.time;
        Assert.Contains("sound: Splash", Do("tap CastButton", "wait 1.7"));
        Assert.True(TimerScript.Instance.time < time);
        // The hook's landing spot follows the power: the Pond row's 1.4 s lands at z 400, the Lake
        // row's 0.4 s at 300.
        Assert.Equal(z, FishingRodHandler._instance._FlyingHook.position.z);
        // There is no bite in the first 2.8 seconds after the splash; the vibration comes within
        // the next 6.5.
        Assert.DoesNotContain("vibrate", Do("wait 2.8"));
        Assert.Contains("vibrate", Do("wait 6.5"));
        Assert.Contains(FishingHandler.instance.GetCurrentGeneratedFishObject().name, fishes.Split(' '));
    }

    [Fact]
    public void ReelingInTurnsLandsTheFishButTooTightOrTooFarLosesIt()
    {
        Start();
        // Six reels without letting go push the tension to about 0.95 and the fish escapes. Land's
        // single reel and 0.6 s pause in turns lands it.
        Assert.Contains("screen: FishEscaped", CastAt("Pond", 0.4f) + Do("reel 6", "look"));
        Assert.InRange(FishingHandler.instance._LineTension, 0.95f, 0.96f);
        Do("tap Retry", "wait 1");
        Assert.Contains("screen: FishCaughtCanvas", Cast() + Land() + Look());
        Do("tap ReleaseButton", "wait 2");
        // Waiting after the bite without reeling lets the fish get past 500 and escape.
        Assert.Contains("screen: FishEscaped", Cast() + Do("wait 6", "look"));
        Assert.InRange(FishingHandler.instance._FishingDistance, 500f, 503f);
    }

    [Fact]
    public void TheCaughtScreenRatesTheFishAndKeepsOrReleasesIt()
    {
        Start();
        PlayerPrefs.SetInt("Lake", 1);
        PlayerPrefs.SetInt("CaughtFishes", 4);
        // AquariumFishes10 to 13 hold a Walleye and AquariumFishes14 is empty; AquariumFishes20 to
        // 24 are all taken.
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetString("AquariumFishes1" + i, i < 4 ? "Walleye" : "");
            PlayerPrefs.SetString("AquariumFishes2" + i, "Northern_Pike");
        }
        // Each set above was saved to the prefs file, and Start runs again so the game boots with
        // those values.
        Start();
        string shown = CastAt("Lake") + Land() + Look();
        Assert.Contains("text FishName: Largemouth Bass\ntext Weight: 4.00 lbs\ntext BestWeight: 4.00 lbs", shown);
        // the fish's holder keeps facing the player while nobody turns it
        Assert.True(GameObject.Find("HoldTip").transform.forward == new Vector3(0, 0, -1));
        Assert.Contains("text RecordBreak: New record!", shown);
        Assert.Equal(4.00f, PlayerPrefs.GetFloat("BestWeightLargemouth_Bass"), 2);
        Assert.Equal(new[] { true, true, true, false, false }, StarsHandler.Instance._Stars.Select(s => s.activeSelf));
        // With 4 caught already saved, this catch moves the level to 2 and sets the count back to
        // 0.
        Assert.Equal((2, 0), (Pref("CurrentLevel"), Pref("CaughtFishes")));

        shown = Do("tap KeepButton", "wait 1", "look");
        Assert.Contains("scene: Fishing", shown);
        Assert.Contains("sound: LakeBirds\nscreen: GamePlayCanvas", shown);
        Assert.Equal(("Largemouth_Bass", 7), (PlayerPrefs.GetString("AquariumFishes14"), Pref("AquariumFishes14Weight")));

        // With every slot now taken, Keep stays on the caught screen and says the aquarium is
        // full.
        shown = Cast() + Land() + Do("tap KeepButton", "wait 1", "look");
        Assert.DoesNotContain("scene:", shown);
        Assert.Contains("screen: FishCaughtCanvas", shown);
        Assert.Contains("text AquariumFull: Your aquarium is full!", shown);
        // Releasing adds the fish's weight times ten, truncated to an int, to the coins held.
        int coins = Pref("Coins") + (int)(FishingHandler.instance.GetCurrentGeneratedFishObject().GetComponent<FishHandler>().weightofFish * 10);
        Assert.Contains("sound: Coins", Do("tap ReleaseButton"));
        Assert.Equal(coins, Pref("Coins"));
    }

    [Fact]
    public void AnObjectCaughtOpensTheObjectScreenWithItsStars()
    {
        // Seed 4 makes the pond's catch an Old Boot, which opens the object screen.
        Start(4);
        PlayerPrefs.SetInt("FirstLaunchFishGeneration", 1);
        string shown = CastAt("Pond") + Land() + Look();
        Assert.Contains("screen: Objectcaught\ntext FishName: Old Boot", shown);
        Assert.Contains("picture Star1", shown);
    }

    [Fact]
    public void RetryAfterAnEscapeFishesAgainAtTheSameSpot()
    {
        Start();
        PlayerPrefs.SetInt("Lake", 1);
        PlayerPrefs.SetInt("TutorialHasDone", 1);
        Assert.Contains("screen: FishEscaped", CastAt("Lake") + Do("wait 6", "look"));
        string shown = Do("tap Retry", "wait 1", "look");
        Assert.Contains("scene: Fishing", shown);
        Assert.Contains("sound: LakeBirds\nscreen: GamePlayCanvas", shown);
        // The lake is saved as environment 1, so Retry reloads the Fishing scene at the lake.
        Assert.Equal(1, Pref("CurrentEnvironMent"));
    }
}
