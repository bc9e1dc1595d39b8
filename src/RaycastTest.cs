/*
 * Each physics step casts a 100-unit ray forward and draws it in red; on a hit it logs and draws
 * the surface normal in magenta.
 */
using UnityEngine;

public class RaycastTest : MonoBehaviour
{
    public RaycastHit hit;

    void FixedUpdate()
    {
        Debug.DrawRay(transform.position, transform.forward * 100, Color.red);
        if (Physics.Raycast(transform.position, transform.forward, out hit, 100))
        {
            print("hit");
            Debug.DrawRay(hit.point, hit.normal * 100, Color.magenta);
            
        }
    }
}
