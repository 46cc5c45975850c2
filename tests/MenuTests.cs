/*
 * Drives the menu scene, build index 1, through the character screen, the store, in-app purchases,
 * sound settings and saved cash, and asserts on PlayerPrefs values and on which UI objects are
 * active. OpenCharacters stores a coin balance in the XP pref, loads the menu and presses Play. By
 * default it also marks the character-screen tutorial as already seen, so buying really spends
 * coins. Loading the menu again replaces objects such as SoundManager_Script._instance and
 * InAppsPreferencesHandler.InappsInstance, and several tests check that the new instance rebuilds
 * its state from the saved prefs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// The coins are kept in the XP pref, which the screen shows as its total.
    /// </summary>
    static RobotSelectionHandler OpenCharacters(int coins, bool firstVisit = false)
    {
        PlayerPrefs.SetInt(MyGameConstants.XP, coins);
        // Leaving RobotSelectionFirstTime unset is what makes the screen run its first-visit
        // tutorial.
        if (!firstVisit) PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
        Load(1);
        Menus_Script_Handler.msh.playButton();
        return RobotSelectionHandler.rsh;
    }

    [Fact]
    public void SplashPlaysItsMovieThenLoadsTheMenu()
    {
        // Console output is captured during the load because the movie that plays is reported
        // there.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Load(0);
        Console.SetOut(console);
        Assert.Contains("Movie played: Vital.mp4", output.ToString());
        // After a single Load the splash object is gone and the menu screen shows, so the handover
        // to the menu happens within that step.
        Assert.True(Engine.Find<SplashVideo>() == null);
        Assert.True(Menus_Script_Handler.msh.main_menu_screen.activeInHierarchy);
    }

    [Fact]
    public void SoundSettingsStartAtDefaultsSaveAndRouteEachSound()
    {
        Load(1);
        var sound = SoundManager_Script._instance;
        // Defaults with empty prefs: 0.8 for clicks and results, 0.4 for music.
        Assert.Equal(0.8f, Source(2).volume);
        Assert.Equal(0.8f, Source(3).volume);
        Assert.Equal(0.4f, Source(0).volume);
        sound.volumeSilder.value = 0.5f;
        sound.changeVolume();
        sound.musicSilder.value = 0.3f;
        sound.changeMusic_Vol();
        // Each slider change is saved to its pref at once, and the music value also goes straight
        // to source 0.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat(MyGameConstants.fxVolume));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat(MyGameConstants.musicVolume));
        Assert.Equal(0.3f, Source(0).volume);

        // Each play call uses its own child source: clicks on 2, results on 3, music on 0, and the
        // death and typing effects share 4.
        sound.buttonClickSound();
        sound.levelFail_Or_CompleteSound(sound.levelFail);
        sound.playMusic_Sound(sound.gpSound);
        Assert.Same(sound.buttonClick, Source(2).clip);
        Assert.Same(sound.levelFail, Source(3).clip);
        Assert.Same(sound.gpSound, Source(0).clip);
        sound.PlayFX_Death();
        Assert.Same(sound.enemyDeath, Source(4).clip);
        sound.PlayFX_LetterTyping();
        Assert.Same(sound.LetterTyper, Source(4).clip);
        Assert.True(Source(2).isPlaying && Source(3).isPlaying && Source(4).isPlaying);
        sound.gp_Sound_Stop();
        Assert.False(Source(0).isPlaying);
    }

    [Fact]
    public void SavedVolumesComeBackOnTheNewestSoundManager()
    {
        Load(1);
        var first = SoundManager_Script._instance;
        first.musicSilder.value = 0.6f;
        first.changeMusic_Vol();
        first.volumeSilder.value = 0.2f;
        first.changeVolume();
        // Loading the menu again destroys the first manager, which Unity's == then reports as
        // null. The new manager reads the saved music 0.6 into both its source and its slider, and
        // applies the saved effects 0.2 to the results source.
        Load(1);
        Assert.True(first == null);
        Assert.Equal(0.6f, Source(0).volume);
        Assert.Equal(0.6f, SoundManager_Script._instance.musicSilder.value);
        Assert.Equal(0.2f, Source(3).volume);
    }

    [Fact]
    public void CharacterScreenBrowsesTheSixCharacters()
    {
        var robots = OpenCharacters(5000);
        // The screen opens on character 0, which costs 0 and shows no left arrow.
        Assert.Equal(0, robots.currentRobot);
        Assert.Equal("0", robots.cost.text);
        Assert.Equal("5000", robots.totalCoinsText.text);
        Assert.Equal(robots.staminaDetails[0], robots.stamina.fillAmount);
        Assert.False(robots.leftArrow.activeSelf);
        Assert.True(robots.rightArrow.activeSelf);

        // OntoSpecificCharacter jumps to character 3, priced at 5000, shows only its sprite and
        // offers a buy button because it is not owned.
        robots.OntoSpecificCharacter();
        Assert.Equal(3, robots.currentRobot);
        Assert.Equal("5000", robots.cost.text);
        Assert.Single(robots.robotSprites, sprite => sprite.activeSelf);
        Assert.True(robots.robotSprites[3].activeSelf);
        Assert.True(robots.buyButton.activeSelf);

        // Two more steps right reach the last of the six characters, where the right arrow hides.
        robots.ArrowClicked(false);
        robots.ArrowClicked(false);
        Assert.False(robots.rightArrow.activeSelf);
        Assert.True(robots.leftArrow.activeSelf);
    }

    [Fact]
    public void BuyingACharacterNeedsEnoughCoins()
    {
        // By these numbers, character 1 costs 2200: 3000 coins minus the price leaves 800.
        var robots = OpenCharacters(3000);
        robots.ArrowClicked(false);
        robots.BuyClicked();
        Assert.True(robots.confirmationDialogue.activeSelf);
        robots.YesClicked();
        Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstants.robot1));
        Assert.Equal("800", robots.totalCoinsText.text);
        Assert.True(robots.purchaseSuccessfulDialogue.activeSelf);
        Assert.True(robots.selectButton.activeSelf);
        Assert.False(robots.buyButton.activeSelf);
        robots.OkButtonClicked(false);
        Assert.False(robots.purchaseSuccessfulDialogue.activeSelf);

        // Character 2 costs more than the remaining 800, so Yes opens the not-enough-coins
        // dialogue and changes neither its pref nor the balance.
        robots.ArrowClicked(false);
        robots.BuyClicked();
        robots.YesClicked();
        Assert.True(robots.notEnoughCoinsDialogue.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(MyGameConstants.robot2));
        Assert.Equal(800, PlayerPrefs.GetInt(MyGameConstants.XP));
        robots.OkButtonClicked(true);
        Assert.False(robots.notEnoughCoinsDialogue.activeSelf);
        robots.BuyClicked();
        robots.NoClicked();
        Assert.False(robots.confirmationDialogue.activeSelf);
    }

    [Fact]
    public void FirstVisitTutorialPulsesBuyYesOkAndSpendsNothing()
    {
        // While the tutorial is unseen, each step pulses the next button, and Back stays disabled
        // until OK is pressed.
        var robots = OpenCharacters(3000, firstVisit: true);
        Assert.True(robots.buyButton.GetComponent<Animation>().isPlaying);
        Assert.False(robots.backButton.GetComponent<Button>().interactable);
        robots.BuyClicked();
        Assert.False(robots.buyButton.GetComponent<Animation>().isPlaying);
        Assert.True(robots.yesButton.GetComponent<Animation>().isPlaying);
        robots.YesClicked();
        Assert.True(robots.okButton.GetComponent<Animation>().isPlaying);
        // The tutorial purchase leaves the 3000 coins untouched.
        Assert.Equal(3000, PlayerPrefs.GetInt(MyGameConstants.XP));
        robots.OkButtonClicked(false);
        Assert.False(robots.okButton.GetComponent<Animation>().isPlaying);
        Assert.True(robots.backButton.GetComponent<Button>().interactable);

        // When the screen is reopened afterwards, the character on display shows no buy button.
        robots.BackClicked();
        Menus_Script_Handler.msh.playButton();
        Assert.False(robots.buyButton.activeSelf);
    }

    [Fact]
    public void PlayOpensTheCharacterScreenAndSelectOpensLevelSelection()
    {
        // Character 2 is owned in advance so that Select can take it.
        PlayerPrefs.SetInt(MyGameConstants.robot2, 1);
        var robots = OpenCharacters(0);
        Assert.False(Menus_Script_Handler.msh.main_menu_screen.activeSelf);
        Assert.True(robots.gameObject.activeSelf);
        robots.BackClicked();
        Assert.True(Menus_Script_Handler.msh.main_menu_screen.activeSelf);
        Assert.False(robots.gameObject.activeSelf);

        Menus_Script_Handler.msh.playButton();
        robots.ArrowClicked(false);
        robots.ArrowClicked(false);
        robots.SelectClicked();
        // Selecting saves the index both as the chosen character and as prev_robot, then moves on
        // to level selection and its camera.
        Assert.Equal(2, PlayerPrefs.GetInt(MyGameConstants.characterPrefs));
        Assert.Equal(2, PlayerPrefs.GetInt(MyGameConstants.prev_robot));
        Assert.False(robots.gameObject.activeSelf);
        Assert.True(robots.levelSelection.activeSelf);
        Assert.True(robots.levelSelectionCam.activeSelf);
    }

    [Fact]
    public void SelectingALockedCharacterKeepsThePlayableOne()
    {
        // The saved character is 4, and character 1, shown after one arrow, is not owned. Select
        // leaves the saved choice at 4 while prev_robot records 1.
        PlayerPrefs.SetInt(MyGameConstants.characterPrefs, 4);
        var robots = OpenCharacters(0);
        robots.ArrowClicked(false);
        robots.SelectClicked();
        Assert.Equal(4, PlayerPrefs.GetInt(MyGameConstants.characterPrefs));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstants.prev_robot));
    }

    [Fact]
    public void UnlockAllIsUnpaidUntilAPurchaseSucceeds()
    {
        var robots = OpenCharacters(0);
        var keys = new[] { MyGameConstants.robot1, MyGameConstants.robot2, MyGameConstants.robot3, MyGameConstants.robot4, MyGameConstants.robot5 };
        // The button alone only starts a purchase and unlocks nothing.
        robots.unlockAllButtonClicked();
        Assert.All(keys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
        Assert.True(robots.unloackAllButton.activeSelf);

        // The product id is read by reflection from the private unlockAllRobots field, so the
        // success callback gets exactly the id it compares against.
        var productId = typeof(RobotSelectionHandler).GetField("unlockAllRobots", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(robots);
        robots.PurchaseSuccessful((string)productId);
        Assert.All(keys, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
        Assert.False(robots.unloackAllButton.activeSelf);
        // Store button 4 is greyed out once everything is unlocked this way.
        Assert.False(InAppsPreferencesHandler.InappsInstance.StoreButtons[4].GetComponent<Button>().interactable);
    }

    [Fact]
    public void RewardedVideoPaysCoinsOnlyWhileTheCharacterScreenIsOpen()
    {
        // One video adds 400 coins, which show on screen and are counted in totalCoinsEarned.
        var robots = OpenCharacters(100);
        robots.watchVideoToGetCoins();
        Assert.Equal("500", robots.totalCoinsText.text);
        Assert.Equal(400, PlayerPrefs.GetInt(MyGameConstants.totalCoinsEarned));
        // After leaving the screen, a video callback adds nothing to XP.
        robots.BackClicked();
        ConsoliPELDERIXUtills.showRewardedVideo();
        Assert.Equal(500, PlayerPrefs.GetInt(MyGameConstants.XP));
    }

    [Fact]
    public void StoreSavesCoinsPricesProductsAndPaysVideosOnlyWhileOpen()
    {
        Load(1);
        var store = MyStoreHandler.myStoreInstance;
        Assert.True(store.RemoveAdsButton.activeSelf);
        store.setTotalCoins(1000);
        Assert.Equal(1000, store.getTotalCoins());
        // Here buyProduct only reports whether a product is affordable: true for product 1, false
        // for product 2 at 2000, and the balance still reads 1000 afterwards.
        Assert.True(store.buyProduct(1));
        Assert.False(store.buyProduct(2));
        Assert.Equal(2000, store.returnCostOfProduct(2));
        Assert.Equal(150, store.assignCoinsPerLevel(2));

        // A rewarded ad pays 200 only between initStore and disableStore.
        store.showRewardedAd();
        Assert.Equal(1000, store.getTotalCoins());
        store.initStore();
        store.showRewardedAd();
        Assert.Equal(1200, store.getTotalCoins());
        store.disableStore();
        store.showRewardedAd();
        Assert.Equal(1200, store.getTotalCoins());
    }

    [Fact]
    public void RemoveAdsButtonHidesOnceAdsAreRemoved()
    {
        // Setting the literal "RemoveAds" pref before loading is enough to hide the button.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load(1);
        Assert.False(MyStoreHandler.myStoreInstance.RemoveAdsButton.activeSelf);
    }

    [Fact]
    public void StoreButtonsGreyOnlyForWhatIsOwned()
    {
        PlayerPrefs.SetInt(MyGameConstants.GodMode, 1);
        PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, 10);
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load(1);
        var first = InAppsPreferencesHandler.InappsInstance;
        // With god mode, ten levels unlocked and ads removed, exactly three buttons are greyed and
        // the other three stay buyable.
        Assert.Equal(new[] { false, true, false, false, true, true }, first.StoreButtons.Select(b => b.GetComponent<Button>().interactable));

        // Adding double damage and all five characters leaves nothing to buy, so every button is
        // greyed after the reload.
        PlayerPrefs.SetInt(MyGameConstants.DoubleDamage, 1);
        foreach (var key in new[] { MyGameConstants.robot1, MyGameConstants.robot2, MyGameConstants.robot3, MyGameConstants.robot4, MyGameConstants.robot5 })
            PlayerPrefs.SetInt(key, 1);
        Load(1);
        Assert.True(first == null);
        Assert.All(InAppsPreferencesHandler.InappsInstance.StoreButtons, b => Assert.False(b.GetComponent<Button>().interactable));
    }

    [Fact]
    public void CashGrantsTenOnceThenAddsToTheSavedBalance()
    {
        // With empty prefs the first read grants 10; SetCash then replaces the balance and AddCash
        // adds to it, so 50 + 5 = 55.
        Assert.Equal(10, MyGameConstants.getCash());
        MyGameConstants.SetCash(50);
        Assert.Equal(50, MyGameConstants.getCash());
        MyGameConstants.AddCash(5);
        Assert.Equal(55, MyGameConstants.getCash());
    }
}
