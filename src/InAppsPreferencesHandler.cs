/*
 * Keeps one persistent instance that disables store buttons whose items are already recorded in
 * PlayerPrefs or by the ads-removed check. Awake hands the static reference to the newest instance
 * and keeps it across scene loads, and Start then runs the check once.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppsPreferencesHandler : MonoBehaviour 
{


	public static InAppsPreferencesHandler InappsInstance = null;


	public GameObject[] StoreButtons;


	void Awake()
	{

		if (InappsInstance == null) 
		{
			InappsInstance = this;
		} 

		else if (InappsInstance != this) 
		{
			// The newest copy wins: the older instance's object is destroyed and the reference
			// moves to this one.
			Destroy (InappsInstance.gameObject);
			InappsInstance = this;
		}
		DontDestroyOnLoad(gameObject);
	}


	// Use this for initialization
	void Start () 
	{

		StoreButtonChecker ();

	}

	//CODE FOR BUTTONS THAT SHOULD BE DEACTIVATED

	public void StoreButtonChecker()
	{

		// Indices 0 to 5 are read below, so StoreButtons needs at least six entries; a stored flag
		// of 1 disables the matching button.
		if (PlayerPrefs.GetInt (MyGameConstants.GodMode, 0) == 1) 
		{
			StoreButtons[0].GetComponent<Button> ().interactable = false;
		}


		if (PlayerPrefs.GetInt (MyGameConstants.DoubleDamage, 0) == 1) 
		{
			StoreButtons[1].GetComponent<Button> ().interactable = false;
		}




		// The default of 1 applies when nothing is saved; e.g. a stored 10 against a level array
		// of length 10 disables index 2.
		if (PlayerPrefs.GetInt (MyGameConstants.unlockedLevelPref, 1) == Menus_Script_Handler.msh.level.Length) 
		{
			StoreButtons[2].GetComponent<Button> ().interactable = false;
		}



		if(ConsoliGSSUtills.areAdsRemoved())
		{
			StoreButtons[3].GetComponent<Button> ().interactable = false;
		}



		if (   PlayerPrefs.GetInt (MyGameConstants.robot1, 0) == 1
		    && PlayerPrefs.GetInt (MyGameConstants.robot2, 0) == 1
		    && PlayerPrefs.GetInt (MyGameConstants.robot3, 0) == 1
		    && PlayerPrefs.GetInt (MyGameConstants.robot4, 0) == 1
		    && PlayerPrefs.GetInt (MyGameConstants.robot5, 0) == 1 
		    ) 
		{
			StoreButtons[4].GetComponent<Button> ().interactable = false;
		}

		// Index 5 is disabled only when the all-levels test and the all-five-robots test both
		// hold.
		if (
			PlayerPrefs.GetInt (MyGameConstants.unlockedLevelPref, 1) == Menus_Script_Handler.msh.level.Length
			&& PlayerPrefs.GetInt (MyGameConstants.robot1, 0) == 1
			&& PlayerPrefs.GetInt (MyGameConstants.robot2, 0) == 1
			&& PlayerPrefs.GetInt (MyGameConstants.robot3, 0) == 1
			&& PlayerPrefs.GetInt (MyGameConstants.robot4, 0) == 1
			&& PlayerPrefs.GetInt (MyGameConstants.robot5, 0) == 1
			) 
		{
			StoreButtons[5].GetComponent<Button> ().interactable = false;
		}

	}

}
