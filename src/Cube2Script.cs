/*
 * Each frame casts a ray down from the cube, draws it in cyan in the Scene view, and sets
 * cube2Parked to whether it hits a ParkFront collider while the game continues.
 */
using UnityEngine;

public class Cube2Script : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    
    void Start() { }

    void Update()
    {

        if (Physics.Raycast(transform.position, Vector3.down, out hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.cyan);
            if (!Constants.isGameOver && hit.collider.tag == "ParkFront")
            {
                Constants.cube2Parked = true;
            }
            else
            {
                Constants.cube2Parked = false;
            }
        }
    }
}
