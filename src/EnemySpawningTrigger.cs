/*
 * Activates every listed enemy when a Player-tagged collider enters, then hides this trigger's map
 * marker, deactivates it and removes its minimap item.
 */
using UnityEngine;

public class EnemySpawningTrigger : MonoBehaviour
{
    public GameObject[] Enemies;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            foreach (GameObject item in Enemies)
            {
                item.SetActive(true);
            }

            gameObject.GetComponent<MapMarker>().hide();
            // Deactivating stops further trigger calls, so the enemies spawn once.
            gameObject.SetActive(false);
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        }
    }
}
