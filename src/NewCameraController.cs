/*
 * Pans this object with a one-finger drag: on each frame where the first touch has moved, the
 * local x and y shift against the drag and z is set to zero.
 */
using UnityEngine;
 
public class NewCameraController : MonoBehaviour
{
    public GameObject LeftObstacle;
    public GameObject RightObstacle;
    public GameObject StartingPoint, EndingPoint;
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
                Vector2 deltaPostion = Input.GetTouch(0).deltaPosition;
                // The -0.2 factor inverts and scales the drag, so a 50-pixel drag to the right
                // moves the object 10 units left.
                transform.localPosition = new Vector3(transform.localPosition.x + deltaPostion.x * -0.2f, transform.localPosition.y + deltaPostion.y * -0.2f, 0);
            }
        }
    }
}
