/*
 * Drives each gameplay level through the GameTest helpers: Level loads the menu and then the
 * level, Touch fires a trigger with the player's collider, and Engine.Advance or Engine.Step moves
 * simulated time so coroutines and per-frame updates run. Most tests trace a timed sequence by
 * advancing just short of a boundary and then just past it, reading the outcome through Result. A
 * win is checked by the levelComplete clip and an unlocked-level pref one above the level played.
 * A loss is checked by the levelFail clip with that pref still reading its default of 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Builds a touch that reports only movement, so camera tests can set Input.touches directly.
    /// </summary>
    static Touch Moved(float x, float y) => new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(x, y) };

    /// <summary>
    /// Returns null whenever the level-result source is silent, so Assert.Null(Result) shows that
    /// no result has played yet, rather than matching a clip left over from earlier.
    /// </summary>
    static AudioClip Result => Source(3).isPlaying ? Source(3).clip : null;

    /// <summary>
    /// Loads the level and switches the bomb cutscene object on; the Engine.Advance times in the
    /// bomb tests are counted from when this returns.
    /// </summary>
    static CutSceneBombHandler ReachBombSite(int level)
    {
        Level(level);
        var bomb = Engine.Find<CutSceneBombHandler>();
        bomb.gameObject.SetActive(true);
        return bomb;
    }

    [Fact]
    public void SceneStartHidesTheThirdPersonRig()
    {
        Level(1);
        var start = Engine.Find<GPSCRIPT>();
        Assert.False(start.ThirdPersonCam.activeSelf || start.UI3rdPerson.activeSelf || start.ThirdpersonPlayer.activeSelf || start.CFcanvas.activeSelf);
    }

    [Fact]
    public void CutsceneCharactersShowTheSavedCharacter()
    {
        // Character index 2 is saved before loading, and exactly that one of the six cutscene
        // children and of the six parachute characters should be active.
        PlayerPrefs.SetInt(MyGameConstants.characterPrefs, 2);
        Level(1);
        var cutscene = Engine.Find<GenericCutsceneCharacter>().transform;
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => cutscene.GetChild(i).gameObject.activeSelf));
        var landing = Engine.Find<LandingParachuteChar>().ParachuteChar;
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => landing[i].activeSelf));
    }

    [Fact]
    public void BombOnLevel4WinsOnlyFromTheSaferArea()
    {
        // With character 1 saved, the level 4 cutscene uses Level4Chars[1].
        PlayerPrefs.SetInt(MyGameConstants.characterPrefs, 1);
        var bomb = ReachBombSite(4);
        var gameplay = Gameplay_Script_Handler.gsh;
        var commando = bomb.Level4Chars[1];
        Assert.True(commando.activeSelf);
        Assert.Equal("Planting Bomb", commando.GetComponent<Animation>().clip);
        // Timeline traced here: planting until about 3.3 s, then device use at the dummy position;
        // at 6.8 s the commando hides and the blast camera and dialogue appear; at 8.9 s the
        // dialogue closes and the player stands at the run position.
        Engine.Advance(3.3f);
        Assert.Equal("Using Device", commando.GetComponent<Animation>().clip);
        Assert.Equal(bomb.DummyPosition.transform.position, commando.transform.position);
        Engine.Advance(3.5f);
        Assert.False(commando.activeSelf);
        Assert.True(bomb.MainCamBlast.activeSelf);
        Assert.True(gameplay.PlantBombDialogue.activeSelf);
        Engine.Advance(2.1f);
        Assert.False(gameplay.PlantBombDialogue.activeSelf);
        Assert.Equal(bomb.RunPosition.transform.position, gameplay.ShooterThirdPerson.transform.position);

        // Entering the safer area before the blast decides the outcome: 8.5 s later the blast
        // particles replace the blast camera, and the complete sound plays only after 2 more
        // seconds.
        Touch(Engine.Find<SaferArea>());
        Assert.True(gameplay.Safer);
        Engine.Advance(8.5f);
        Assert.False(bomb.MainCamBlast.activeSelf);
        Assert.True(bomb.ParticlesBlast.activeSelf);
        Assert.Null(Result);
        Engine.Advance(2);
        Assert.Same(SoundManager_Script._instance.levelComplete, Result);
        // Winning level 4 raises the unlocked count to 5, one past the level played.
        Assert.Equal(5, PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void BombOnLevel4FailsFromTheDangerAreaOrNeither(bool inDanger)
    {
        ReachBombSite(4);
        // With inDanger false, no area is touched at all, so Safer and Danger both stay false and
        // the level still fails.
        if (inDanger) Touch(Engine.Find<DangerArea>());
        Assert.Equal(inDanger, Gameplay_Script_Handler.gsh.Danger);
        // 20 s covers the whole level 4 timeline, which takes about 19.4 s on the winning path, so
        // the result has played by now.
        Engine.Advance(20);
        Assert.Same(SoundManager_Script._instance.levelFail, Result);
        Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1));
    }

    [Fact]
    public void BombOnLevel10BlastsAndWins()
    {
        var bomb = ReachBombSite(10);
        // Level 10 has no safe-area choice: the blast comes within 6.7 s, the win comes 2 s later,
        // and level 11 is unlocked.
        Assert.Equal("Planting Bomb", bomb.Level10Chars[0].GetComponent<Animation>().clip);
        Engine.Advance(6.7f);
        Assert.True(bomb.ParticlesBlast.activeSelf);
        Assert.False(Gameplay_Script_Handler.gsh.PlantBombDialogue.activeSelf);
        Engine.Advance(2);
        Assert.Same(SoundManager_Script._instance.levelComplete, Result);
        Assert.Equal(11, PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref));
    }

    [Fact]
    public void EightLevel2PickupsCompleteTheLevel()
    {
        var gameplay = Level(2);
        // Collects every Level2Props in the scene; the counter and the completion assume there are
        // eight.
        var pickups = Engine.objects.Select(o => o.GetComponent<Level2Props>()).Where(p => p != null).ToList();
        var counter = gameplay.PickupCounter.transform.GetChild(0).GetChild(0).GetComponent<Text>();
        Touch(pickups[0]);
        // The counter text reads "collected/ 8", with a space after the slash.
        Assert.Equal("1/ 8", counter.text);
        Assert.True(pickups[0].SoundManager.GetComponent<AudioSource>().isPlaying);
        Assert.True(gameplay.PickupCounter.GetComponent<Animation>().isPlaying);
        Assert.False(pickups[0].GetComponent<MapMarker>().isActive);
        Assert.True(pickups[0].GetComponent<MapMarker>().isHidden);
        Assert.False(pickups[0].GetComponent<bl_MiniMapItem>().hasIcon);
        Assert.False(pickups[0].gameObject.activeSelf);

        // Completion after the eighth pickup is delayed too: nothing plays until 2.1 s have
        // passed.
        foreach (var pickup in pickups.Skip(1)) Touch(pickup);
        Assert.Equal("8/ 8", counter.text);
        Assert.Null(Result);
        Engine.Advance(2.1f);
        Assert.Same(SoundManager_Script._instance.levelComplete, Result);
    }

    [Fact]
    public void APickupUnderAnUnknownNameDoesNotCount()
    {
        var gameplay = Level(2);
        var pickup = Engine.Find<Level2Props>();
        // After renaming, the pickup is not counted, so counting depends on the object's name: the
        // counter stays "0/ 8" and the object stays visible.
        pickup.gameObject.name = "Shield";
        Touch(pickup);
        Assert.Equal("0/ 8", gameplay.PickupCounter.GetComponentInChildren<Text>().text);
        Assert.True(pickup.gameObject.activeSelf);
    }

    [Fact]
    public void TriggersIgnoreCollidersNotTaggedPlayer()
    {
        var gameplay = Level(2);
        // A fresh GameObject carries no Player tag, so every trigger below must ignore it.
        var enemy = new GameObject("Enemy").AddComponent<Collider>();
        foreach (var trigger in new Component[] { Engine.Find<SaferArea>(), Engine.Find<DangerArea>(), Engine.Find<Level2Props>(),
                                                  Engine.Find<MapAndBriefCaseHandler>("case"), Engine.Find<EquipWeaponScript>(),
                                                  Engine.Find<EnemySpawningTrigger>(), Engine.Find<RemoveFromMap>() })
            trigger.gameObject.SendMessage("OnTriggerEnter", enemy);
        // No trigger may change state: no area flags set, no pickups counted, every minimap icon
        // still present and the action buttons still shown.
        Assert.False(gameplay.Safer || gameplay.Danger);
        Assert.Equal(0, gameplay.Level2CollectionProps);
        Assert.All(Engine.objects.Select(o => o.GetComponent<bl_MiniMapItem>()).Where(i => i != null), item => Assert.True(item.hasIcon));
        Assert.True(Engine.Find<EquipWeaponScript>().ActionButtons.activeSelf);
    }

    [Fact]
    public void MapHidesItsArrowAndTheCaseCompletesTheLevel()
    {
        Level(3);
        var map = Engine.Find<MapAndBriefCaseHandler>("map");
        Touch(map);
        Assert.False(map.ArrowMap.activeSelf);
        Assert.True(map.ArrowBrief.activeSelf);
        Assert.True(map.GetComponent<MapMarker>().isHidden);
        Assert.False(map.GetComponent<BoxCollider>().enabled || map.GetComponent<MeshRenderer>().enabled);
        // The map alone does not end the level: 3 s after touching it there is still no result.
        Engine.Advance(3);
        Assert.Null(Result);

        var briefcase = Engine.Find<MapAndBriefCaseHandler>("case");
        Touch(briefcase);
        Assert.False(briefcase.ArrowBrief.activeSelf);
        Engine.Advance(2.1f);
        Assert.Same(SoundManager_Script._instance.levelComplete, Result);
        Assert.Equal(4, PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref));
    }

    [Fact]
    public void LevelResultWaitsThenPlaysItsSoundAndNeverLowersTheUnlockedCount()
    {
        var gameplay = Level(3);
        // The unlocked count is set above level 3's before the completion coroutine is run
        // directly, to check that it is never lowered.
        PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, 7);
        gameplay.StartCoroutine(gameplay.Delayed_LevelComplete());
        // The result waits about 2 s: silent at 1.9 s, playing at 2.1 s.
        Engine.Advance(1.9f);
        Assert.Null(Result);
        Engine.Advance(0.2f);
        Assert.Same(SoundManager_Script._instance.levelComplete, Result);
        Assert.Equal(7, PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref));
        // The fail coroutine uses the same source, replacing the complete clip.
        gameplay.StartCoroutine(gameplay.LevelFailDelayed());
        Engine.Advance(2.1f);
        Assert.Same(SoundManager_Script._instance.levelFail, Result);
    }

    [Fact]
    public void WeaponPickupSwapsActionButtonsForShootButtons()
    {
        Level(1);
        var weapon = Engine.Find<EquipWeaponScript>();
        Touch(weapon);
        Assert.False(weapon.ActionButtons.activeSelf);
        Assert.True(weapon.ShootButtons.activeSelf);
        Assert.False(weapon.Particles.activeSelf);
        Assert.False(weapon.GetComponent<bl_MiniMapItem>().hasIcon);
    }

    [Fact]
    public void EnemySpawnTriggerWakesItsEnemiesOnce()
    {
        Level(1);
        var spawn = Engine.Find<EnemySpawningTrigger>();
        Touch(spawn);
        Assert.All(spawn.Enemies, enemy => Assert.True(enemy.activeSelf));
        Assert.False(spawn.gameObject.activeSelf);
        Assert.False(spawn.GetComponent<bl_MiniMapItem>().hasIcon);
        spawn.Enemies[0].SetActive(false);
        Touch(spawn);
        Assert.False(spawn.Enemies[0].activeSelf);
    }

    [Fact]
    public void PlayerTouchRemovesTheMinimapItem()
    {
        Level(1);
        var item = Engine.Find<RemoveFromMap>();
        Touch(item);
        Assert.False(item.GetComponent<bl_MiniMapItem>().hasIcon);
    }

    [Fact]
    public void GunReloadsEveryFourSeconds()
    {
        // The gun is expected to stay empty until 4 s and then be full; a partial clip of 3 is
        // refilled within the next 4 s.
        var gun = Level(1).Gun.GetComponentInChildren<vShooterWeapon>();
        Engine.Advance(3.9f);
        Assert.Equal(0, gun.ammo);
        Engine.Advance(0.2f);
        Assert.Equal(gun.clipSize, gun.ammo);
        gun.ammo = 3;
        Engine.Advance(4);
        Assert.Equal(gun.clipSize, gun.ammo);
    }

    [Fact]
    public void SprintButtonTogglesSprintUnlessWalking()
    {
        var gameplay = Level(1);
        var sprint = Engine.Find<SprintRFPS>();
        // OnMouseEnter acts as the press here; each press flips sprint and turns the button green
        // or white.
        sprint.gameObject.SendMessage("OnMouseEnter");
        Assert.True(gameplay.IsSprintRFPs);
        Assert.Equal(Color.green, sprint.GetComponent<Image>().color);
        sprint.gameObject.SendMessage("OnMouseEnter");
        Assert.False(gameplay.IsSprintRFPs);
        Assert.Equal(Color.white, sprint.GetComponent<Image>().color);
        Assert.Equal(1, sprint.GetComponent<EventTriggerHandler>().presses);
        // While walking, a press leaves sprint off.
        gameplay.IsWalk = true;
        sprint.gameObject.SendMessage("OnMouseEnter");
        Assert.False(gameplay.IsSprintRFPs);
    }

    [Fact]
    public void ControlsTutorialShowsItsPromptsInOrderThenHides()
    {
        Level(1);
        var tutorial = Engine.Find<TutorialJoystickSprint>();
        var texts = tutorial.ButtonTexts;
        var shown = new List<string>();
        // Steps frame by frame up to 25 s of simulated time and records each distinct display
        // state: the prompt text, or "-" when hidden, plus which of the two highlighted buttons is
        // shown.
        while (Engine.time < 25)
        {
            var now = (tutorial.ControllerText.activeSelf ? tutorial.ControllerText.GetComponent<Text>().text : "-")
                + (tutorial.ButtonController[0].activeSelf ? " [0]" : "") + (tutorial.ButtonController[1].activeSelf ? " [1]" : "");
            if (shown.LastOrDefault() != now) shown.Add(now);
            Engine.Step();
        }
        // Expected order: prompts 0 and 3 with button 0, prompts 1 and 3 with button 1, then
        // prompts 2 and 4 with neither, each followed by a hidden gap; after that the whole
        // tutorial object is switched off.
        Assert.Equal(new[] { texts[0] + " [0]", "-", texts[3] + " [0]", texts[1] + " [1]", "-", texts[3] + " [1]", "-", texts[2], "-", texts[4], "-" }, shown);
        Assert.False(tutorial.gameObject.activeSelf);
    }

    [Fact]
    public void TwoFingersPanTheCameraOnceByTheFirstTouch()
    {
        Level(1);
        var camera = Engine.Find<NewCameraController>().transform;
        // Only the first touch should move the camera, by -0.2 times its delta: (10, -5) gives x =
        // -2 and y = 1, and the second touch's (40, 40) is ignored.
        Input.touches = new[] { Moved(10, -5), Moved(40, 40) };
        Engine.Step();
        Assert.Equal(-2, camera.localPosition.x, 3);
        Assert.Equal(1, camera.localPosition.y, 3);
    }

    [Fact]
    public void MinimapCameraPansOverTheMapAndSnapsBackFromEdges()
    {
        Level(1);
        var camera = Engine.Find<NewCameraControllerInMaking>().transform;
        // Two touches each moving 10 units right should shift this camera to -0.8 on x.
        Input.touches = new[] { Moved(10, 0), Moved(10, 0) };
        Engine.Step();
        Assert.Equal(-0.8f, camera.localPosition.x, 3);
        // Positions past the map edge are pulled back on the next step: (-120, 30) becomes (-20,
        // 0) and (10, 120) becomes (0, 20).
        camera.localPosition = new Vector3(-120, 30, 0);
        Engine.Step();
        Assert.Equal(new Vector3(-20, 0, 0), camera.localPosition);
        camera.localPosition = new Vector3(10, 120, 0);
        Engine.Step();
        Assert.Equal(new Vector3(0, 20, 0), camera.localPosition);
    }

    [Fact]
    public void DragMovesItsObjectScaledBySensitivity()
    {
        Level(1);
        var drag = Engine.Find<DragCamera>();
        // A pointer delta of (10, -4) moves the dragged object to (5, -2), half the delta.
        drag.gameObject.SendMessage("OnDrag", new PointerEventData { delta = new Vector2(10, -4) });
        Assert.Equal(new Vector3(5, -2, 0), drag.objectToDrag.transform.localPosition);
    }
}
