/*
 * Sets the gameplay handler's Danger flag when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class DangerArea : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Gameplay_Script_Handler.gsh.Danger = true;
        }
    }
}
