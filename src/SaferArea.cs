/*
 * Sets the gameplay handler's Safer flag when a Player-tagged collider enters; nothing here clears
 * it.
 */
using UnityEngine;
 
public class SaferArea : MonoBehaviour
{
 
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Gameplay_Script_Handler.gsh.Safer = true;
        }
    }
}
