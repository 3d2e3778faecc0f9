/*
 * Builds every scene in code by creating GameObjects, adding components and filling their fields.
 * Register maps three scene names to builder methods, and Host calls the builder for whichever
 * scene starts or loads. BuildFishing builds the world and the rod first, then the game handlers,
 * the fish (BuildFish) and the menu screens (BuildScreens). It passes along the camera and
 * tackle-box objects that later parts need. The helpers keep the rules shared: a screen starts
 * hidden and has its own raycaster, a panel starts offset with a 0.25 s transition, and art is a
 * named empty asset. The Spots names and the Fishes rows are indexed in parallel, so index i means
 * the same environment for waters, map buttons, fish lists and fish-book pages.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the game's scenes in code, as Unity's scene files would: objects, components and the
/// values the inspector holds. Art is blank placeholders named after what they stand for.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names must match the strings passed to Host.Start and to later scene loads;
        // "Loading" is where Player.Boot begins.
        Host.RegisterScene("Loading", BuildLoading);
        Host.RegisterScene("Fishing", BuildFishing);
        Host.RegisterScene("AquariumScene", BuildAquarium);
    }

    /// <summary>
    /// The order is shared by index with the five Fishes rows, the water objects, the map buttons
    /// and the fish-book pages, so reordering one without the others mismatches environments.
    /// </summary>
    static readonly string[] Spots = { "Pond", "Lake", "River", "Beach", "DeepSea" };

    // name, weight range, aquarium, an object rather than a fish, special
    static readonly (string name, float min, float max, AquariumType tank, bool thing, bool special)[][] Fishes =
    {
        new[] { ("Bluegill", 1f, 6f, AquariumType.Type1, false, false), ("Yellow_Perch", 2f, 8f, AquariumType.Type1, false, false), ("Old_Boot", 1f, 3f, AquariumType.Type2, true, false) },
        new[] { ("Largemouth_Bass", 3f, 12f, AquariumType.Type1, false, false), ("Northern_Pike", 5f, 18f, AquariumType.Type2, false, false), ("Walleye", 2f, 10f, AquariumType.Type1, false, false) },
        new[] { ("Rainbow_Trout", 2f, 9f, AquariumType.Type1, false, false), ("Salmon", 6f, 22f, AquariumType.Type2, false, false), ("Catfish", 4f, 16f, AquariumType.Type2, false, false) },
        new[] { ("Red_Snapper", 3f, 14f, AquariumType.Type1, false, false), ("Flounder", 2f, 8f, AquariumType.Type1, false, false), ("Bonefish", 4f, 12f, AquariumType.Type2, false, false) },
        new[] { ("Yellowfin_Tuna", 10f, 30f, AquariumType.Type2, false, false), ("Blue_Marlin", 15f, 35f, AquariumType.Type2, false, false), ("Giant_Squid", 20f, 40f, AquariumType.Type2, false, true) },
    };

    #region helpers
    /// <summary>
    /// The object is parented before its active flag is applied, and SetParent with false keeps its
    /// local position rather than its world one. An object made inactive still takes components and
    /// field values.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Unlike Make, the object has a RectTransform from the start, which the UI components added to
    /// it need.
    /// </summary>
    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        Text t = Ui(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, Transform parent, bool active = true)
    {
        Image i = Ui(name, parent, active).AddComponent<Image>();
        // The placeholder sprite is named after the object, so a picture and its sprite share a
        // name.
        i.sprite = Art<Sprite>(name);
        return i;
    }

    /// <summary>
    /// A button is a picture plus a Button. When a screen script is given, a guiButton links the
    /// press to that script. Passing null leaves the button for a listener added directly, as the
    /// tackle-box, Back and video buttons do.
    /// </summary>
    static GameObject Btn(string name, Transform parent, UiManager screen, bool active = true)
    {
        GameObject go = Picture(name, parent, active).gameObject;
        go.AddComponent<Button>();
        if (screen != null)
            go.AddComponent<guiButton>()._UiManager = screen;
        return go;
    }

    /// <summary>A screen of a ScreenHandler: hidden until loaded, taps through its raycaster.</summary>
    static GameObject Screen(string name, Transform screens)
    {
        // The screen is created inactive. Its own GraphicRaycaster is the component that
        // Player.Tap looks for among a button's ancestors.
        GameObject go = Ui(name, screens, false);
        go.AddComponent<GraphicRaycaster>();
        return go;
    }

    /// <summary>The panel that slides in when its screen shows and back out before it goes.</summary>
    static Transform Panel(Transform screen, string name = "Panel")
    {
        // The panel starts 1000 units below its screen. The transition component is set to move it
        // over 0.25 s.
        GameObject go = Ui(name, screen);
        go.transform.localPosition = new Vector3(0, -1000, 0);
        ItweenTransistion t = go.AddComponent<ItweenTransistion>();
        t.TransitionTime = 0.25f;
        return go.transform;
    }

    static T Art<T>(string name) where T : Object, new()
    {
        // The new() constraint lets any Unity object type be made as an empty asset that carries
        // only its name.
        return new T { name = name };
    }

    static T[] Arts<T>(params string[] names) where T : Object, new()
    {
        T[] result = new T[names.Length];
        for (int i = 0; i < names.Length; i++)
            result[i] = Art<T>(names[i]);
        return result;
    }

    static AnimationCurve Wave(float size)
    {
        // The curve rises from 0 to size at the midpoint and back to 0 at the end. Wave(0.2f), for
        // example, peaks at 0.2 when half the cycle has passed.
        return new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, size), new Keyframe(1, 0));
    }
    #endregion

    static void BuildLoading()
    {
        // The loading scene holds only these two objects. It has no EventSystem, so there is
        // nothing to tap there.
        Make("loadingHandler").AddComponent<loadingHandler>();
        Make("ExternalInterfaceHandler").AddComponent<ExternalInterfaceHandler>();
    }

    static void BuildAquarium()
    {
        Make("EventSystem").AddComponent<EventSystem>();
        GameObject tank = Make("Aquarium");
        // Makes two fish, named fish1 and fish2, as children of the tank.
        for (int i = 0; i < 2; i++)
            Make("fish" + (i + 1), tank.transform).AddComponent<fish2>();
        GameObject release = Ui("ReleasePanel", tank.transform);
        releasePanelTransisition releaseScript = release.AddComponent<releasePanelTransisition>();
        releaseScript.Content = Ui("Content", release.transform);
        // Both background buttons are wired by method name to the release panel's OnselectedEvent,
        // and each passes itself as the argument.
        foreach (GameObject b in new[] { Btn("Releasebg", release.transform, null), Btn("backGround", tank.transform, null) })
            b.GetComponent<Button>().onClick.AddPersistentListener(releaseScript, "OnselectedEvent", b);
    }

    static void BuildFishing()
    {
        // Each scene that has buttons gets its own EventSystem; Player.Tap selects buttons through
        // EventSystem.current.
        Make("EventSystem").AddComponent<EventSystem>();

        // the world
        GameObject mainCamera = Make("Main Camera");
        Camera camera = mainCamera.AddComponent<Camera>();
        camera.fieldOfView = 20;
        // Host.Set assigns a field by its name rather than by a direct member access; it is used
        // wherever a field is set that way throughout this class.
        Host.Set(mainCamera.AddComponent<CameraController>(), "mCamera", camera);
        BlurOptimized blur = mainCamera.AddComponent<BlurOptimized>();
        // The blur starts disabled; GameHandler receives it through sCameraBlur.
        blur.enabled = false;

        GameObject uiCamera = Make("Ui_Camera");
        uiCamera.AddComponent<Camera>();
        // This hidden HoldTip has its own IdleHook child. It is a different object from the
        // IdleHook under FishingRod, which is the one the rod handler gets.
        GameObject holdTip = Make("HoldTip", uiCamera.transform, false);
        Make("IdleHook", holdTip.transform);
        GameObject corner = Make("CornerBadge", uiCamera.transform);
        // Sits 10 units in front of the UI camera. ResolutionPlacer is handed that same camera.
        corner.transform.localPosition = new Vector3(0, 0, 10);
        corner.AddComponent<ResolutionPlacer>()._RenderCamera = uiCamera.GetComponent<Camera>();

        GameObject audio = Make("AudioHandler");
        audio.AddComponent<AudioSource>();
        // Thirteen placeholder clips, one per name, in this order.
        audio.AddComponent<AudioHandler>()._Clips = Arts<AudioClip>("DeepSeaWaves", "Wind", "Seagulls", "BeachWaves", "LakeBirds", "PondFrogs",
            "RiverStream", "Reel", "Click", "Catch", "LineSnap", "Splash", "Coins");

        FishingEnvironmentHandler environment = Make("FishingEnvironmentHandler").AddComponent<FishingEnvironmentHandler>();
        // Four values rising in steps of 150, against five environment textures.
        environment._unlockvaluesforenvironment = new[] { 150, 300, 450, 600 };
        environment.Bg = Art<Material>("Background");
        environment.WaterPro = Art<Material>("Water");
        environment._Textures = Arts<Texture>("PondBackground", "LakeBackground", "RiverBackground", "BeachBackground", "DeepSeaBackground");

        GameObject[] waters = new GameObject[5], boats = new GameObject[3];
        GameObject waterBase = Make("WaterBase");
        // One water per spot, named like PondWater, all inactive under WaterBase.
        for (int i = 0; i < 5; i++)
            waters[i] = Make(Spots[i] + "Water", waterBase.transform, false);
        for (int i = 0; i < 3; i++)
        {
            // The three boats have no parent, start inactive, and bob only on Y with a 0.2 peak.
            boats[i] = Make("Boat" + (i + 1), null, false);
            AnimationWithCurves bob = boats[i].AddComponent<AnimationWithCurves>();
            bob._Xcurve = new AnimationCurve();
            bob._Ycurve = Wave(0.2f);
            bob._Zcurve = new AnimationCurve();
        }

        // the rod
        GameObject rod = Make("FishingRod");
        rod.AddComponent<Rigidbody>();
        FishingRodHandler rodHandler = rod.AddComponent<FishingRodHandler>();
        rodHandler._animator_RodAnimationController = rod.AddComponent<Animator>();
        Make("Fishing_Rod_Animation", rod.transform).AddComponent<AnimationCallBackHandlers>();
        GameObject rodModel = Make("RodRenderer", rod.transform);
        rodModel.AddComponent<SkinnedMeshRenderer>();
        rodHandler.RodRenderer = rodModel;
        GameObject rodTip = Make("RodTip", rod.transform);
        // Tip at (0, 5, 2) in rod space; the idle hook hangs lower at (0, 2, 2).
        rodTip.transform.localPosition = new Vector3(0, 5, 2);
        rodHandler._HoldTip = rodTip;

        GameObject idleHook = Make("IdleHook", rod.transform);
        idleHook.transform.localPosition = new Vector3(0, 2, 2);
        idleHook.AddComponent<Rigidbody>();
        idleHook.AddComponent<LineRenderer>();
        idleHook.AddComponent<IdleHookThread>()._RodTip = rodTip.transform;
        idleHook.AddComponent<HookSwing>();
        GameObject bait = Make("Bait", idleHook.transform);
        bait.AddComponent<MeshRenderer>();
        rodHandler.BaitRenderer = bait;
        // Two differently cased fields both receive the same bait object.
        rodHandler.Baitrenderer = bait;
        rodHandler.Rodmaterials = new[] { Art<Material>("Rod") };
        rodHandler.baitmaterials = new[] { Art<Material>("Bait") };
        Host.Set(rodHandler, "_IdleHook", idleHook.transform);

        GameObject flying = Make("FlyingHook", rod.transform, false);
        flying.AddComponent<Rigidbody>();
        flying.AddComponent<LineRenderer>();
        FlyingHookThread thread = flying.AddComponent<FlyingHookThread>();
        GameObject hookModel = Make("HookModel", flying.transform);
        hookModel.AddComponent<MeshRenderer>();
        rodHandler.HookRenderer = hookModel;
        Make("hookPArent", flying.transform);
        // Both fields point at the rod tip.
        thread.Cube = rodTip;
        thread._TargetObject = rodTip;
        // The three line points are children of the rod, not of the flying hook.
        thread._ChildObjects = new[] { Make("LinePoint1", rod.transform), Make("LinePoint2", rod.transform), Make("LinePoint3", rod.transform) };
        rodHandler._FlyingHook = flying.transform;

        GameObject target = Make("HookTarget");
        // The target has no parent, so this is a world position: 350 ahead and 40 down.
        target.transform.position = new Vector3(0, -40, 350);
        Host.Set(rodHandler, "_HookTarget", target.transform);
        GameObject lineAnimation = Make("LineAnimation", rod.transform, false);
        lineAnimation.AddComponent<LineRenderer>();
        lineAnimation.AddComponent<LineRenderer_Fix>();
        Host.Set(rodHandler, "LineAnimation", lineAnimation.transform);
        // Host.Prefab supplies the object, and it is given its component here like any made
        // object.
        GameObject splash = Host.Prefab("WaterSplash");
        splash.AddComponent<particleMovement>();
        Host.Set(rodHandler, "_WaterSplash", splash);
        rodHandler.Stike = Make("Strike", rod.transform, false);

        GameObject rope = Make("Rope", rod.transform);
        RopeTest ropeTest = rope.AddComponent<RopeTest>();
        ropeTest._RopeLine = rope.AddComponent<LineRenderer>();
        ropeTest.list_Joints = new List<Transform>();
        Transform link = rope.transform;
        // Builds a chain of sixteen joints, RopeJoint0 to RopeJoint15, each the child of the
        // previous one. The rope's first child, and so tTargetRope, is RopeJoint0. list_Joints is
        // left as an empty list.
        for (int i = 0; i <= 15; i++)
            link = Make("RopeJoint" + i, link).transform;
        ropeTest.tTargetRope = rope.transform.GetChild(0);

        // the game
        GameHandler game = Make("GameHandler").AddComponent<GameHandler>();
        game.sCameraBlur = blur;
        game._FishingRod = rod.transform;
        game._WaterBase = waterBase;
        game._Waters = waters;
        game.Boats = boats;
        game.WaterRippleEffect = Make("WaterRipple", null, false);
        game.BubbleEffect = Make("Bubbles", null, false);
        game.BubbleEffect.AddComponent<particleMovement>();
        game.Hook = Make("Hook");
        AnimationWithCurves hookBob = game.Hook.AddComponent<AnimationWithCurves>();
        hookBob._Xcurve = new AnimationCurve();
        hookBob._Ycurve = Wave(0.5f);
        hookBob._Zcurve = new AnimationCurve();
        game.BaitRenderer = bait;
        game.FishParticles = Make("FishParticles", null, false);
        game.Rods = Arts<Texture>("Rod1", "Rod2", "Rod3", "Rod4", "Rod5", "Rod6");
        game.Reelss = Arts<Texture>("Reel1", "Reel2", "Reel3", "Reel4", "Reel5", "Reel6");
        game.Lures = Arts<Texture>("Lure1", "Lure2", "Lure3", "Lure4", "Lure5", "Lure6");
        game.Baits = Arts<Texture>("Bait1", "Bait2", "Bait3", "Bait4", "Bait5", "Bait6");
        GameObject tackleBox = Ui("TackleBox", null, false);
        // The close button is not linked to a screen script. Its listener simply deactivates the
        // captured tackle box.
        Btn("CloseTackleBox", tackleBox.transform, null).GetComponent<Button>().onClick.AddListener(() => tackleBox.SetActive(false));
        game._TackleBox = tackleBox;
        // The loading label has no parent and starts hidden.
        game.Loading = Label("Loading", null, "Loading...", false).gameObject;

        FishingHandler fishing = Make("FishingHandler").AddComponent<FishingHandler>();
        fishing.sFishingRodHandler = rodHandler;

        // Runs after the FishingHandler exists, because BuildFish stores the generator on it.
        BuildFish(fishing);

        objectivesOrderhandler order = Make("objectivesOrderhandler").AddComponent<objectivesOrderhandler>();
        // Five objective lists, one per spot, each created empty.
        order._ObjectiveList = new ObjectiveList[5];
        for (int i = 0; i < 5; i++)
            order._ObjectiveList[i] = new ObjectiveList();

        LevelManager levels = Make("LevelManager").AddComponent<LevelManager>();
        levels._LevelList = new List<Level>();
        // Twenty levels, each capped at five catches. The map's lock texts use i * 5, so Lake
        // shows level 5 and DeepSea shows level 20, the last level defined.
        for (int i = 0; i < 20; i++)
            levels._LevelList.Add(new Level { MaxlimitOfCatchFishes = 5 });

        AquariumFishes aquarium = Make("AquariumFishes").AddComponent<AquariumFishes>();

        FishWeightHandler weights = Make("FishWeightHandler").AddComponent<FishWeightHandler>();
        weights._Fishes = new List<FishWeightHandler.FishWeight>();
        // Five entries with three weights each, matching the three fish in each Fishes row.
        for (int i = 0; i < 5; i++)
            weights._Fishes.Add(new FishWeightHandler.FishWeight { _FishWeight = new int[3] });

        BuildScreens(camera, uiCamera.GetComponent<Camera>(), tackleBox);
    }

    static void BuildFish(FishingHandler fishing)
    {
        GameObject generatorObject = Make("FishGenerator");
        FishGenerator generator = generatorObject.AddComponent<FishGenerator>();
        Host.Set(fishing, "sFishGenerator", generator);
        generatorObject.AddComponent<ProbabilityOfGeneration>();
        FishMathEditor math = generatorObject.AddComponent<FishMathEditor>();
        // A single turn with weights 9 for fish and 1 for objects, a 9-to-1 split.
        math._FishesInThisLevel = new List<FishAvailableInTurn>
        {
            new FishAvailableInTurn { _FishesList = new List<FishElement> { new FishElement { _FishType = eFishType.Fish, _FishProbablity = 9 }, new FishElement { _FishType = eFishType.Object, _FishProbablity = 1 } } },
        };
        Host.Set(generator, "mFishingLevelEditor", math);
        generator._Environments = new List<EnvironMent>();
        // One EnvironMent per Fishes row, in the same order as Spots.
        for (int e = 0; e < Fishes.Length; e++)
        {
            EnvironMent environment = new EnvironMent { _FishesList = new List<FishesList>() };
            foreach (var f in Fishes[e])
            {
                GameObject fish = Host.Prefab(f.name);
                FishHandler handler = fish.AddComponent<FishHandler>();
                handler._FishResistance = 1;
                // Rows flagged as a thing, such as Old_Boot, become objects; every other row is a
                // fish.
                handler._FishType = f.thing ? eFishType.Object : eFishType.Fish;
                handler.MinWieght = f.min;
                handler.MaxWeight = f.max;
                handler._AquariumType = f.tank;
                handler.CoinsForRelease = 10;
                GameObject body = Make(f.name + "Renderer", fish.transform);
                body.AddComponent<MeshRenderer>();
                handler._Renderer = body;
                fishObjective objective = fish.AddComponent<fishObjective>();
                objective.IncrementCatchCount = 2;
                objective.CoinsValueForObjectives = 25;
                objective.MaximumWeight = f.max;
                objective.Fish2d = Art<Sprite>(f.name);
                fish.AddComponent<FishMovement>();
                // Only rows flagged special, here Giant_Squid, get a SpecialFishHandler.
                if (f.special)
                    fish.AddComponent<SpecialFishHandler>();
                // Every fish gets the same 0 to 10 probability range. The same object serves as
                // both Fish and ObjectiveFish.
                environment._FishesList.Add(new FishesList { Fish = fish, ObjectiveFish = fish, Fish2d = objective.Fish2d, MinProbablity = 0, MaxProbablity = 10 });
            }
            generator._Environments.Add(environment);
        }
    }

    static void BuildScreens(Camera worldCamera, Camera uiCamera, GameObject tackleBox)
    {
        GuiHandler gui = Make("GuiHandler").AddComponent<GuiHandler>();
        // Two screen handlers share the UI camera. Every screen here goes under MainScreens except
        // CollectionPanel, which is the only one under SecondaryScreens.
        ScreenHandler main = Ui("MainScreens", null).AddComponent<ScreenHandler>();
        main._RenderCamera = uiCamera;
        ScreenHandler secondary = Ui("SecondaryScreens", null).AddComponent<ScreenHandler>();
        secondary._RenderCamera = uiCamera;
        gui._MainScreenManager = main;
        gui._SecondaryScreenManager = secondary;
        Transform screens = main.transform;

        // main menu
        GameObject menu = Screen("MainMenuCanvas", screens);
        MainScreenManager menuScript = menu.AddComponent<MainScreenManager>();
        Transform panel = Panel(menu.transform);
        menuScript._CoinsText = Label("Coins", panel, "0");
        menuScript.Boat = Make("MenuBoat", menu.transform);
        menuScript.Boat.AddComponent<BoatMovement>().enabled = false;
        menuScript.GoFishingText = Label("GoFishingText", menu.transform, "Go fishing!").gameObject;
        // Six menu buttons, each linked to the main menu script through guiButton.
        foreach (string name in new[] { "PlayButton", "CollectionButton", "AquariumButton", "SettingsButton", "FishBook", "Rateit" })
            Btn(name, panel, menuScript);

        // map
        GameObject map = Screen("MapSelectionCanvas", screens);
        MapSelectionScreenManager mapScript = map.AddComponent<MapSelectionScreenManager>();
        panel = Panel(map.transform);
        mapScript._DisabledBtn = Art<Sprite>("DisabledButton");
        GameObject[] spots = new GameObject[5];
        GameObject[] locks = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Each spot gets a button with an icon and a name, plus a scale animation that starts
            // disabled.
            spots[i] = Btn(Spots[i], panel, mapScript);
            Picture("Icon", spots[i].transform);
            Label("Name", spots[i].transform, Spots[i]);
            spots[i].AddComponent<scaleUpDownAnim>().enabled = false;
            // Pond is open from the start, so it gets no lock label and no unlock button, and
            // locks[0] stays null.
            if (i == 0)
                continue;
            Label("LevelLock", spots[i].transform, "Opens at level " + i * 5);
            // The unlock button, for example LakeUnlock, is created beside the spots on the panel,
            // with its Price label inside it.
            Label("Price", (locks[i] = Btn(Spots[i] + "Unlock", panel, mapScript)).transform);
        }
        mapScript.Pond = spots[0]; mapScript.Lake = spots[1]; mapScript.River = spots[2]; mapScript.Beach = spots[3]; mapScript.DeepSea = spots[4];
        mapScript.LakeUnlock = locks[1]; mapScript.RiverUnlock = locks[2]; mapScript.BeachUnlock = locks[3]; mapScript.DeepSeaUnlock = locks[4];
        Text insufficient = Label("InsufficientCoins", map.transform, "Not enough coins!", false);
        // The message starts hidden and has a fade with fadeOutTime 2.
        insufficient.gameObject.AddComponent<fadeinFadeout>().fadeOutTime = 2;
        mapScript.InsufficientCoins = insufficient.gameObject;
        mapScript.CoinsText = Label("Coins", panel).gameObject;
        mapScript.LevelText = Label("Level", panel).gameObject;
        // Look reports this slider's value as a bar.
        mapScript._slider = Ui("LevelProgress", panel).AddComponent<Slider>();
        mapScript.CurrentCount = Label("CurrentCount", mapScript._slider.transform);
        mapScript.MaxCount = Label("MaxCount", mapScript._slider.transform);
        Btn("BackButton", panel, mapScript);

        BuildGamePlay(screens, tackleBox);
        // One builder serves both the fish and the object caught screens, each with its own
        // FishCaughtPanel.
        BuildCaught(Screen("FishCaughtCanvas", screens));
        BuildCaught(Screen("Objectcaught", screens));

        GameObject escaped = Screen("FishEscaped", screens);
        FishEscaped escapedScript = escaped.AddComponent<FishEscaped>();
        panel = Panel(escaped.transform);
        Label("Message", panel, "The fish got away!");
        Btn("Retry", panel, escapedScript);

        GameObject pause = Screen("PauseCanvas", screens);
        PausePanel pauseScript = pause.AddComponent<PausePanel>();
        panel = Panel(pause.transform);
        Btn("Resume", panel, pauseScript);
        Btn("Home", panel, pauseScript);

        BuildObjectives(Screen("ObjectivesForEnv1", screens));
        BuildFishBook(Screen("FishBook", screens));

        foreach (string name in new[] { "Collections", "Settings" })
        {
            panel = Panel(Screen(name, screens).transform);
            Label("Title", panel, name);
            // The lambda captures main, so Back loads MainMenuCanvas directly rather than through
            // a screen script.
            Btn("Back", panel, null).GetComponent<Button>().onClick.AddListener(() => main.LoadScreen("MainMenuCanvas"));
        }

        // The collection panel gets a raycaster like the other screens, but it lives under the
        // secondary handler.
        GameObject collection = Screen("CollectionPanel", secondary.transform);
        CollectionPanel collectionScript = collection.AddComponent<CollectionPanel>();
        Btn("AddButton", collection.transform, collectionScript);
    }

    static void BuildGamePlay(Transform screens, GameObject tackleBox)
    {
        GameObject play = Screen("GamePlayCanvas", screens);
        GamePlayScreen script = play.AddComponent<GamePlayScreen>();
        Transform t = play.transform;

        GameObject cast = Btn("CastButton", t, script);
        AudioSource reelSound = cast.AddComponent<AudioSource>();
        reelSound.clip = Art<AudioClip>("ReelSpin");
        // The reel controller sits on the cast button, beside the reel sound.
        ReelController reel = cast.AddComponent<ReelController>();
        script._castButton = cast;

        Image progress = Picture("PointBar", t, false);
        // Half filled from the start, so Look prints it as "bar PointBar: 0.50".
        progress.fillAmount = 0.5f;
        script.PointBar = progress.gameObject;
        GameObject pivot = Ui("CastPinPivot", t, false);
        CastRegionSelection region = pivot.AddComponent<CastRegionSelection>();
        // The cast region starts disabled.
        region.enabled = false;
        Host.Set(region, "_ProgressImage", progress);
        Host.Set(region, "mMinRotation", -45f);
        Host.Set(region, "mMaxRotation", 45f);
        // The pin swings between -45 and 45, a span of 90. At a speed of 90 per second, one sweep
        // from limit to limit would take one second.
        Host.Set(region, "mSpeedToRotate", 90f);
        Host.Set(script, "_CastRegion", region);
        Text castText = Label("CastText", t, "Cast", false);
        AnimationWithCurves_UI castPulse = castText.gameObject.AddComponent<AnimationWithCurves_UI>();
        castPulse._ModifyProperty = eProperty_UI.Scale;
        // The pulse scales X and Y with a 0.1 wave and leaves Z flat. _SelfStart is false.
        castPulse._SelfStart = false;
        castPulse._Xcurve = Wave(0.1f);
        castPulse._Ycurve = Wave(0.1f);
        castPulse._Zcurve = new AnimationCurve();
        Host.Set(script, "_CastElements", new CastUiElements
        {
            _CastButton = cast,
            _CastProgressBG = Picture("CastProgressBG", t, false).gameObject,
            _CastProgress = progress.gameObject,
            _CastPinPivot = pivot,
            _CastText = castText.gameObject,
        });

        HookUiElements hook = new HookUiElements();
        hook._DistanceObj = Ui("Distance", t, false).transform;
        hook._DistanceValue = Label("DistanceValue", hook._DistanceObj);
        hook._LineTensionUi = Ui("LineTension", t, false).transform;
        hook._LineTensionValue = Picture("LineTensionBar", hook._LineTensionUi);
        hook._FishStrengthUi = Ui("FishStrength", t, false).transform;
        hook._FishStrengthValue = Picture("FishStrengthBar", hook._FishStrengthUi);
        script._HookElements = hook;
        // The tension and strength holders each get an Animator, which is handed to the reel
        // controller.
        reel.LineTensionAnimator = hook._LineTensionUi.gameObject.AddComponent<Animator>();
        reel.FishStrenghtAnimator = hook._FishStrengthUi.gameObject.AddComponent<Animator>();

        Transform objectives = Btn("ObjectivesButton", t, script).transform;
        Host.Set(script, "_TackleButton", Btn("TackleBoxButton", t, script).transform);
        // The objectives button also becomes the parent of the hidden Collect picture below.
        Host.Set(script, "_ObjectivesButton", objectives);
        Host.Set(script, "_PauseButton", Btn("PauseButton", t, script));
        script.Collect = Picture("Collect", objectives, false).gameObject;

        script.CoinsHolder = Ui("CoinsHolder", t, false);
        script.CoinsText = Label("Coins", script.CoinsHolder.transform).gameObject;
        Text noHooks = Label("NoHooksText", t, "No hooks left! Watch a video for one more.", false);
        noHooks.gameObject.AddComponent<fadeinFadeout>().fadeOutTime = 2;
        script.NoHooksText = noHooks.gameObject;
        script.TapTutorial = Label("TapTutorial", t, "Tap to cast", false).gameObject;
        script.TutorialText = Label("TutorialText", t, "Rotate clockwise to reel in", false).gameObject;
        script.RotateTutorial = Picture("RotateTutorial", t, false).gameObject;
        Text warning = Label("TutorialText2", t, "", false);
        warning.gameObject.AddComponent<FlashingTextScript>();
        script.TutorialText2 = warning.gameObject;
        script.ReverseRotationTut = Label("ReverseRotationTut", t, "Let go to give line", false).gameObject;
        script.LowHealthIndicator1 = Picture("LowHealthIndicator1", t, false).gameObject;
        script.LowHealthIndicator2 = Picture("LowHealthIndicator2", t, false).gameObject;
        script.HookCount = Label("HookCount", t).gameObject;
        script._Sprites = Arts<Sprite>("Reel1", "Reel2", "Reel3", "Reel4", "Reel5", "Reel6");

        GameObject timer = Ui("Timer", t, false);
        TimerScript timerScript = timer.AddComponent<TimerScript>();
        timerScript.timerText = Label("TimerText", timer.transform, "00:00");
        // The timer starts at 300, while its text shows "00:00".
        timerScript.time = 300;
        GameObject video = Btn("VideoButton", t, null, false);
        // The video button is not linked through guiButton. Its listener calls the timer's
        // OnselectedEvent and passes the button itself.
        video.GetComponent<Button>().onClick.AddListener(() => timerScript.OnselectedEvent(video));
        timerScript.VideoButton = video;
        script.Timer = timer;

        GameObject unlock = Host.Prefab("EnvironMentUnlock");
        EnvironMentUnlockHandler unlockScript = unlock.AddComponent<EnvironMentUnlockHandler>();
        // The prefab gets a RectTransform before its UI children are added.
        unlock.AddComponent<RectTransform>();
        unlockScript._Text = Label("Message", unlock.transform);
        Transform unlockPanel = Panel(unlock.transform);
        foreach (string name in new[] { "GotoMap", "Close" })
        {
            GameObject b = Btn(name, unlockPanel, null);
            // GotoMap and Close both call OnClickedEvent by name, each passing its own transform.
            b.GetComponent<Button>().onClick.AddPersistentListener(unlockScript, "OnClickedEvent", b.transform);
        }
        script.EnvironMentUnlockMap = unlock;
    }

    static void BuildCaught(GameObject screen)
    {
        FishCaughtPanel script = screen.AddComponent<FishCaughtPanel>();
        Transform panel = Panel(screen.transform);
        script._NameText = Label("FishName", panel);
        script._WeightText = Label("Weight", panel);
        script._BestWeightText = Label("BestWeight", panel);
        script._CoinsText = Label("Coins", panel);
        script.CoinsToRelease = Label("CoinsToRelease", panel);
        script.ReleaseBtn = Btn("ReleaseButton", panel, script);
        script.KeepBtn = Btn("KeepButton", panel, script);
        script.ShareButton = Btn("Share", panel, script);
        // The collect button starts hidden, unlike the release, keep and share buttons.
        script.CollectBtn = Btn("CollectButton", panel, script, false);
        script.AquariumfullText = Label("AquariumFull", panel, "Your aquarium is full!", false).gameObject;
        script.RecordBreak = Label("RecordBreak", panel, "New record!", false).gameObject;
        script.RearLogo = Label("RareFish", panel, "Rare fish!", false).gameObject;
        Ui("CoinsHolder", screen.transform);
        GameObject coin = Host.Prefab("Coin");
        coin.AddComponent<RectTransform>();
        coin.AddComponent<Image>().sprite = Art<Sprite>("Coin");
        script.Coin = coin;
        GameObject stars = Ui("Stars", panel);
        StarsHandler starsScript = stars.AddComponent<StarsHandler>();
        // Five stars, Star1 to Star5, all starting hidden.
        starsScript._Stars = new GameObject[5];
        for (int i = 0; i < 5; i++)
            starsScript._Stars[i] = Picture("Star" + (i + 1), stars.transform, false).gameObject;
    }

    static void BuildObjectives(GameObject screen)
    {
        ObjectiveHandler script = screen.AddComponent<ObjectiveHandler>();
        Transform panel = Panel(screen.transform);
        script.panelToAttachButtonsTo = Ui("Content", panel).GetComponent<RectTransform>();
        script._DiamondSymbol = Art<Sprite>("Diamond");
        // Two arrays of twenty empty slots each.
        script._Fishes = new GameObject[20];
        script.TempFishes = new GameObject[20];
        Btn("GoBack", panel, script);

        // The card is built once as a prefab and handed to ObjectiveHandler as buttonPrefab.
        GameObject card = Host.Prefab("ObjectiveCard");
        card.AddComponent<RectTransform>();
        ObjectiveType cardScript = card.AddComponent<ObjectiveType>();
        Label("FishName", Ui("Title", card.transform).transform);
        cardScript._Text = Label("Goal", card.transform).gameObject;
        cardScript.FishParent = Ui("FishParent", card.transform);
        cardScript.GetcoinsBtn = Btn("GetCoins", card.transform, cardScript);
        cardScript.CoinsTextbg = Picture("CoinsBackground", card.transform).gameObject;
        cardScript.CoinsText = Label("Reward", cardScript.CoinsTextbg.transform).gameObject;
        cardScript.RearFishLogo = Label("RareFish", card.transform, "Rare fish!", false).gameObject;
        script.buttonPrefab = card;
    }

    static void BuildFishBook(GameObject screen)
    {
        FishBookGuiHandler script = screen.AddComponent<FishBookGuiHandler>();
        Transform panel = Panel(screen.transform);
        Btn("GoBack", panel, script);

        GameObject entry = Host.Prefab("FishBookEntry");
        entry.AddComponent<RectTransform>();
        Picture("Picture", entry.transform);
        Picture("Unknown", entry.transform);
        Label("Name", entry.transform);
        Label("Rare", entry.transform, "Rare fish!", false);
        // Five pages, one per spot, with FishEnvironMentId equal to the spot's index. All of them
        // share one entry prefab, and each page is its own container.
        for (int i = 0; i < 5; i++)
        {
            GameObject page = Ui(Spots[i] + "Page", panel);
            FishBookHandler book = page.AddComponent<FishBookHandler>();
            book.FishEnvironMentId = i;
            book.buttonPrefab = entry;
            book.panelToAttachButtonsTo = page.GetComponent<RectTransform>();
        }
    }
}
