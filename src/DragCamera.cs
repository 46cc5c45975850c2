using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Moves objectToDrag by the drag, on x and y, scaled by senstivity.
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
        objectToDrag.transform.localPosition = new Vector3(objectToDrag.transform.localPosition.x + eventData.delta.x * senstivity, objectToDrag.transform.localPosition.y + eventData.delta.y * senstivity, 0);
    }
}
