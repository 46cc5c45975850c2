using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
/// <summary>
/// Singleton store helper kept alive across scene loads; coin totals live in PlayerPrefs under
/// "totalCoins_Earned", not in the private field.
/// </summary>
public class MyStoreHandler : MonoBehaviour
{
    //#############################################################################################
    //# Total Coins that User has earned/ Purchased/ As a Reward
    //#############################################################################################
    private int totalCoins;
 
 
 
    // #############################################################################################
    // # Rewards in numbers given for completing each level of Campaign Mode
    // #############################################################################################
    [Header("######### Rewards per Level #########")]
    public int[] totalRewardsPerLevel;
    /// <summary>
    /// Indexed by product number; buyProduct and returnCostOfProduct expect 0 to Length-1, anything
    /// else throws.
    /// </summary>
    [Header("######### Cost of Product #########")]
    public int[] costOfProduct;
 
 
 
    // ##################################################################################################################################
    //  # Rewards in numbers(coins) given while in My Store, if user is watching a rewarded Ad Video:
    //  ##################################################################################################################################
    [Header("######### Video Ads Rewards and Coins Packs #########")]
    [SerializeField]
    private bool inMyStoreRewardedAds;
    /// <summary>
    /// Added to the saved total per watched video, and only while the store is open
    /// (inMyStoreRewardedAds true).
    /// </summary>
    public int videoReward;
    public int firstPack;
    public int secondPack;
    public int thirdPack;
    // ################################# * EO Rewarding User ** #############################################
 
 
 
    // ####################################################################################
    // # Used to link buttons to the object that is currently being used.
    // ####################################################################################
    [Header("######### Store Related Buttons #########")]
    public GameObject RemoveAdsButton;
    public GameObject unlockAllButton;
    public GameObject inAppSheet;
    [Header("######### PELDERIX-INAPPS Script Reference #########")]
    public static MyStoreHandler myStoreInstance;                       // Singleton Pattern Using to keep refrence over all objects.
 
    /// <summary>
    /// The first instance wins; a later duplicate destroys its own object. DontDestroyOnLoad still
    /// runs on that object, but Destroy takes effect at frame end, so the copy does not survive.
    /// </summary>
    private void Awake()
    {
        if (myStoreInstance == null)
        {
            myStoreInstance = this;
        }
        else if (myStoreInstance != this)
        {
            Destroy(gameObject);
        }
 
        DontDestroyOnLoad(gameObject);
       
    }
    void OnEnable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted2;
    }
 
    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted2;
    }
 
    // Use this for initialization
    void Start()
    {
        
        // A missing key reads as 0, so the Remove Ads button shows until "RemoveAds" is saved as
        // exactly 1.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdsButton.SetActive(false);
        }
        else
        {
            RemoveAdsButton.SetActive(true);
        }
    }
    /// <summary>
    /// Opens the window in which rewarded videos pay videoReward; disableStore closes it again.
    /// </summary>
    public void initStore()                             // Initiating My Store by activating rewarded Ads inside the store.
    {
        inMyStoreRewardedAds = true;
    }
    /// <summary>
    /// Reads the saved key each time, so it reflects the latest setTotalCoins even across
    /// instances; returns 0 before any save.
    /// </summary>
    public int getTotalCoins()
    {
        return PlayerPrefs.GetInt("totalCoins_Earned");
    }
    public void disableStore()                          // closing My Store by deactivating rewarded Ads inside the store.
    {
        inMyStoreRewardedAds = false;
    }
    //############################################################################ ############################################################################
    // # Total Coins to be saved here:
    //############################################################################ ############################################################################
    public void setTotalCoins(int coins)                                        //// ------------ Adding Coins Earned upon Ad completing to Total Coins.
    {
        totalCoins = coins;
        PlayerPrefs.SetInt("totalCoins_Earned", totalCoins);        /// ------------ Finally saving earned total!
    }
    //############################################################################ ############################################################################
    // # Total Coins to be Assigned here:
    //############################################################################ ############################################################################
    public int assignCoinsPerLevel(int levelNumber)
    {
        // No bounds check: levelNumber must be a valid index into totalRewardsPerLevel.
        return totalRewardsPerLevel[levelNumber];
    }
    private bool returnCheckTotalCoinsForProduct(int productNumber)
    {
        // Equal counts as affordable: 500 coins against a cost of 500 returns true.
        if (getTotalCoins() >= costOfProduct[productNumber])
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Only checks affordability; it deducts no coins and unlocks nothing.
    /// </summary>
    public bool buyProduct(int productNumber)
    {
        if (returnCheckTotalCoinsForProduct(productNumber))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public int returnCostOfProduct(int productNumber)
    {
        return costOfProduct[productNumber];
    }
 
    //############################################################################ ############################################################################
    // # Let's Start All About Ads :D 
    //##################################################################################################################################################
    //# Rewarded Ads Integration
    //##################################################################################################################################################
    public void showRewardedAd()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();
    }
   
    /// <summary>
    /// Ignored outside the store so videos watched elsewhere do not also pay the store reward.
    /// </summary>
    private void rewardedAdCompleted2()                                        //// Rewards User for a video watched in My Store.
    {
        if (inMyStoreRewardedAds)
        {
            myStoreInstance.setTotalCoins(getTotalCoins() + videoReward);
        }
    }
    //******************************************************************************************************************
    //##################################################################################################################################################
    //# In App Purchases - To Buy a Bundle of Coins:
    //##################################################################################################################################################
 
    public void buyInApp(int temp)
    {
     
    } //EO buyInApp
 
    //******************************************************************************************************************
 
    public void handlerIAPItem(string id)
    {
      
    }   // EO HandlerIAPItem
 
    //******************************************************************************************************************
    public void PurchaseSuccessful(string Id)
    {
       
    }
 
    //#############################################################################################
 
    public void RestoreButtonClick()
    {
      
    }
    //#############################################################################################   
    public void PurchaseFailed(string Id)
    {
        
    }
}
