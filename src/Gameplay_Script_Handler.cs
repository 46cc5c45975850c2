using System.Collections;
using UnityEngine;

/// <summary>
/// One per gameplay scene: the level being played, the objects the level scripts share, the Level 2
/// pickup count and the delayed level result.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour
{
    public static Gameplay_Script_Handler gsh;

    public int selectedLevel_Prefs;

    public GameObject PlantBombDialogue;
    public GameObject ShooterThirdPerson;
    public GameObject Gun;
    public vShooterWeapon Weapon;
    public GameObject PickupCounter;

    public int Level2CollectionProps;
    public bool Safer, Danger;
    public bool IsWalk, IsSprintRFPs;

    void Awake()
    {
        gsh = this;
        // Levels count from 1, as the unlocked count does.
        selectedLevel_Prefs = PlayerPrefs.GetInt(MyGameConstants.currentLevelPref, 1);
    }

    /// <summary>
    /// Level 2 is complete once all 8 pickups are counted.
    /// </summary>
    public void TotalCountCheck()
    {
        if (Level2CollectionProps == 8)
        {
            StartCoroutine(Delayed_LevelComplete());
        }
    }

    /// <summary>
    /// Saves the next level as unlocked, never lowering the count, and plays the complete sound.
    /// </summary>
    public IEnumerator Delayed_LevelComplete()
    {
        yield return new WaitForSeconds(2f);
        if (PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1) < selectedLevel_Prefs + 1)
        {
            PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, selectedLevel_Prefs + 1);
        }
        SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
    }

    public IEnumerator LevelFailDelayed()
    {
        yield return new WaitForSeconds(2f);
        SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
    }
}
