/*
 * Drives the main menu and map through text commands passed to Do, then searches the returned log
 * for scenes, screens, sounds, ads, links and a quit. Start is called again between sections so
 * that later taps begin from the main menu, and PlayerPrefs values written before the map opens
 * decide what it shows. The first test walks the menu buttons to their screens and back. The
 * second checks that a map spot stays locked below its level and is then bought with coins.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MenuButtonsOpenTheirScreensAndTheBackKeyQuits()
    {
        Start();
        Assert.Contains("scene: AquariumScene", Do("tap AquariumButton", "wait 2"));
        // the release panel stays where the background put it, not parked below
        Do("tap backGround", "wait 0.1");
        Assert.Equal(new Vector2(0, -400), releasePanelTransisition._Instance.GetComponent<RectTransform>().anchoredPosition);
        Start();
        Assert.Contains("screen: MapSelectionCanvas", Do("tap PlayButton", "wait 1", "look"));
        Assert.Contains("screen: MainMenuCanvas", Do("tap BackButton", "wait 1", "look"));
        // Each tuple holds the button that opens a screen, the name the log gives that screen, and
        // the button that returns to the main menu; the fish book returns with GoBack and the
        // other two with Back.
        foreach (var (open, screen, back) in new[] { ("FishBook", "FishBook", "GoBack"), ("SettingsButton", "Settings", "Back"), ("CollectionButton", "Collections", "Back") })
        {
            Assert.Contains("screen: " + screen, Do("tap " + open, "wait 1", "look"));
            Assert.Contains("screen: MainMenuCanvas", Do("tap " + back, "wait 1", "look"));
        }
        Assert.Contains("url: market://details?id=", Do("tap Rateit"));
        // Escape on the main menu must end the log with quit, so nothing may be logged after it.
        Assert.EndsWith("quit\n", Do("key escape"));
    }

    [Fact]
    public void MapLocksFollowTheLevelAndCoinsUnlockASpotToFishAt()
    {
        Start();
        // Level 4 is one below the Lake's threshold, so tapping its unlock meets the level lock
        // first: the 1000 coins stay untouched and no shortage message appears.
        PlayerPrefs.SetInt("CurrentLevel", 4);
        PlayerPrefs.SetInt("Coins", 1000);
        string shown = Do("tap PlayButton", "wait 1", "tap LakeUnlock", "wait 0.1", "look");
        Assert.Contains("text LevelLock: Opens at level 5", shown);
        Assert.Contains("button Lake (off)", shown);
        Assert.DoesNotContain("InsufficientCoins", shown);
        Assert.Equal(1000, Pref("Coins"));
        Assert.Contains("screen: MainMenuCanvas", Do("tap BackButton", "wait 1", "look"));

        // At level 5 the level lock lifts, so 149 coins, one short of the 150 that the unlock
        // below takes from 200, brings up the shortage text instead.
        PlayerPrefs.SetInt("CurrentLevel", 5);
        PlayerPrefs.SetInt("Coins", 149);
        Start();
        shown = Do("tap PlayButton", "wait 1", "tap LakeUnlock", "wait 0.1", "look");
        Assert.DoesNotContain("Opens at level 5", shown);
        Assert.Contains("text InsufficientCoins: Not enough coins!", shown);
        Assert.Equal(149, Pref("Coins"));
        // The coins are raised without a restart, so the same map screen retries the unlock, sets
        // the Lake flag to 1 and leaves 50.
        PlayerPrefs.SetInt("Coins", 200);
        shown = Do("tap LakeUnlock", "look");
        Assert.Contains("button Lake\n", shown);
        Assert.Equal(1, Pref("Lake"));
        Assert.Equal(50, Pref("Coins"));
        // Picking the now-open Lake plays its sound, opens the play screen and stores environment
        // index 1, the Pond being index 0.
        shown = Do("tap Lake", "wait 1", "look");
        Assert.Contains("sound: LakeBirds", shown);
        Assert.Contains("screen: GamePlayCanvas", shown);
        Assert.Equal(1, Pref("CurrentEnvironMent"));
    }
}
