/*
 * Each frame casts a ray down from the cube and sets cube3Parked to whether it hits a collider
 * tagged ParkBack while the game is not over, logging the tag when parked; a miss keeps the
 * previous value.
 */
using UnityEngine;

public class Cube3Script : MonoBehaviour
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
                Debug.Log("Hit Collider Tag is " + hit.collider.tag);
                Constants.cube3Parked = true;
            }
            else
            {
                Constants.cube3Parked = false;
            }
        }
    }

}
