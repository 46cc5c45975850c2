/*
 * Starting from Start, every four seconds it fetches the gun's shooter weapon into the shared
 * gameplay handler and has the player's ammo manager reload that weapon.
 */
using System.Collections;
using UnityEngine;
 
public class ReloaderScript : MonoBehaviour
{
 
    void Start()
    {
        StartCoroutine(ReloadWeaponAuto());
    }
    IEnumerator ReloadWeaponAuto()
    {
        yield return new WaitForSeconds(4);
        Gameplay_Script_Handler.gsh.Weapon = Gameplay_Script_Handler.gsh.Gun.GetComponentInChildren<vShooterWeapon>();
        Gameplay_Script_Handler.gsh.ShooterThirdPerson.GetComponent<vAmmoManager>().ReloadWeapon(Gameplay_Script_Handler.gsh.Weapon);
        Debug.Log("Weapon");
        // The coroutine restarts itself, so the cycle repeats until the object is deactivated or
        // destroyed.
        StartCoroutine(ReloadWeaponAuto());
    }
}
