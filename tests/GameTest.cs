using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in and PlayerPrefs are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install would: a clean engine, empty PlayerPrefs, no character
/// chosen, and the example's scenes under their build indices.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        MyGameConstants.PlayLevel = false;
        Scenes.Register();
    }

    /// <summary>Loads the scene and runs one step, so its Start messages have run.</summary>
    protected static void Load(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
        Engine.Step();
    }

    /// <summary>A level is reached from the menu, whose sound manager it keeps.</summary>
    protected static Gameplay_Script_Handler Level(int number)
    {
        PlayerPrefs.SetInt(MyGameConstants.currentLevelPref, number);
        Load(1);
        Load(2);
        return Gameplay_Script_Handler.gsh;
    }

    protected static void Touch(Component trigger) =>
        trigger.gameObject.SendMessage("OnTriggerEnter", Gameplay_Script_Handler.gsh.ShooterThirdPerson.GetComponent<Collider>());

    /// <summary>The sound manager's child source: 0 music, 2 clicks, 3 level results, 4 effects.</summary>
    protected static AudioSource Source(int child) =>
        SoundManager_Script._instance.transform.GetChild(child).GetComponent<AudioSource>();
}
