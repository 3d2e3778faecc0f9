/*
 * Checks a clean first launch: the log shows Loading, ad setup and then Fishing in that order, the
 * menu shows 100 coins, item 1 of each gear kind is unlocked and selected, and the Pond starts
 * with 15 hooks.
 */
using UnityEngine;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void FirstLaunchLoadsTheGameWithCoinsItemsAndHooks()
    {
        string shown = Start() + Look();
        Assert.Contains("scene: Loading\nad: Initialize\nscene: Fishing", shown);
        Assert.Contains("screen: MainMenuCanvas", shown);
        Assert.Contains("text Coins: 100", shown);
        foreach (string item in new[] { "Reel", "Rod", "Bite", "Lure" })
        {
            Assert.Equal(1, Pref(item + "UnLock1"));
            Assert.Equal(1, Pref(item + "SelectedNumber"));
        }
        Assert.Contains("text HookCount: 15", Do("tap PlayButton", "wait 1", "tap Pond", "wait 1", "look"));
    }
}
