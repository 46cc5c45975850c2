/*
 * Handles level-two pickups. When a Player-tagged collider enters, a pickup whose object name
 * matches one of five names raises the shared collection count on the gameplay handler, calls its
 * TotalCountCheck, plays a sound and the counter animation, removes its map markers and
 * deactivates itself. The counter label is then rewritten as count over 8 on every Player entry,
 * even when the name matched none.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2Props : MonoBehaviour {

	public GameObject SoundManager;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Player")) 
		{
			Debug.Log ("Maananaa Out");

			// Branches are chosen by exact GameObject name, so a renamed instance, including the
			// "(Manna)" suffix, no longer counts.
			if (this.gameObject.name.Equals ("Shield_PickUp"))
			{

				// The count lives on Gameplay_Script_Handler.gsh, so all pickups in the scene
				// share one total, and it is raised before TotalCountCheck runs.
				Gameplay_Script_Handler.gsh.Level2CollectionProps = Gameplay_Script_Handler.gsh.Level2CollectionProps + 1;
				Gameplay_Script_Handler.gsh.TotalCountCheck ();
				SoundManager.GetComponent<AudioSource> ().Play ();
				Gameplay_Script_Handler.gsh.PickupCounter.GetComponent<Animation> ().Play ();
				this.gameObject.GetComponent<MapMarker> ().isActive = false;
				this.gameObject.GetComponent<MapMarker> ().hide ();
				this.gameObject.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
				// Deactivating the object last stops further trigger events on it, so each pickup
				// counts once.
				this.gameObject.SetActive (false);

				}

				else if (this.gameObject.name.Equals ("EnergyDrink_PickUp(Manna)"))
				{
					Debug.Log ("Manna");
					Gameplay_Script_Handler.gsh.Level2CollectionProps = Gameplay_Script_Handler.gsh.Level2CollectionProps + 1;
					Gameplay_Script_Handler.gsh.TotalCountCheck ();
					SoundManager.GetComponent<AudioSource> ().Play ();
					Gameplay_Script_Handler.gsh.PickupCounter.GetComponent<Animation> ().Play ();
					this.gameObject.GetComponent<MapMarker> ().isActive = false;
					this.gameObject.GetComponent<MapMarker> ().hide ();
					this.gameObject.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
					this.gameObject.SetActive (false);
				}

				else if (this.gameObject.name.Equals ("Health_PickUp"))
				{
					Gameplay_Script_Handler.gsh.Level2CollectionProps = Gameplay_Script_Handler.gsh.Level2CollectionProps + 1;
					Gameplay_Script_Handler.gsh.TotalCountCheck ();
					SoundManager.GetComponent<AudioSource> ().Play ();
					Gameplay_Script_Handler.gsh.PickupCounter.GetComponent<Animation> ().Play ();
					this.gameObject.GetComponent<MapMarker> ().isActive = false;
					this.gameObject.GetComponent<MapMarker> ().hide ();
					this.gameObject.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
					this.gameObject.SetActive (false);

				}


				else if (this.gameObject.name.Equals ("vAssaultRifle"))
				{
					Gameplay_Script_Handler.gsh.Level2CollectionProps = Gameplay_Script_Handler.gsh.Level2CollectionProps + 1;
					Gameplay_Script_Handler.gsh.TotalCountCheck ();
					SoundManager.GetComponent<AudioSource> ().Play ();
					Gameplay_Script_Handler.gsh.PickupCounter.GetComponent<Animation> ().Play ();
					this.gameObject.GetComponent<MapMarker> ().isActive = false;
					this.gameObject.GetComponent<MapMarker> ().hide ();
					this.gameObject.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
					this.gameObject.SetActive (false);
				}

				else if (this.gameObject.name.Equals ("Rifle_NoInventory"))
				{
					Gameplay_Script_Handler.gsh.Level2CollectionProps = Gameplay_Script_Handler.gsh.Level2CollectionProps + 1;
					Gameplay_Script_Handler.gsh.TotalCountCheck ();
					SoundManager.GetComponent<AudioSource> ().Play ();
					Gameplay_Script_Handler.gsh.PickupCounter.GetComponent<Animation> ().Play ();
					this.gameObject.GetComponent<MapMarker> ().isActive = false;
					this.gameObject.GetComponent<MapMarker> ().hide ();
					this.gameObject.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
					this.gameObject.SetActive (false);
				}
			// The total is fixed text; with 3 collected the label reads "3/ 8".
			Gameplay_Script_Handler.gsh.PickupCounter.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = Gameplay_Script_Handler.gsh.Level2CollectionProps +  "/ 8";
		}

		
	}
}
