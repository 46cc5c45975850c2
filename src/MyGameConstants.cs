/*
 * Holds PlayerPrefs key names and a few static game flags, and reads or writes the saved cash
 * balance through those keys. getCash seeds a starting balance of 10 the first time, marked by the
 * defaultCash flag, while SetCash and AddCash write the cash key directly and leave the static
 * cash field unchanged.
 */
using UnityEngine;

public class MyGameConstants {

	public static string isFirstTime = "isFirstTime";
	public static string ratePref = "rateDialoug_show";
	public static string weaponsPref = "Weapons";
	public static string currentLevelPref = "SelectedLevelPrefs";
	public static string unlockedLevelPref = "UnlockedLevelsPrefs";
	public static string fxVolume="savedVolume";
	public static string musicVolume="savedMusicVolume";
	public static string healthFactor = "HealthmultiplyFactor";
	public static string gernadesQuantity="GernadesGiven";
	public static string cashPref="cashEarned";
	public static string defaultCash="DefaultCash";
	public static string GodMode="GodMode";
	public static string coins="coins";
	public static string XP = "XP";
	public static string totalCoinsEarned = "totalCoinsEarned";

	//Robot Selection 
	public static string RobotSelectionFirstTime="RobotSelectionFirstTime";
	public static string robot1=	"robot1";
	public static string robot2="robot2";
	public static string robot3="robot3";
	public static string robot4="robot4";
	public static string robot5="robot5";
	public static string characterSelection="characterSelection";
	public static string prev_robot="robot";
	public static string IsfirsttimeReward="IsfirsttimeReward";
	public static string DoubleDamage="DoubleDamage";

	public static int cash;
    public static int currentRobot;
    public static bool isWatchVideoLevel;
	public static bool PlayLevel;
	public static bool addCoins;

	public static string characterPrefs = "characterPrefs";

	public static int getCash()
	{
		// A missing defaultCash key reads as 0, so a fresh install takes the else branch once and
		// stores 10 cash.
		if (PlayerPrefs.GetInt (defaultCash, 0) == 1)
		{
			cash = PlayerPrefs.GetInt (cashPref);
			return cash;
		}
		else
		{
			PlayerPrefs.SetInt (defaultCash, 1);
			cash = 10;
			PlayerPrefs.SetInt (cashPref, cash);
			return cash;
		}

	}

	public static void SetCash(int cashParam)
	{
		PlayerPrefs.SetInt (cashPref, cashParam);
	}

	public static void AddCash(int cashParam)
	{
		// Adds to the stored value, which reads as 0 if absent; for example 10 plus 25 stores 35.
		PlayerPrefs.SetInt (cashPref, PlayerPrefs.GetInt (cashPref) + cashParam);
	}
}
