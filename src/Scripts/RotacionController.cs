/*
 * Spins the object about its z axis by spinSpeed degrees per second.
 */
using UnityEngine;

public class RotacionController : MonoBehaviour
{
    public int spinSpeed;

    private void FixedUpdate()
    {
        transform.Rotate(0, 0, spinSpeed * Time.deltaTime);
    }
}
