/*
 * Keeps the camera on the target each frame, 4 units higher and 10 back.
 */
using UnityEngine;

public class Cam : MonoBehaviour
{
    public Transform target;
    public Vector2 offset;

    void LateUpdate()
    {
        transform.position = new Vector3 (target.position.x, target.position.y + 4, target.position.z - 10);
    }
}
