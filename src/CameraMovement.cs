using UnityEngine;

/// <summary>
/// Moves the camera between two markers at a constant speed while it keeps facing the excavator,
/// then disables itself on arrival.
/// </summary>
public class CameraMovement : MonoBehaviour
{
    public Transform startMarker;

    public Transform endMarker;


    public GameObject Excavator;

    private float startTime;

    private float journeyLength;

    public float speed = 1.0f;
    private float tempTime = 3.1f;

    void OnEnable()
    {

        print("Initialize the Camera Movement Script");

        // Progress is measured from this time, which is set each time the component is enabled,
        // so every journey starts from its own marker.
        startTime = Time.time;

        // If both markers share a position, this is zero and fracJourney becomes infinite or NaN.
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);

        print("Start Time : " + startTime);

        print("At Start In Camera Movement Script : " + Constants.isMainCam);
    }

    void Update()
    {
        if (Constants.isMainCam)
        {
            float distCovered = (Time.time - startTime) * speed;
            // Lerp clamps to [0,1]; for example, 10 units at speed 1 takes 10 seconds to arrive.
            float fracJourney = distCovered / journeyLength;


            transform.LookAt(Excavator.transform);
            transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
        }
        if (!Constants.isMainCam)
        {
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / journeyLength;


            transform.LookAt(Excavator.transform);
            transform.position = Vector3.Lerp(endMarker.position, startMarker.position, fracJourney);
        }
        // Vector3 == uses an approximate comparison, and the clamped Lerp lands exactly on the
        // marker, so this triggers once the journey completes. Only the marker the journey heads
        // for is checked, since the first frame sits on the one it leaves.
        if (!Constants.isMainCam && gameObject.transform.position == startMarker.transform.position)
        {
            gameObject.transform.rotation = startMarker.transform.rotation;
            gameObject.GetComponent<CameraMovement>().enabled = false;
            Constants.isMainCam = true;
        }
        // Arriving at the end sets the inside-view flags and flips isMainCam so the next run goes
        // back.
        if (Constants.isMainCam && gameObject.transform.position == endMarker.transform.position)
        {
            gameObject.transform.rotation = endMarker.transform.rotation;
            print("Camera Reached the Destination");
            gameObject.GetComponent<CameraMovement>().enabled = false;
            print("Disabled CameraMovement Script");
            Constants.CameraReachedIn = true;
            Constants.CameraOutSide = false;
            Constants.CameraInside = true;
            Constants.IsCameraMovement = false;
            Constants.CameraReachedOut = false;
            Constants.isMainCam = false;

        }
    }





}
