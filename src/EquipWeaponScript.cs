/*
 * On a Player-tagged trigger entry, swaps the action buttons for the shoot buttons, hides the
 * particles and clears this object's map markers.
 */
using UnityEngine;

public class EquipWeaponScript : MonoBehaviour {

	public GameObject ShootButtons;
	public GameObject ActionButtons;
	public GameObject Particles;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			this.ActionButtons.SetActive(false);
			this.ShootButtons.SetActive(true);
			Particles.SetActive(false);
			// This object must carry both MapMarker and bl_MiniMapItem components.
			gameObject.GetComponent<MapMarker>().isActive = false;
			gameObject.GetComponent<MapMarker>().hide();
			gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
		}
	}
}
