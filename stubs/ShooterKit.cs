// Stand-in for the third-person shooter kit the game is built on: not the kit, only the gun's
// ammunition and the reload that ReloaderScript calls.
using UnityEngine;

namespace invector.vItemManager
{
    // RemoveFromMap names this namespace and uses nothing of it.
}

public class vShooterWeapon : MonoBehaviour
{
    public int clipSize = 30;
    public int ammo;
}

public class vAmmoManager : MonoBehaviour
{
    /// <summary>Refills the weapon's clip.</summary>
    public void ReloadWeapon(vShooterWeapon weapon)
    {
        weapon.ammo = weapon.clipSize;
    }
}
