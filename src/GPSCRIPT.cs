/*
 * Start deactivates the four assigned third-person and canvas objects, so each one begins hidden
 * when the scene starts.
 */
using UnityEngine;

public class GPSCRIPT : MonoBehaviour {

	public GameObject ThirdPersonCam;
	public GameObject UI3rdPerson;
	public GameObject ThirdpersonPlayer;
	public GameObject CFcanvas;
	
	void Start()
	{
		ThirdPersonCam.SetActive(false);
		UI3rdPerson.SetActive(false);
		ThirdpersonPlayer.SetActive(false);
		CFcanvas.SetActive(false);
	}
}
