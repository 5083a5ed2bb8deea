/*
 * Each frame casts a ray straight down from the cube and sets cube1Parked to whether it lands on a
 * ParkFront collider while the game is not over; a miss leaves the flag unchanged.
 */
using UnityEngine;

public class Cube1Script : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    
    void Start() { }

    void Update()
    {
        Physics.Raycast(transform.position, Vector3.down, out hit);
        if (Physics.Raycast(transform.position, Vector3.down, out hit))
        {
            if (!Constants.isGameOver && hit.collider.tag == "ParkFront")
            {
                Constants.cube1Parked = true;
            }
            else
            {
                Constants.cube1Parked = false;
            }
        }
    }
}
