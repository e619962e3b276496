/*
 * Turns the object about rotationAxis by rotationSpeed degrees per second, each frame.
 */
using UnityEngine;

public class RotateBody : MonoBehaviour
{
    public float rotationSpeed;
    public Vector3 rotationAxis;

    void Update()
    {
        transform.Rotate(rotationAxis, rotationSpeed * Time.deltaTime);
    }
}
