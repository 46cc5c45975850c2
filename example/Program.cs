// The host's part, which Unity plays in the real game: builds each scene as Unity would load it
// from its scene file, registers it under its build index, loads the index given on the command
// line (0 when none) and runs the engine stand-in for a few simulated seconds, printing what the
// scripts showed or hid. Art is a blank placeholder: a clip is a named empty object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Build indices 0, 1 and 2 are the splash, menu and level scenes; Program loads one of them by
    /// number, and an index missing from this map fails inside SceneManager.LoadScene at its
    /// dictionary lookup.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(0, Splash);
        SceneManager.Register(1, Menu);
        SceneManager.Register(2, Level);
    }

    /// <summary>
    /// Engine.Load holds back messages while a scene is built, so creating an object inactive here
    /// only records its state. Its scripts get Awake later, the first time it and its parents are
    /// all active.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// One new object that carries a single component, returned so the caller can set the script's
    /// fields at once.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    // A button with its pulse animation.
    static GameObject Button(string name, GameObject parent = null)
    {
        var go = Make(name, parent);
        go.AddComponent<Button>();
        go.AddComponent<Animation>();
        return go;
    }

    // One hidden object per character, in the order of the character indices.
    static GameObject[] Characters(string name, GameObject parent) =>
        Enumerable.Range(0, 6).Select(i => Add<Animation>(name + i, parent, false).gameObject).ToArray();

    // Gives a script's object its map marker and minimap icon.
    static T OnMap<T>(T script) where T : Component
    {
        // Both components go on the script's own object, and the script is returned so a call can
        // be chained as OnMap(Add<X>(...)).Field.
        script.gameObject.AddComponent<MapMarker>();
        script.gameObject.AddComponent<bl_MiniMapItem>();
        return script;
    }

    static void Box(string tag, GameObject parent, Vector3 position, Vector3 size)
    {
        // The object's name and tag are both the given tag. Physics.Linecast centres the box on
        // the world position, so position is an offset from the parent and size is the full width
        // on each axis.
        var box = Add<BoxCollider>(tag, parent);
        box.gameObject.tag = tag;
        box.transform.localPosition = position;
        box.size = size;
    }

    public static void Splash()
    {
        // The splash scene is just this one object.
        Add<SplashVideo>("Splash").vitalSplash = true;
    }

    public static void Menu()
    {
        var sound = Add<SoundManager_Script>("SoundManager");
        // The five audio sources are children of the sound manager; the sliders and clips below
        // are set straight on it.
        foreach (var source in new[] { "Music", "Spare", "Click", "Result", "FX" }) Add<AudioSource>(source, sound.gameObject);
        sound.volumeSilder = Add<Slider>("EffectsVolume");
        sound.musicSilder = Add<Slider>("MusicVolume");
        sound.mmSound = new AudioClip("MainMenuMusic");
        sound.gpSound = new AudioClip("GameplayMusic");
        sound.buttonClick = new AudioClip("ButtonClick");
        sound.enemyDeath = new AudioClip("EnemyDeath");
        sound.levelFail = new AudioClip("LevelFail");
        sound.levelComplete = new AudioClip("LevelComplete");
        sound.LetterTyper = new AudioClip("LetterTyping");

        var storeSheet = Make("Store");
        var store = Add<MyStoreHandler>("MyStore");
        store.RemoveAdsButton = Button("RemoveAds", storeSheet);
        store.unlockAllButton = Button("UnlockAll", storeSheet);
        store.inAppSheet = Make("InAppSheet", storeSheet);
        // Eleven rewards, so indices 0 to 10 all exist for the ten levels counted from 1. There
        // are three product costs.
        store.totalRewardsPerLevel = new[] { 0, 100, 150, 200, 250, 300, 350, 400, 450, 500, 600 };
        store.costOfProduct = new[] { 500, 1000, 2000 };
        store.videoReward = 200;

        var inApps = Add<InAppsPreferencesHandler>("InAppsPreferences");
        inApps.StoreButtons = new[] { "GodMode", "DoubleDamage", "AllLevels", "NoAds", "AllCharacters", "Bundle" }
            .Select(name => Button(name, storeSheet)).ToArray();

        // Level selection starts hidden and is shared by the level buttons and the character
        // screen. Menus_Script_Handler.playButton shows it through
        // RobotSelectionHandler.rsh.levelSelection once MyGameConstants.PlayLevel is set.
        var levelSelection = Make("LevelSelection", null, false);
        var menus = Add<Menus_Script_Handler>("MenusHandler");
        menus.main_menu_screen = Make("MainMenu");
        menus.level = Enumerable.Range(1, 10).Select(i => Button("Level" + i, levelSelection)).ToArray();

        var screen = Make("CharacterSelection");
        var robots = screen.AddComponent<RobotSelectionHandler>();
        robots.stamina = Add<Image>("Stamina", screen);
        robots.health = Add<Image>("Health", screen);
        robots.energy = Add<Image>("Energy", screen);
        robots.power = Add<Image>("Power", screen);
        // Each detail array has one entry per character index, six in all, matching the six
        // objects that Characters makes below.
        robots.staminaDetails = new[] { 0.3f, 0.4f, 0.5f, 0.6f, 0.8f, 1f };
        robots.healthDetails = new[] { 0.4f, 0.5f, 0.5f, 0.7f, 0.8f, 1f };
        robots.energyDetails = new[] { 0.2f, 0.4f, 0.6f, 0.6f, 0.9f, 1f };
        robots.powerDetails = new[] { 0.3f, 0.3f, 0.5f, 0.7f, 0.9f, 1f };
        robots.costDetails = new[] { 0, 2200, 3100, 5000, 6200, 7400 };
        robots.cost = Add<Text>("Cost", screen);
        robots.totalCoinsText = Add<Text>("Coins", screen);
        robots.robotSprites = Characters("Character", screen);
        robots.selectedImage = Make("Selected", screen);
        robots.selectButton = Button("Select", screen);
        robots.buyButton = Button("Buy", screen);
        robots.unloackAllButton = Button("UnlockAllCharacters", screen);
        robots.rightArrow = Button("Right", screen);
        robots.leftArrow = Button("Left", screen);
        robots.backButton = Button("Back", screen);
        robots.watchVideoButton = Button("WatchVideo", screen);
        // Each dialogue starts hidden. Its buttons are its children, so activeInHierarchy keeps
        // them hidden and their scripts asleep until the dialogue is shown.
        robots.confirmationDialogue = Make("Confirmation", screen, false);
        robots.yesButton = Button("Yes", robots.confirmationDialogue);
        robots.noButton = Button("No", robots.confirmationDialogue);
        robots.purchaseSuccessfulDialogue = Make("PurchaseSuccessful", screen, false);
        robots.okButton = Button("Ok", robots.purchaseSuccessfulDialogue);
        robots.notEnoughCoinsDialogue = Make("NotEnoughCoins", screen, false);
        robots.levelSelection = levelSelection;
        robots.levelSelectionCam = Make("LevelSelectionCamera", null, false);
    }

    public static void Level()
    {
        var gameplay = Add<Gameplay_Script_Handler>("GameplayHandler");
        var player = Make("Player");
        player.tag = "Player";
        // A plain Collider, not a BoxCollider, so Physics.Linecast never hits the player.
        player.AddComponent<Collider>();
        player.AddComponent<vAmmoManager>();
        gameplay.ShooterThirdPerson = player;
        gameplay.Gun = Make("Gun");
        Add<vShooterWeapon>("AssaultRifle", gameplay.Gun);
        gameplay.PlantBombDialogue = Make("PlantBombDialogue", null, false);
        gameplay.PickupCounter = Add<Animation>("PickupCounter").gameObject;
        // The Count text sits under Panel, not on a root object, so Main never prints its changes.
        Add<Text>("Count", Make("Panel", gameplay.PickupCounter));

        var start = Add<GPSCRIPT>("SceneStart");
        start.ThirdPersonCam = Make("ThirdPersonCamera");
        start.UI3rdPerson = Make("ThirdPersonUI");
        start.ThirdpersonPlayer = player;
        start.CFcanvas = Make("ControlsCanvas");

        var cutscene = Make("CutsceneCharacter");
        Characters("CutsceneCharacter", cutscene);
        cutscene.AddComponent<GenericCutsceneCharacter>();
        var landing = Add<LandingParachuteChar>("ParachuteLanding");
        landing.ParachuteChar = Characters("Parachute", landing.gameObject);

        // BombSite starts inactive, so CutSceneBombHandler gets no Awake or OnEnable until
        // something shows it. DummyPosition is local to BombSite, which sits at the origin, so its
        // world position is (2, 0, 1). RunPosition is a root, so (-20, 0, 5) is both its local and
        // its world position.
        var bomb = Add<CutSceneBombHandler>("BombSite", null, false);
        bomb.ArmyCommando = Add<Animation>("Commando", bomb.gameObject, false).gameObject;
        bomb.Level4Chars = Characters("Level4Commando", bomb.gameObject);
        bomb.Level10Chars = Characters("Level10Commando", bomb.gameObject);
        bomb.ParticlesBlast = Make("Blast", bomb.gameObject, false);
        bomb.MainCamBlast = Make("BlastCamera", bomb.gameObject, false);
        bomb.DummyPosition = Make("DummyPosition", bomb.gameObject);
        bomb.DummyPosition.transform.localPosition = new Vector3(2, 0, 1);
        bomb.RunPosition = Make("RunPosition");
        bomb.RunPosition.transform.position = new Vector3(-20, 0, 5);
        Add<SaferArea>("SaferArea");
        Add<DangerArea>("DangerArea");

        var pickupSound = Add<AudioSource>("PickupSound").gameObject;
        // Eight pickups, the count that Gameplay_Script_Handler.TotalCountCheck waits for.
        // Repeated names are separate objects, and all eight share one pickup sound object.
        foreach (var name in new[] { "Shield_PickUp", "Shield_PickUp", "EnergyDrink_PickUp(Manna)", "EnergyDrink_PickUp(Manna)",
                                     "Health_PickUp", "Health_PickUp", "vAssaultRifle", "Rifle_NoInventory" })
            OnMap(Add<Level2Props>(name)).SoundManager = pickupSound;

        var arrowMap = Make("ArrowMap");
        var arrowBrief = Make("ArrowBrief");
        foreach (var name in new[] { "map", "case" })
        {
            // Map and case each get their own marker, minimap item, unit-size box collider and
            // renderer, but both point at the same two arrow objects.
            var item = OnMap(Add<MapAndBriefCaseHandler>(name));
            item.ArrowMap = arrowMap;
            item.ArrowBrief = arrowBrief;
            item.gameObject.AddComponent<BoxCollider>();
            item.gameObject.AddComponent<MeshRenderer>();
        }

        var weapon = OnMap(Add<EquipWeaponScript>("WeaponPickup"));
        weapon.ShootButtons = Make("ShootButtons", null, false);
        weapon.ActionButtons = Make("ActionButtons");
        weapon.Particles = Make("WeaponParticles");
        // Both enemies start hidden roots, so Main reports it when either is shown.
        OnMap(Add<EnemySpawningTrigger>("EnemySpawnTrigger")).Enemies = new[] { Make("Enemy1", null, false), Make("Enemy2", null, false) };
        Add<bl_MiniMapItem>("Checkpoint").gameObject.AddComponent<RemoveFromMap>();
        Add<ReloaderScript>("Reloader");

        var sprint = Add<SprintRFPS>("SprintButton");
        sprint.gameObject.AddComponent<EventTriggerHandler>();
        sprint.gameObject.AddComponent<Image>();
        var tutorial = Add<TutorialJoystickSprint>("ControlsTutorial");
        tutorial.ButtonController = new[] { Make("JoystickHighlight", null, false), Make("SprintHighlight", null, false) };
        tutorial.ControllerText = Add<Text>("TutorialText", null, false).gameObject;
        // Five lines of tutorial text for the hidden text object. Because that object is a root
        // with a Text, Main prints each text it shows.
        tutorial.ButtonTexts = new[] { "Move with the joystick", "Hold sprint to run", "Find the briefcase", "Try it now", "Good luck" };

        Add<NewCameraController>("MapCamera");
        // The minimap camera looks along z at the map plane; its edges stand nearer, around it.
        var minimap = Make("Minimap");
        // The minimap's children take their world positions from this origin. The camera has no
        // local offset, so it stands at (0, 0, 1000).
        minimap.transform.position = new Vector3(0, 0, 1000);
        var camera = Add<NewCameraControllerInMaking>("MinimapCamera", minimap);
        camera.StartingPoint = Make("StartingPoint", camera.gameObject);
        camera.EndingPoint = Make("EndingPoint", camera.gameObject);
        // EndingPoint is at world (0, 0, 1100), so a line from StartingPoint runs straight along z
        // through the centre of the map plane.
        camera.EndingPoint.transform.localPosition = new Vector3(0, 0, 100);
        // MapPlane spans x and y from -200 to 200 at depth 1059.5 to 1060.5. The edge boxes stand
        // at depth 1050. For example, "left" is centred at (-150, 0, 1050) and covers x from -200
        // to -100, so it frames the plane without covering its centre.
        Box("MapPlane", minimap, new Vector3(0, 0, 60), new Vector3(400, 400, 1));
        Box("left", minimap, new Vector3(-150, 0, 50), new Vector3(100, 400, 1));
        Box("right", minimap, new Vector3(150, 0, 50), new Vector3(100, 400, 1));
        Box("up", minimap, new Vector3(0, 150, 50), new Vector3(400, 100, 1));
        Box("down", minimap, new Vector3(0, -150, 50), new Vector3(400, 100, 1));

        var drag = Add<DragCamera>("DragArea");
        drag.objectToDrag = Make("DraggedCamera");
        drag.senstivity = 0.5f;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        // A first argument that is not a number throws from int.Parse. With no argument, the
        // splash scene is loaded.
        SceneManager.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        // Holds each root object's last printed state, "hidden" or "shown" with its text. An
        // object's first entry is made in the pass where it first appears.
        var seen = new Dictionary<GameObject, string>();
        // There are 23 snapshots: second 0 shows the scene after Load has run Awake and OnEnable,
        // before any Start.
        for (int second = 0; second <= 22; second++)
        {
            // Advance(1) runs round(1 / 0.02) = 50 fixed steps. Pending Starts run on the first of
            // them, and a two-second coroutine wait ends within two such passes.
            if (second > 0) Engine.Advance(1);
            // Only root objects are checked, so the visibility of children and their texts is not
            // printed.
            foreach (var go in Engine.objects.Where(o => o.transform.parent == null).ToList())
            {
                var text = go.GetComponent<Text>();
                var state = go.activeSelf ? "shown" + (text != null ? ": " + text.text : "") : "hidden";
                // At the start only the texts shown are told; after it, every change.
                seen.TryGetValue(go, out var before);
                // A root that first appears mid-run has no earlier state either, so it is printed
                // only if it is shown with a Text. For example, it would print "7 s: TutorialText
                // shown: Try it now".
                if (state != before && (before != null || text != null && go.activeSelf)) Console.WriteLine($"{second} s: {go.name} {state}");
                seen[go] = state;
            }
        }
    }
}
