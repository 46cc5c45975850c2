/*
 * When a Player-tagged collider enters, a "case" object hides its arrow and starts the
 * level-complete coroutine, and a "map" object hides its own arrow. Then any object with this
 * script removes its markers and disables its collider and renderer.
 */
using UnityEngine;

public class MapAndBriefCaseHandler : MonoBehaviour 
{

	public GameObject ArrowBrief;
	public GameObject ArrowMap;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals ("Player"))
		{
			if (this.gameObject.name.Equals ("case"))

			{
				ArrowBrief.SetActive (false);
				StartCoroutine (Gameplay_Script_Handler.gsh.Delayed_LevelComplete ());
			} 
			else if (this.gameObject.name.Equals ("map"))

			{
				ArrowMap.SetActive (false);
			}

			this.GetComponent<MapMarker> ().isActive = false;
			this.GetComponent<MapMarker> ().hide ();
			this.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
			this.GetComponent<BoxCollider> ().enabled = false;
			this.GetComponent<MeshRenderer> ().enabled = false;
		}

	}

}
