/*
 * While F is held, swaps Camera1 for Camera2, hides the canvas and swings this object around
 * RotationAxis, playing the creak on porte only once.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
    public GameObject RotationAxis;
    public int RotationVts = 30;
    public GameObject porte;
    public AudioClip PorteKiGrince;
    public bool OpenOneTime = true;
    public GameObject Camera1;
    public GameObject Camera2;
    public GameObject canvas;
    void Update()
    {
        if (Input.GetKey(KeyCode.F))
        {
            Camera1.SetActive(false);
            canvas.SetActive(false);
            Camera2.SetActive(true);
            if (OpenOneTime)
            {porte.GetComponent<AudioSource>().PlayOneShot(PorteKiGrince);
                OpenOneTime = false;            }
            
            // Degrees per second: the default 30 at 60 fps turns 0.5 degrees per frame.
            transform.RotateAround(RotationAxis.transform.position, Vector3.up, RotationVts * Time.deltaTime);
        }
    }
}
