// Stand-in for the mobile control kit's event trigger: not the kit, it records the presses.
using UnityEngine;

public class EventTriggerHandler : MonoBehaviour
{
    public int presses;

    public void ButtonPressed()
    {
        presses++;
    }
}
