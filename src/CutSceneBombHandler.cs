/*
 * Plays a timed bomb cut scene each time this object is enabled, branching on level 4 or 10 from
 * the shared gameplay handler. One coroutine animates the chosen commando and turns on the blast
 * camera. Level 4 then shows dialogue and moves the shooter before the blast and the level result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneBombHandler : MonoBehaviour
{
    public GameObject ArmyCommando, ParticlesBlast, MainCamBlast, DummyPosition, RunPosition;
    public GameObject[] Level4Chars, Level10Chars;
    void OnEnable()
    {
        StartCoroutine(BombHandler());
    }

    IEnumerator BombHandler()
    {
        // Levels other than 4 and 10 keep the Inspector-assigned ArmyCommando; otherwise the saved
        // character index picks from that level's array.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 4)
            ArmyCommando = Level4Chars[PlayerPrefs.GetInt(MyGameConstants.characterPrefs)];
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 10)
            ArmyCommando = Level10Chars[PlayerPrefs.GetInt(MyGameConstants.characterPrefs)];

        ArmyCommando.SetActive(true);
        ArmyCommando.GetComponent<Animation>().CrossFade("Planting Bomb");

        // With 3.2 s planting, 3.4 s on the device and 0.01 s after hiding, the blast camera turns
        // on about 6.61 s after enabling.
        yield return new WaitForSeconds(3.2f);

        ArmyCommando.transform.position = DummyPosition.transform.position;
        ArmyCommando.transform.rotation = DummyPosition.transform.rotation;
        ArmyCommando.GetComponent<Animation>().CrossFade("Using Device");

        yield return new WaitForSeconds(3.4f);

        ArmyCommando.SetActive(false);

        yield return new WaitForSeconds(0.01f);

        MainCamBlast.SetActive(true);

        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 4)
        {
            Gameplay_Script_Handler.gsh.PlantBombDialogue.SetActive(true);

            yield return new WaitForSeconds(2f);
            Gameplay_Script_Handler.gsh.PlantBombDialogue.SetActive(false);

            Gameplay_Script_Handler.gsh.ShooterThirdPerson.transform.position = RunPosition.transform.position;
            Gameplay_Script_Handler.gsh.ShooterThirdPerson.transform.rotation = RunPosition.transform.rotation;

            yield return new WaitForSeconds(0.5f);

            MainCamBlast.SetActive(false);

            // The level 4 blast comes at 6.61 + 2 + 0.5 + 8 = 17.11 s after enabling.
            yield return new WaitForSeconds(8f);

            ParticlesBlast.SetActive(true);

            // Only a true Safer completes the level; every other case, Danger included, fails it.
            if (Gameplay_Script_Handler.gsh.Safer)
                StartCoroutine(Gameplay_Script_Handler.gsh.Delayed_LevelComplete());
            else if (Gameplay_Script_Handler.gsh.Danger)
                StartCoroutine(Gameplay_Script_Handler.gsh.LevelFailDelayed());
            else
                StartCoroutine(Gameplay_Script_Handler.gsh.LevelFailDelayed());
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 10)
        {
            // Level 10 blasts and completes at once, and its blast camera stays on.
            ParticlesBlast.SetActive(true);

            StartCoroutine(Gameplay_Script_Handler.gsh.Delayed_LevelComplete());
        }
    }
}
