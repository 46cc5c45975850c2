/*
 * When a Player-tagged collider enters this trigger, calls DestroyItem(true) on this object's
 * bl_MiniMapItem.
 */
using invector.vItemManager;
using UnityEngine;
 
public class RemoveFromMap : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        }
    }
}
