/*
 * Pins down game rules after Start by changing the data of live singletons and components, calling
 * their methods directly and checking the results, sometimes over many random draws within
 * tolerance ranges. Fish picking covers the weighted roll, the fixed first-launch catch, the
 * per-turn type table and size tiers by weight. Catch rules cover star ratings, line-tension
 * warnings, the pacing of full-screen ads and objective completion. Engine rules cover timed
 * actions, a reversed scale, curve animation, camera zoom and hook refill while away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAnimationFramework.CAction;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FishPickRuleTests : Game
{
    [Fact]
    public void FirstLaunchHooksTheFirstFishThenEachWeightCoversItsRolls()
    {
        Start();
        // The Pond's probability bounds are rewritten to 1..3, 4..4 and 5..8; until the
        // first-launch flag is set, the 200 draws must all return Bluegill.
        List<FishesList> pond = FishGenerator._Insatnce._Environments[0]._FishesList;
        (pond[0].MinProbablity, pond[0].MaxProbablity) = (1, 3);
        (pond[1].MinProbablity, pond[1].MaxProbablity) = (4, 4);
        (pond[2].MinProbablity, pond[2].MaxProbablity) = (5, 8);
        Assert.Equal(new[] { "Bluegill" }, Picks(200).Keys);
        PlayerPrefs.SetInt("FirstLaunchFishGeneration", 1);
        // weights 2, 0, 3 over rolls 0..4: Bluegill takes 0..1, Old_Boot the rest
        Dictionary<string, int> picks = Picks(1000);
        Assert.False(picks.ContainsKey("Yellow_Perch"));
        // Bluegill's 2 rolls out of 5 expect about 400 of 1000 draws, and the window allows for
        // random spread; Yellow Perch, with weight 0, must not appear.
        Assert.InRange(picks["Bluegill"], 350, 450);
        Assert.Equal(1000 - picks["Bluegill"], picks["Old_Boot"]);
    }

    /// <summary>
    /// Calls the generator the given number of times and counts the picks by the chosen fish
    /// object's name, which is why keys such as Old_Boot are object names and not display names.
    /// </summary>
    static Dictionary<string, int> Picks(int draws)
    {
        var picks = new Dictionary<string, int>();
        for (int i = 0; i < draws; i++)
        {
            ProbabilityOfGeneration.Instance.GenerationOfFishes();
            string name = ProbabilityOfGeneration.Instance._CurrentFish.name;
            picks[name] = picks.GetValueOrDefault(name) + 1;
        }
        return picks;
    }

    [Fact]
    public void TurnsFollowTheirWeightsAndWrapToTheFirst()
    {
        Start();
        FishMathEditor math = GameObject.Find("FishGenerator").GetComponent<FishMathEditor>();
        FishAvailableInTurn Turn(params (eFishType type, int weight)[] fishes) => new FishAvailableInTurn
        {
            _FishesList = fishes.Select(f => new FishElement { _FishType = f.type, _FishProbablity = f.weight }).ToList(),
        };
        // Turn one has fish weight 4 against object weight 6, so about 60 of 100 draws should be
        // objects; turn two's object has weight 0, so that turn must give Fish.
        math._FishesInThisLevel = new List<FishAvailableInTurn>
        {
            Turn((eFishType.Fish, 3), (eFishType.Fish, 1), (eFishType.Object, 6)),
            Turn((eFishType.Object, 0), (eFishType.Fish, 1)),
        };
        math.SetForFirstTimeLauch();
        int objects = 0;
        for (int i = 0; i < 100; i++)
        {
            objects += math.GetFishForThisTurn() == eFishType.Object ? 1 : 0;
            // SampleCounter holds the next turn: 1 after turn one and back to 0 after the last
            // turn, so each loop pass covers both turns in order.
            Assert.Equal(1, Pref("SampleCounter"));
            Assert.Equal(eFishType.Fish, math.GetFishForThisTurn());
            Assert.Equal(0, Pref("SampleCounter"));
        }
        Assert.InRange(objects, 50, 70);
    }

    [Fact]
    public void HeavierFishAreDrawnBiggerInThreeTiers()
    {
        Start();
        FishHandler bluegill = FishGenerator._Insatnce._Environments[0]._FishesList[0].Fish.GetComponent<FishHandler>();
        // With the prefab scaled to 2, the pairs show the tiers: 9.9 gives 1, 10 and 20 keep the
        // prefab's 2, and 15 and 25 give 1.15 and 1.35.
        bluegill.transform.localScale = Vector3.one * 2;
        foreach (var (weight, scale) in new[] { (9.9f, 1f), (10f, 2f), (15f, 1.15f), (20f, 2f), (25f, 1.35f) })
        {
            // Equal min and max weights pin the created fish to one weight.
            bluegill.MinWieght = bluegill.MaxWeight = weight;
            FishGenerator._Insatnce.CreateFish(GameObject.Find("HookTarget").transform);
            Assert.Equal(scale, FishGenerator._Insatnce.GetCurrentGeneratedFishObject().transform.localScale.x, 3);
        }
    }
}

public class CatchRuleTests : Game
{
    /// <summary>
    /// Renders the star objects in array order, * for active and - for inactive.
    /// </summary>
    static string Stars() => string.Concat(StarsHandler.Instance._Stars.Select(s => s.activeSelf ? "*" : "-"));

    [Fact]
    public void StarsRateTheCatchAgainstTheMiddleOfItsWeightRange()
    {
        Start();
        Do("tap PlayButton", "wait 1", "tap Pond", "wait 1");
        Cast();
        // The landed Bluegill weighs 1.55, under 1.75, so it earns one star.
        Assert.Contains("text Weight: 1.55 lbs", Land() + Look());
        Assert.Equal("*----", Stars());
        // Bluegill weighs 1 to 6 lbs: the middle is 3.5, half of it 1.75, between it and 6 lies 4.75
        GameObject fish = FishingHandler.instance.GetCurrentGeneratedFishObject();
        // Each weight sits on or next to a bound from the comment above: exactly 1.75 already
        // gives two stars and 3.5 three, while 4.7, just below 4.75, gives four and 4.75 five.
        foreach (var (weight, stars) in new[] { (1.75f, "**---"), (3.5f, "***--"), (4.7f, "****-"), (4.75f, "*****") })
        {
            fish.GetComponent<FishHandler>().weightofFish = weight;
            FishCaughtPanel.instance.StarCalculator(fish);
            Assert.Equal(stars, Stars());
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so both indicators must be showing.
    /// </summary>
    static bool Warned() => GameObject.Find("LowHealthIndicator1") != null && GameObject.Find("LowHealthIndicator2") != null;

    [Fact]
    public void TheLineWarnsWhenNearlySlackOrNearlyBreaking()
    {
        Start();
        Do("tap PlayButton", "wait 1", "tap Pond", "wait 1");
        Cast();
        // The slack bound is strict, since 0.05 warns and 0.1 does not; 0.9 warns, but full
        // tension at 1 shows no warning.
        foreach (var (tension, warned) in new[] { (0.05f, true), (0.1f, false), (0.5f, false), (0.9f, true), (1f, false) })
        {
            FishingHandler.instance._LineTension = tension;
            Assert.Equal(warned, Warned());
        }
    }

    [Fact]
    public void EverySecondReleaseOrRetryShowsAFullScreenAd()
    {
        Start();
        Do("tap PlayButton", "wait 1", "tap Pond", "wait 1");
        Cast();
        Land();
        // The first release raises FullScreenCount to 1 with no ad; the retry after the escape
        // below is the second, so it shows the ad and resets the count to 0.
        Assert.DoesNotContain("ad: Show_FullScreen_Ads", Do("tap ReleaseButton", "wait 2"));
        Assert.Equal(1, Pref("FullScreenCount"));
        // past the tutorial a fish left alone swims off
        Assert.Contains("screen: FishEscaped", Cast() + Do("wait 5", "look"));
        Assert.Contains("ad: Show_FullScreen_Ads", Do("tap Retry", "wait 1"));
        Assert.Equal(0, Pref("FullScreenCount"));
    }

    [Fact]
    public void AnObjectiveRaisesTheCollectMarkAndItsGetCoinsOnceItIsMet()
    {
        Start();
        // Bluegill in spot 0 gets a count goal with a target of 5 and 3 already counted, and
        // Yellow Perch a weight goal already marked as met, so two more catches reach the target.
        foreach (var (key, value) in new[] { ("ObjectiveFish", 1), ("RandomObject", 1), ("ObjectiveTypeofFish", 1), ("CurrentMaxCountType", 5), ("CountType", 3) })
            PlayerPrefs.SetInt(key + "0Bluegill", value);
        foreach (var (key, value) in new[] { ("ObjectiveFish", 1), ("RandomObject", 1), ("ObjectiveTypeofFish", 2), ("WeightType", 1) })
            PlayerPrefs.SetInt(key + "0Yellow_Perch", value);
        Do("tap PlayButton", "wait 1", "tap Pond", "wait 1");
        for (int count = 4; count <= 5; count++)
        {
            // Clearing the first-launch flag each pass keeps the hooked fish Bluegill, as on a
            // first launch.
            PlayerPrefs.SetInt("FirstLaunchFishGeneration", 0);
            Cast();
            Land();
            Assert.Equal(count, Pref("CountType0Bluegill"));
            // Only the catch that reaches 5 sets the collect mark for spot 0 and, after the
            // release, shows the Collect object.
            Assert.Equal(count == 5 ? 1 : 0, Pref("CollectObjectIndicator0"));
            Do("tap ReleaseButton", "wait 2");
            Assert.Equal(count == 5, GameObject.Find("Collect") != null);
            // the weight goal is met already, the count goal once it reaches its target
            Assert.Equal(count == 5 ? 2 : 1, Do("tap ObjectivesButton", "wait 1", "look").Split('\n').Count(l => l == "button GetCoins"));
            Assert.Equal(count == 5 ? 1 : 0, Pref("GetcoinsBtnEnabled0Bluegill"));
            Do("tap GoBack", "wait 1");
        }
    }
}

public class EngineRuleTests : Game
{
    [Fact]
    public void ActionsEndAtTheirDurationCallingBackOnceUnlessStopped()
    {
        Start();
        Transform moved = new GameObject("Moved").transform, stopped = new GameObject("Stopped").transform, spawned = new GameObject("Spawned").transform;
        int[] calls = new int[3];
        // Runs the action in per-frame update mode with a callback that counts calls under its own
        // index.
        CActionSet Run(CAction action, int i) => CActionSet.CreateAndRunWithMainAction(action, () => calls[i]++, eActionUpdateMode.Update_FPSDependant);
        Run(CMoveTo.Move(moved, new Vector3(0, 0, 60), 1), 0);
        CActionSet stop = Run(CMoveTo.Move(stopped, new Vector3(0, 0, 60), 1), 1);
        // The spawn runs a 0.5 s move beside a 1.5 s delay, so it calls back only when the longer
        // one ends.
        Run(CSpawnAction.SpawnWithActions(CMoveTo.Move(spawned, new Vector3(0, 0, 60), 0.5f), CDelayTime.Delay(1.5f)), 2);
        Do("wait 0.5");
        // Halfway through, both 1 s moves are at 30 of 60; Stop freezes the second one there, and
        // it never calls back.
        stop.Stop();
        Assert.Equal(30, moved.localPosition.z, 1);
        Assert.Equal(new[] { 0, 0, 0 }, calls);
        Do("wait 0.5");
        Assert.Equal(60, moved.localPosition.z, 3);
        Assert.Equal(60, spawned.localPosition.z, 3);
        Assert.Equal(new[] { 1, 0, 0 }, calls);
        Do("wait 1");
        Assert.Equal(30, stopped.localPosition.z, 1);
        Assert.Equal(new[] { 1, 0, 1 }, calls);
    }

    [Fact]
    public void AScaleReversesToItsStartAndAnInstantColourEndsOnItsColour()
    {
        Start();
        RectTransform box = (RectTransform)new GameObject("Box", typeof(RectTransform)).transform;
        // With duration 0 each action applies its end value at once; the reverse of the grow
        // returns to the scale the box had when the grow started, 1.
        CRTScaleTo grow = CRTScaleTo.ScaleTo(box, Vector3.one * 2, 0);
        grow.runAction();
        grow.reverseAction().runAction();
        Assert.Equal(Vector3.one, box.localScale);
        Text text = box.gameObject.AddComponent<Text>();
        CTextColorTo.ChangeColorTo(text, Color.white, 0).runAction();
        Assert.Equal(Color.white, text.color);
    }

    [Fact]
    public void ALocalCurveOnXMovesAlongTheParentsX()
    {
        Start();
        Transform parent = new GameObject("Parent").transform;
        parent.position = new Vector3(100, 50, 0);
        GameObject bob = new GameObject("Bob");
        bob.transform.SetParent(parent, false);
        AnimationWithCurves curve = bob.AddComponent<AnimationWithCurves>();
        // Local x animation with a flat curve at 5 places the child at local (5, 0, 0); under a
        // parent at (100, 50, 0) that is world (105, 50, 0).
        curve._ModifyProperty = eProperty.PositionInX;
        curve._ConsiderLocalAnimation = true;
        curve._Xcurve = new AnimationCurve(new Keyframe(0, 5));
        Do("wait 0.5");
        Assert.Equal(new Vector3(5, 0, 0), bob.transform.localPosition);
    }

    [Fact]
    public void TheCameraZoomsInFastOutSlowlyAndOutFast()
    {
        Start();
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        // Zooming in reaches 17 after 0.5 s and settles at 12 after 1.5 s; the slow zoom-out then
        // gains only 0.18 in a second, while the fast one adds 3 in 0.1 s and ends at 20.
        GameHandler.instance.ZoomInCamera();
        Do("wait 0.5");
        Assert.Equal(17, camera.fieldOfView, 2);
        Do("wait 1");
        Assert.Equal(12, camera.fieldOfView, 2);
        GameHandler.instance.ZoomOutSlow();
        Do("wait 1");
        Assert.Equal(12.18, camera.fieldOfView, 2);
        GameHandler.instance.ZoomOutCamera();
        Do(Wait(0.1f));
        Assert.Equal(15.18, camera.fieldOfView, 2);
        Do("wait 1");
        Assert.Equal(20, camera.fieldOfView, 2);
    }

    [Fact]
    public void HooksComeBackOnePerFiveMinutesAwayButNeverGoBack()
    {
        Start();
        Do("tap PlayButton", "wait 1", "tap Pond", "wait 1");
        string Away(int seconds, int hooks = 5)
        {
            Do("pause");
            PlayerPrefs.SetInt("HookCount", hooks);
            PlayerPrefs.SetFloat("CurrentTime", 250);
            PlayerPrefs.SetString("OfflineTimer", DateTime.Now.AddSeconds(-seconds).ToBinary().ToString());
            return Do("resume", "look");
        }
        // A negative span puts the stamp in the future, and the count stays at 5 instead of
        // dropping.
        Assert.Contains("text HookCount: 5", Away(-3600));
        Assert.Equal(5, Pref("HookCount"));
        // Of 960 s away, the first 250 s give one hook and the remaining 710 give two more at 300
        // s each, leaving 110 s into the next countdown, so 8 hooks and about 190 s left.
        Assert.Contains("text HookCount: 8", Away(960));
        Assert.Equal(8, Pref("HookCount"));
        Assert.InRange(TimerScript.Instance.time, 185, 190);
        // the countdown refills up to the fifteenth hook, and a cast starts it again, not a second one
        Away(245, 14);
        Assert.Contains("text HookCount: 15", Do("wait 6", "look"));
        float left = TimerScript.Instance.time;
        // Over the 5.1 s after the first cast the countdown must fall by 5 to 5.2 s, so the second
        // cast does not start another.
        Do("tap CastButton", "wait 0.1", "tap CastButton", "wait 5");
        Assert.InRange(TimerScript.Instance.time, left - 5.2f, left - 5f);
    }
}
