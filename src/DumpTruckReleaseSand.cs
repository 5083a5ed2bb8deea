/*
 * Marks the bucket as resting on the truck when a collider named DetectingBucketHere touches it
 * while carrying sand, storing a point 6 units above that collider for the dump effect, and clears
 * the mark when any collision with the truck ends.
 */
using UnityEngine;

public class DumpTruckReleaseSand : MonoBehaviour
{
    public GameObject Bucket;

    void Start()
    {
    }

    void OnCollisionEnter(Collision col)
    {

        if (col.collider.name == "DetectingBucketHere" && !Constants.bucketIsOnTruck && Constants.bucketHasSand)
        {
            Constants.positionForSandStorm = new Vector3(col.collider.transform.position.x, col.collider.transform.position.y + 6, col.collider.transform.position.z);
            Constants.bucketIsOnTruck = true;
        }
    }

    void OnCollisionExit(Collision col)
    {
        if (Constants.bucketIsOnTruck)
        {
            Constants.bucketIsOnTruck = false;
            print("Bucket is NOT on truck anymore" + Constants.bucketIsOnTruck);

        }
    }
}
