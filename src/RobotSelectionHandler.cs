/*
 * Runs a character selection screen. The arrows step currentRobot through indexes 0 to 5, and each
 * step shows that robot's sprite, stat bars and price, then picks the select or buy buttons from
 * per-robot unlock flags in PlayerPrefs. Buying spends the coin balance stored under the XP key
 * after a confirmation dialogue. Unlocking everything goes through the in-app purchase helper,
 * which reports back through PurchaseSuccessful. On the first opening ever, a tutorial locks most
 * buttons and animates buy, yes and ok in turn, and OkButtonClicked ends it and redraws the
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class RobotSelectionHandler : MonoBehaviour, IGSSInAppPurchases
{
    public delegate void BackPressed();
    public static event BackPressed OnBackPressed;
 
    /// <summary>
    /// Index of the robot on show. It resets to 0 on each opening and stays in 0..5 because
    /// ManageArrowButtons hides the arrow that would step past either end.
    /// </summary>
    public int currentRobot = 0;
 
     /// <summary>
     /// Cached copy of the XP-key balance. SetTotalCoins refreshes it and OntoSpecificCharacter
     /// reads it.
     /// </summary>
     int totalCoins;
 
    public Image stamina;
    public Image health;
    public Image energy;
    public Image power;
    public Text cost;
 
    /// <summary>
    /// Parallel arrays indexed by robot. The stat values become Image fill amounts, so they belong
    /// in 0..1, and costDetails holds each coin price. Each array needs an entry for every index
    /// the arrows can reach.
    /// </summary>
    public float[] staminaDetails;
    public float[] healthDetails;
    public float[] energyDetails;
    public float[] powerDetails;
    public int[] costDetails;
 
    public Text totalCoinsText;
 
    public GameObject selectButton;
    public GameObject buyButton;
    public GameObject unloackAllButton;
    public GameObject rightArrow;
    public GameObject leftArrow;
    public GameObject backButton;
    public GameObject yesButton;
    public GameObject noButton;
    public GameObject okButton;
    public GameObject watchVideoButton;
 
    public GameObject[] robotSprites;
 
    public GameObject confirmationDialogue;
    public GameObject purchaseSuccessfulDialogue;
    public GameObject notEnoughCoinsDialogue;
 
    public GameObject levelSelection;
    public GameObject levelSelectionCam;
 
    /// <summary>
    /// True from the first-time opening until OkButtonClicked ends the tutorial. While it is true,
    /// YesClicked neither checks nor spends coins.
    /// </summary>
    bool isShowingTutorial = false;
   
    /// <summary>
    /// Product identifier matched against the id that PurchaseSuccessful receives.
    /// </summary>
    private string unlockAllRobots = "com.ixvorio.battle.unknown.players.survival.shooting.game.unlock_all_characters";
 
    public GameObject selectedImage;
    public static RobotSelectionHandler rsh;
    public int robot_index;
    public int charnumber;
    /// <summary>
    /// Publishes this instance as rsh and then deactivates the object, so the screen starts hidden
    /// and its OnEnable setup runs when something later activates it.
    /// </summary>
    void Awake()
    {
        rsh = this;
        gameObject.SetActive(false);
    }
 
    void OnEnable()
    {
        currentRobot = 0;
        // All sprites are hidden first so that ShowDetailsofRobot leaves exactly one active.
        HideAllRobots();
        SetTotalCoins();
        ShowDetailsofRobot(currentRobot);
        SwitchButtons(currentRobot);
        HideUnlockAllButton();
        ManageArrowButtons();
 
        // The first-time flag is written straight away, so the tutorial runs on only one opening.
        // It forces buy visible and select hidden even though robot 0 is already owned.
        if (PlayerPrefs.GetInt(MyGameConstants.RobotSelectionFirstTime, 0) == 0)
        {
            PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
            isShowingTutorial = true;
            SetButtonInteractAbles(false);
            selectedImage.SetActive(false);
            selectButton.SetActive(false);
            selectedImage.SetActive(false);
            buyButton.SetActive(true);
            buyButton.GetComponent<Animation>().Play();            
        }
 
        // Subscribed only while the screen is enabled, so this handler pays its 400 coins only for
        // videos shown while the screen is open.
        ConsoliAds.onRewardedVideoAdShownEvent += AddCoinsForWatchVideo;
 
    }
 
    void OnDisable()
    {        
        ConsoliAds.onRewardedVideoAdShownEvent -= AddCoinsForWatchVideo;
    }
 
    /// <summary>
    /// buyButton, yesButton and okButton are left alone, so during the tutorial the buy flow is the
    /// only thing the player can click.
    /// </summary>
    void SetButtonInteractAbles(bool val)
    {
        selectButton.GetComponent<Button>().interactable = val;
        backButton.GetComponent<Button>().interactable = val;
        unloackAllButton.GetComponent<Button>().interactable = val;
        rightArrow.GetComponent<Button>().interactable = val;
        leftArrow.GetComponent<Button>().interactable = val;
        noButton.GetComponent<Button>().interactable = val;
        watchVideoButton.GetComponent<Button>().interactable = val;
    }
 
    void ShowDetailsofRobot(int index)
    {
        // Only activates the sprite; the caller must hide the previous one first.
        robotSprites[index].SetActive(true);
        stamina.fillAmount = staminaDetails[index];
        health.fillAmount = healthDetails[index];
        energy.fillAmount = energyDetails[index];
        power.fillAmount = powerDetails[index];
        // Appending an empty string turns the int price into text.
        cost.text = costDetails[index] + "";
    }
 
    public void SetTotalCoins()
    {
        // The spendable coin balance lives under the XP key and defaults to 0.
        totalCoins = PlayerPrefs.GetInt(MyGameConstants.XP, 0);
        totalCoinsText.text = totalCoins + "";
    }
 
    public void SwitchButtons(int index)
    {
        // Robot 0 counts as owned; robots 1 to 5 count as owned when their flag is 1. For example,
        // index 3 with robot3 set to 0 shows only the buy button.
        if (index == 0 || (index == 1 && PlayerPrefs.GetInt(MyGameConstants.robot1, 0) == 1) || (index == 2 && PlayerPrefs.GetInt(MyGameConstants.robot2, 0) == 1) ||
            (index == 3 && PlayerPrefs.GetInt(MyGameConstants.robot3, 0) == 1) || (index == 4 && PlayerPrefs.GetInt(MyGameConstants.robot4, 0) == 1) ||
            (index == 5 && PlayerPrefs.GetInt(MyGameConstants.robot5, 0) == 1))
        {
            // prev_robot is the last robot confirmed with Select. It defaults to 0, so robot 0
            // shows as selected on a fresh install.
            if (PlayerPrefs.GetInt(MyGameConstants.prev_robot) == index)
            {
                print("con--1");
                selectButton.SetActive(true);
                selectedImage.SetActive(true);
                buyButton.SetActive(false);
 
            }
            else
            {
                print("con--2");
                selectButton.SetActive(true);
                selectedImage.SetActive(false);
                buyButton.SetActive(false);
 
            }
        }
        else
        {
            selectButton.SetActive(false);
            selectedImage.SetActive(false);
            buyButton.SetActive(true);
        }
    }
 
    public void SelectClicked()
    {
        SoundManager_Script._instance.buttonClickSound();
        MyGameConstants.currentRobot = currentRobot;
        // Finds the active sprite. Because the other sprites are hidden, this normally makes
        // charnumber equal currentRobot.
        for (int i = 0; i < robotSprites.Length; i++)
        {
           if(robotSprites[i].activeInHierarchy)
            {
                charnumber = i;
            }
        }
        // The character choice is saved only when the robot is owned, that is, when the buy button
        // is hidden. prev_robot and the PlayLevel flag are written either way.
        if (!buyButton.activeInHierarchy)
        {
            PlayerPrefs.SetInt(MyGameConstants.characterPrefs, charnumber);
        }
        PlayerPrefs.SetInt(MyGameConstants.prev_robot, currentRobot);
        MyGameConstants.PlayLevel = true;
        Resources.UnloadUnusedAssets();
        Menus_Script_Handler.msh.playButton();

    }
 
    public void BackClicked()
    {
        SoundManager_Script._instance.buttonClickSound();
        // Clears both level flags before going back to the main menu.
        MyGameConstants.isWatchVideoLevel = false;
        MyGameConstants.PlayLevel = false;
        Menus_Script_Handler.msh.main_menu_screen.SetActive(true);
        gameObject.SetActive(false);
    }
 
    public void HideUnlockAllButton()
    {
        // Hides the button only when all five flags are 1. Nothing in this class shows it again.
        if (PlayerPrefs.GetInt(MyGameConstants.robot1, 0) == 1 && PlayerPrefs.GetInt(MyGameConstants.robot2, 0) == 1 && PlayerPrefs.GetInt(MyGameConstants.robot3, 0) == 1 &&
            PlayerPrefs.GetInt(MyGameConstants.robot4, 0) == 1 && PlayerPrefs.GetInt(MyGameConstants.robot5, 0) == 1)
        {
            unloackAllButton.SetActive(false);
        }
    }
 
    public void unlockAllButtonClicked()
    {
        SoundManager_Script._instance.buttonClickSound();
        string id = unlockAllRobots;
        Debug.Log("Going to Purchase " + id);
        // Passes this object as the purchase receiver, so the result comes back to
        // PurchaseSuccessful or PurchaseFailed.
        PELDERIXInAppPurchases.PurchaseItem(id, this);
     
    }
 
    public void PurchaseSuccessful(string id)
    {
        // Other product ids are ignored. A match sets all five unlock flags and then refreshes
        // this screen and the shared store buttons.
        if (id.Equals(unlockAllRobots))
        {
            PlayerPrefs.SetInt(MyGameConstants.robot1, 1);
            PlayerPrefs.SetInt(MyGameConstants.robot2, 1);
            PlayerPrefs.SetInt(MyGameConstants.robot3, 1);
            PlayerPrefs.SetInt(MyGameConstants.robot4, 1);
            PlayerPrefs.SetInt(MyGameConstants.robot5, 1);
 
            HideUnlockAllButton();
            SwitchButtons(currentRobot);
            InAppsPreferencesHandler.InappsInstance.StoreButtonChecker();
            Debug.Log("Unlock All Robots Purchased");
        }
    }
 
    public void PurchaseFailed(string id)
    {
        
    }
 
    public void watchVideoToGetCoins()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();
        SoundManager_Script._instance.buttonClickSound();
        // Sets the shared addCoins flag. The coins themselves arrive in AddCoinsForWatchVideo when
        // ConsoliAds raises its video-shown event.
        MyGameConstants.addCoins = true;
    }
 
    public void AddCoinsForWatchVideo()
    {
        Debug.Log("Adding Coins");
        // Adds 400 both to the spendable XP balance and to the running total of coins earned, so a
        // balance of 1000 becomes 1400.
        PlayerPrefs.SetInt(MyGameConstants.XP, PlayerPrefs.GetInt(MyGameConstants.XP, 0) + 400);
        PlayerPrefs.SetInt(MyGameConstants.totalCoinsEarned, PlayerPrefs.GetInt(MyGameConstants.totalCoinsEarned, 0) + 400);
        SetTotalCoins();
    }
 
    void ManageArrowButtons()
    {
        rightArrow.SetActive(false);
        leftArrow.SetActive(false);
        // The right arrow shows for indexes 0 to 4 and the left arrow for 1 to 5, so index 0 shows
        // only right and index 5 shows only left.
        if (currentRobot == 0 || currentRobot == 1 || currentRobot == 2 || currentRobot == 3 || currentRobot == 4)
        {
            rightArrow.SetActive(true);
        }
        if (currentRobot == 1 || currentRobot == 2 || currentRobot == 3 || currentRobot == 4 || currentRobot == 5)
        {
            leftArrow.SetActive(true);
        }
    }
 
    /// <summary>
    /// Steps the index without a range check of its own. It relies on ManageArrowButtons having
    /// hidden the arrow at either end.
    /// </summary>
    public void ArrowClicked(bool isLeft)
    {
        SoundManager_Script._instance.buttonClickSound();
        if (isLeft)
        {
            currentRobot--;
            Debug.Log(currentRobot);
        }
        else
        {
            currentRobot++;
            Debug.Log(currentRobot);
        }
        HideAllRobots();
        ShowDetailsofRobot(currentRobot);
        SwitchButtons(currentRobot);
        ManageArrowButtons();
    }
 
    /// <summary>
    /// Picks a robot tier from the cached balance using fixed thresholds rather than costDetails:
    /// 2200, 3100, 5000, 6200 and 7400 map to robots 1 to 5. For example, 5500 coins gives 3, which
    /// means three right steps.
    /// </summary>
    public void OntoSpecificCharacter()
    {
        int specificCharacter = 0;
        if(totalCoins >= 2200 && totalCoins < 3100)
        {
            specificCharacter = 1;
        }
        else if(totalCoins >= 3100 && totalCoins < 5000)
        {
            specificCharacter = 2;
        }
        else if (totalCoins >= 5000 && totalCoins < 6200)
        {
            specificCharacter = 3;
        }
        else if(totalCoins >= 6200 && totalCoins < 7400)
        {
            specificCharacter = 4;
        }
        else if(totalCoins >= 7400)
        {
            specificCharacter = 5;
        }
        else
        {
            specificCharacter = 0;
        }
 
        // Steps are counted from the current robot, not from 0. Each step replays a full arrow
        // click, sound included, so the display and arrows stay in step.
        for(int i = 0; i < specificCharacter; i++)
        {
            ArrowClicked(false);
        }
    }
    void HideAllRobots()
    {
        for (int i = 0; i < robotSprites.Length; i++)
        {
            robotSprites[i].SetActive(false);
        }
    }
 
    public void BuyClicked()
    {
        SoundManager_Script._instance.buttonClickSound();
        confirmationDialogue.SetActive(true);
        // Hands the tutorial animation from buy to yes. The buy button's scale is fixed at 0.8
        // after stopping, so it doesn't keep a mid-animation size.
        if (isShowingTutorial)
        {
            buyButton.GetComponent<Animation>().Stop();
            buyButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            yesButton.GetComponent<Animation>().Play();
        }
    }
 
    public void YesClicked()
    {
        SoundManager_Script._instance.buttonClickSound();
        confirmationDialogue.SetActive(false);
        // Tutorial branch: no coins are checked or charged and no unlock flag is written; only the
        // success dialogue and the next animation are shown.
        if (isShowingTutorial)
        {
            SetTotalCoins();
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            purchaseSuccessfulDialogue.SetActive(true);
            yesButton.GetComponent<Animation>().Stop();
            yesButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            okButton.GetComponent<Animation>().Play();
        }
        else if (PlayerPrefs.GetInt(MyGameConstants.XP, 0) >= costDetails[currentRobot])
        {
            // Robot 0 matches none of these branches, so no flag changes for it, but the price
            // below is still deducted.
            if (currentRobot == 1)
            {
                PlayerPrefs.SetInt(MyGameConstants.robot1, 1);
            }
            else if (currentRobot == 2)
            {
                PlayerPrefs.SetInt(MyGameConstants.robot2, 1);
            }
            else if (currentRobot == 3)
            {
                PlayerPrefs.SetInt(MyGameConstants.robot3, 1);
            }
            else if (currentRobot == 4)
            {
                PlayerPrefs.SetInt(MyGameConstants.robot4, 1);
            }
            else if (currentRobot == 5)
            {
                PlayerPrefs.SetInt(MyGameConstants.robot5, 1);
            }
            // Deducted after the flag is set, so the refresh shows the robot as owned. For
            // example, 3000 coins against a price of 2500 leaves 500.
            PlayerPrefs.SetInt(MyGameConstants.XP, PlayerPrefs.GetInt(MyGameConstants.XP, 0) - costDetails[currentRobot]);
            SetTotalCoins();
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            purchaseSuccessfulDialogue.SetActive(true);
        }
        else
        {
            notEnoughCoinsDialogue.SetActive(true);
        }
    }
 
    public void NoClicked()
    {
        SoundManager_Script._instance.buttonClickSound();
        confirmationDialogue.SetActive(false);
    }
 
    /// <summary>
    /// The argument picks which dialogue to close. At the end of the tutorial, interactivity comes
    /// back and the screen is redrawn in the same order as OnEnable.
    /// </summary>
    public void OkButtonClicked(bool isNotEnoughCoinsDialogue)
    {
        SoundManager_Script._instance.buttonClickSound();
        if (isNotEnoughCoinsDialogue)
        {
            notEnoughCoinsDialogue.SetActive(false);
        }
        else
        {
            purchaseSuccessfulDialogue.SetActive(false);
        }
        if (isShowingTutorial)
        {
            SetButtonInteractAbles(true);
            isShowingTutorial = false;
            okButton.GetComponent<Animation>().Stop();
            okButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            HideAllRobots();
            SetTotalCoins();
            ShowDetailsofRobot(currentRobot);
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            ManageArrowButtons();
        }
    }
}
