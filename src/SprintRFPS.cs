/*
 * Toggles the shared sprint flag when the pointer enters this object, unless the walk flag is set.
 * The image turns green while sprinting and white otherwise. The first toggle also calls
 * ButtonPressed on the EventTriggerHandler once.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class SprintRFPS : MonoBehaviour
{
    public bool once;
    public void OnMouseEnter()
    {
        if (!Gameplay_Script_Handler.gsh.IsWalk)
        {
            if (!once)
            {
                once = true;
                GetComponent<EventTriggerHandler>().ButtonPressed();
             
            }
            // Each entry flips the flag, so a second entry turns sprint off again.
            Gameplay_Script_Handler.gsh.IsSprintRFPs = !Gameplay_Script_Handler.gsh.IsSprintRFPs;
            if (Gameplay_Script_Handler.gsh.IsSprintRFPs)
            {
              
                gameObject.GetComponent<Image>().color = Color.green;
            }
            else if (!Gameplay_Script_Handler.gsh.IsSprintRFPs)
            {
               
                gameObject.GetComponent<Image>().color = Color.white;
            }
        }
    }
}
