/*
 * Pans this object with a one-finger drag, but only while a physics line cast from StartingPoint
 * to EndingPoint hits a collider. The hit collider's tag picks the move: "left", "right", "up" and
 * "down" jump the object by 100 units, and any other tag lets the drag pan it. If the line hits
 * nothing, the drag is ignored for that frame.
 */
using UnityEngine;
 
public class NewCameraControllerInMaking : MonoBehaviour
{
    public GameObject StartingPoint, EndingPoint;
    /// <summary>
    /// Filled by the line cast with the collider it hit.
    /// </summary>
    RaycastHit hitInfo;
    // Use this for initialization
    void Start()
    {
 
    }
 
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Debug.LogError("1UPdate");
                Vector2 deltaPostion = Input.GetTouch(0).deltaPosition;
                // Linecast reports the first collider between the two points, so that collider
                // alone decides the move.
                if (Physics.Linecast(StartingPoint.transform.position, EndingPoint.transform.position, out hitInfo))
                {
                    Debug.LogError("2UPdate");
                    Debug.DrawLine(StartingPoint.transform.position, EndingPoint.transform.position, Color.red);
                    if (hitInfo.collider.CompareTag("left"))
                    {
                        Debug.LogError("Left");
                        // A tagged jump also zeroes the other axis: "left" and "right" set y to 0,
                        // and "up" and "down" set x to 0.
                        transform.localPosition = new Vector3(transform.localPosition.x + 100, 0, 0);
                    }
                    else if (hitInfo.collider.CompareTag("right"))
                    {
                        Debug.LogError("Right");
                        transform.localPosition = new Vector3(transform.localPosition.x -100, 0, 0);
                    }
                    else if (hitInfo.collider.CompareTag("up"))
                    {
                        Debug.LogError("Up");
                        transform.localPosition = new Vector3(0, transform.localPosition.y - 100, 0);
                    }
                    else if (hitInfo.collider.CompareTag("down"))
                    {
                        Debug.LogError("Down");
                        transform.localPosition = new Vector3(0, transform.localPosition.y + 100, 0);
                    }
                    else
                    {
                        // Pans more slowly than the plain controller: a 50-pixel drag moves the
                        // object 4 units the other way.
                        transform.localPosition = new Vector3(transform.localPosition.x + deltaPostion.x * -0.08f, transform.localPosition.y + deltaPostion.y * -0.08f, 0);
                        Debug.LogError("UPdate");
                    }
                }
                
            }
        }
    }
}
