/*
 * On each enable, runs a timed run of hints. Each hint sets the shared text from ButtonTexts and
 * shows it, with a ButtonController highlight for the first four, then hides them after 2.5 s,
 * mostly followed by a 1.5 s pause. The order is text 0 then 3 with controller 0, text 1 then 3
 * with controller 1, then texts 2 and 4 alone. About 21 seconds in, the object deactivates itself.
 * ButtonTexts needs at least five entries and ButtonController at least two.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class TutorialJoystickSprint : MonoBehaviour
{
    public GameObject[] ButtonController;
    public GameObject ControllerText;
    public string[] ButtonTexts;
 
   
    public void OnEnable()
    {
        // Deactivating the object stops this coroutine, and each enable starts the run again from
        // the first hint.
        StartCoroutine(TutorialHandler());
    }
 
    IEnumerator TutorialHandler()
    {
        ControllerText.GetComponent<Text>().text = ButtonTexts[0];
        ControllerText.SetActive(true);
        ButtonController[0].SetActive(true);
        yield return new WaitForSeconds(2.5f);
        ButtonController[0].SetActive(false);
        ControllerText.SetActive(false);
 
        yield return new WaitForSeconds(1.5f);
        ControllerText.GetComponent<Text>().text = ButtonTexts[3];
        ControllerText.SetActive(true);
        ButtonController[0].SetActive(true);
        yield return new WaitForSeconds(2.5f);
        ButtonController[0].SetActive(false);
        ControllerText.SetActive(false);
 
       
        // There is no 1.5 s pause here, so the first hint for controller 1 follows straight after
        // the previous hint.
        ControllerText.GetComponent<Text>().text = ButtonTexts[1];
        ControllerText.SetActive(true);
        ButtonController[1].SetActive(true);
        yield return new WaitForSeconds(2.5f);
        ButtonController[1].SetActive(false);
        ControllerText.SetActive(false);
 
        yield return new WaitForSeconds(1.5f);
        ControllerText.GetComponent<Text>().text = ButtonTexts[3];
        ControllerText.SetActive(true);
        ButtonController[1].SetActive(true);
        yield return new WaitForSeconds(2.5f);
        ButtonController[1].SetActive(false);
        ControllerText.SetActive(false);
 
        yield return new WaitForSeconds(1.5f);
        ControllerText.GetComponent<Text>().text = ButtonTexts[2];
        ControllerText.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        ControllerText.SetActive(false);
 
        yield return new WaitForSeconds(1.5f);
        ControllerText.GetComponent<Text>().text = ButtonTexts[4];
        ControllerText.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        ControllerText.SetActive(false);
 
        // Ends the tutorial by deactivating itself, so the next enable replays it from the start.
        gameObject.SetActive(false);
    }
}
