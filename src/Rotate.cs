/*
 * Spins this object about its own up axis at 0.6 degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{

    void Start()
    {

    }

    void FixedUpdate() {
        transform.Rotate(Vector3.up * (0.6f * Time.deltaTime));

    }
}
