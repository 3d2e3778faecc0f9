/*
 * Plays fishing sessions from the Pond and checks both the log returned by Do and the saved
 * PlayerPrefs values. GoFishing goes from the main menu into the Pond. Cards pulls the values of
 * one text label out of a log, in log order. Reopen leaves a spot and comes back, so objectives
 * are read again after a scene reload. AwayFor fakes time spent in the background by backdating
 * the saved offline timestamp. The tests cover pausing, the order of objective cards, hook
 * refills, the unlock offer after a catch, the fish book and reminder notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
    void GoFishing() => Do("tap PlayButton", "wait 1", "tap Pond", "wait 1");

    /// <summary>
    /// Keeps lines of the form "text label: value" and joins their values with commas; the 7
    /// skipped characters are "text " plus ": ", so "text FishName: Bluegill" gives Bluegill.
    /// </summary>
    static string Cards(string shown, string label = "FishName") =>
        string.Join(",", shown.Split('\n').Where(l => l.StartsWith("text " + label + ": ")).Select(l => l.Substring(label.Length + 7)));

    /// <summary>Objectives again after Home, the map and the spot (a scene reload).</summary>
    string Reopen(string spot) => Do("tap GoBack", "wait 1", "tap PauseButton", "wait 1", "tap Home", "wait 1",
        "tap " + spot, "wait 1", "tap ObjectivesButton", "wait 1", "look");

    /// <summary>
    /// Stores the current local time minus the span in DateTime binary form, so a resume reads that
    /// much time away, and resets CurrentTime to 300, one five-minute hook countdown.
    /// </summary>
    static void AwayFor(TimeSpan time)
    {
        PlayerPrefs.SetString("OfflineTimer", DateTime.Now.Subtract(time).ToBinary().ToString());
        PlayerPrefs.SetFloat("CurrentTime", 300);
    }

    [Fact]
    public void PauseResumesOrGoesHomeToTheMap()
    {
        Start();
        GoFishing();
        Assert.Contains("screen: PauseCanvas", Do("tap PauseButton", "wait 1", "look"));
        Assert.Contains("screen: GamePlayCanvas", Do("tap Resume", "wait 1", "look"));
        // Escape on the play screen must open the pause screen just as the pause button does.
        Assert.Contains("screen: PauseCanvas", Do("key escape", "wait 1", "look"));
        // Home stays in the Fishing scene and shows the map, not the main menu.
        string home = Do("tap Home", "wait 1", "look");
        Assert.Contains("scene: Fishing", home);
        Assert.Contains("screen: MapSelectionCanvas", home);
        Assert.DoesNotContain("screen: GamePlayCanvas", home);
    }

    [Fact]
    public void ObjectivesListTheSpotsFishAndCollectingPaysAndMovesTheCardLast()
    {
        Start();
        // Level 20 and a DeepSea flag of 1 let the last Reopen enter the DeepSea spot.
        PlayerPrefs.SetInt("CurrentLevel", 20);
        PlayerPrefs.SetInt("DeepSea", 1);
        GoFishing();
        // the Pond's boot before its last fish gets no card, and the cards come back in their order
        List<FishesList> pond = FishGenerator._Insatnce._Environments[0]._FishesList;
        (pond[1], pond[2]) = (pond[2], pond[1]);
        string shown = Do("tap ObjectivesButton", "wait 1", "look");
        Assert.Equal("Bluegill,Yellow Perch", Cards(shown));
        // The card order must come back the same after the spot is left and entered again.
        Assert.Equal("Bluegill,Yellow Perch", Cards(Reopen("Pond")));
        // Bluegill's count goal has no target before its first catch; Yellow Perch's weight goal is not met
        Assert.Single(shown.Split('\n'), l => l == "button GetCoins");
        // Collecting the one met goal hides its button and moves its card behind Yellow Perch; the
        // reload below keeps both that order and the goal texts.
        shown = Do("tap GetCoins", "wait 0.5", "look");
        Assert.Equal("Yellow Perch,Bluegill", Cards(shown));
        Assert.DoesNotContain("button GetCoins", shown);
        Assert.Equal(150, Pref("Coins"));
        string reopened = Reopen("Pond");
        Assert.Equal("Yellow Perch,Bluegill", Cards(reopened));
        Assert.Equal(Cards(shown, "Goal"), Cards(reopened, "Goal"));
        // DeepSea lists its own fish, so objectives are kept apart for each spot.
        Assert.Equal("Yellowfin Tuna,Blue Marlin", Cards(Reopen("DeepSea")));
    }

    [Fact]
    public void WithNoHooksAVideoGivesOneAndTimeAwayRefillsThem()
    {
        Start();
        // The first-launch hook grant is marked done and no hooks are left, so the cast button
        // shows the no-hooks text and a video offer, and no splash follows.
        PlayerPrefs.SetInt("FirstlaunchHookCount", 1);
        PlayerPrefs.SetInt("HookCount", 0);
        GoFishing();
        string shown = Do("tap CastButton", "look");
        Assert.Contains("text NoHooksText", shown);
        Assert.Contains("text HookCount: 0", shown);
        Assert.Contains("button VideoButton", shown);
        Assert.DoesNotContain("sound: Splash", Do("wait 3"));
        // The video grants one hook, which the next cast spends, so the release shows 0 again.
        Assert.Contains("ad: Show_Video_Ads", Do("tap VideoButton"));
        Assert.Equal(1, Pref("HookCount"));
        Cast();
        Land();
        Assert.Contains("text HookCount: 0", Do("tap ReleaseButton", "wait 2", "look"));
        Do("pause");
        // Eleven minutes is 660 s against a 300 s countdown, which gives two whole hooks; five
        // hours would give far more but stops at 15.
        AwayFor(TimeSpan.FromMinutes(11));
        Assert.Contains("text HookCount: 2", Do("resume", "wait 1", "look"));
        Do("pause");
        AwayFor(TimeSpan.FromHours(5));
        Assert.Contains("text HookCount: 15", Do("resume", "wait 1", "look"));
        Assert.Equal(15, Pref("HookCount"));
    }

    [Fact]
    public void ACatchWithCoinsAndLevelOffersTheNextSpot()
    {
        Start();
        // Level 5 and 150 coins meet both Lake conditions from the map test, so keeping this catch
        // shows the unlock message on the play screen.
        PlayerPrefs.SetInt("CurrentLevel", 5);
        PlayerPrefs.SetInt("Coins", 150);
        GoFishing();
        Cast();
        Land();
        string offer = Do("tap KeepButton", "wait 1", "look");
        Assert.Contains("screen: GamePlayCanvas", offer);
        Assert.Contains("text Message: you have sufficient coins to unlock Lake !", offer);
        // Close hides the message, but it returns after the next catch, even when that fish is
        // released.
        string closed = Do("tap Close", "wait 1", "look");
        Assert.DoesNotContain("unlock Lake", closed);
        Assert.Contains("screen: GamePlayCanvas", closed);
        Cast();
        Land();
        Assert.Contains("unlock Lake", Do("tap ReleaseButton", "wait 2", "look"));
        string map = Do("tap GotoMap", "wait 1", "look");
        Assert.Contains("scene: Fishing", map);
        Assert.Contains("screen: MapSelectionCanvas", map);
    }

    [Fact]
    public void TheFishBookShowsCaughtFishInColourAndOthersDark()
    {
        Start();
        GoFishing();
        Cast();
        Land();
        // Quitting and launching again shows the book from saved values; on a first launch the
        // catch is always Bluegill, as the pick rules require.
        Do("quit");
        Start();
        string shown = Do("tap FishBook", "wait 1", "look");
        // Bluegill, then Yellow Perch with its Unknown mark
        Assert.Contains("picture Picture\npicture Picture (dark)\npicture Unknown\n", shown);
        Assert.Contains("text Name: Bluegill", shown);
        Assert.DoesNotContain("text Name: Yellow Perch", shown);
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesRemindersOnceAndALaunchCancelsThem()
    {
        // Each launch logs a cancel of pending reminders; the first pause schedules 10 of them,
        // and a later pause in the same run schedules none until the next Start.
        Assert.Contains("notifications cancelled", Start());
        Assert.Equal(10, Do("pause").Split('\n').Count(l => l.StartsWith("notification: ")));
        Assert.DoesNotContain("notification: ", Do("resume", "pause"));
        Assert.Contains("notifications cancelled", Start());
        Assert.Equal(10, Do("pause").Split('\n').Count(l => l.StartsWith("notification: ")));
    }
}
