/*
 * Activates the parachute model whose index matches the saved character setting when the object
 * wakes.
 */
using UnityEngine;

public class LandingParachuteChar : MonoBehaviour {

	public GameObject[] ParachuteChar;


	public int characternumb;


	void Awake () 
	{
			
		characternumb = PlayerPrefs.GetInt (MyGameConstants.characterPrefs);

		ParachuteChar [characternumb].SetActive (true);

	}
		
}
