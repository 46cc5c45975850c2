// Stand-in for the map marker and minimap kits: not the kits, only the members the game's scripts
// call and the state that the map would draw.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
    public bool isHidden;

    public void hide()
    {
        isHidden = true;
    }
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool hasIcon = true;

    /// <summary>Removes the item's icon from the minimap; works while the object is inactive.</summary>
    public void DestroyItem(bool inmediate)
    {
        hasIcon = false;
    }
}
