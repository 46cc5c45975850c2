using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drag input reaches this handler but moves nothing; objectToDrag and senstivity are unread.
/// </summary>
public class DragCamera : MonoBehaviour, IDragHandler
{
    public GameObject objectToDrag;
    public float senstivity = 1.0f;
    // Use this for initialization
    void Start()
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }
}
