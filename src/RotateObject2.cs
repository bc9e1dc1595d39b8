/*
 * Spins the object about its local back axis; Start overrides speed to 130 degrees per second.
 */
using UnityEngine;

public class RotateObject2 : MonoBehaviour
{
    public float speed;

    public void Start()
    {
        speed = 130;
    }

    public void Update()
    {
        transform.Rotate(Vector3.back * speed * Time.deltaTime);
    }
}
