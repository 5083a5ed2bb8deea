/*
 * Each frame casts a ray down from the cube and sets cube4Parked to whether it hits a ParkBack
 * collider while the game is not over; a frame whose ray hits nothing keeps the previous value.
 */
using UnityEngine;

public class Cube4Script : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    
    void Start() { }
    
    void Update()
    {
        Physics.Raycast(transform.position, Vector3.down, out hit);
        Debug.DrawLine(transform.position, hit.point, Color.cyan);
        if (Physics.Raycast(transform.position, Vector3.down, out hit))
        {
            if (!Constants.isGameOver && hit.collider.tag == "ParkBack")
            {
                Constants.cube4Parked = true;
            }
            else
            {
                Constants.cube4Parked = false;
            }
        }
    }

}
