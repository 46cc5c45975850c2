/*
 * Activates the child whose index equals the saved character number when the object wakes.
 */
using UnityEngine;

public class GenericCutsceneCharacter : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		this.gameObject.transform.GetChild (PlayerPrefs.GetInt (MyGameConstants.characterPrefs)).gameObject.SetActive(true);
	}
	

}
