/*
 * Turns touch swipes into excavator motion. OnGUI lays out four screen zones, and Update calls
 * Swipe each frame. Swipe finds the zone each touch lies in and, while the finger is held away
 * from where it went down, rotates the root joint, arm joint or bucket about their x axes, or
 * drives and turns the whole machine. Each direction of each zone has a flag in the shared
 * Constants class; it is set on the first frame of movement, which also tilts that zone's gear
 * object by 10 degrees, and cleared with the opposite tilt when the touch ends or the only touch
 * is elsewhere. Constants also carries allow flags, reset in Start, and collision, wall and truck
 * flags that block some moves.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The drive zone moves and turns this component's own transform, while the joint fields point at
/// the parts the other three zones rotate.
/// </summary>
public class ExcavatorMovement : MonoBehaviour
{
    public GameObject bucket;
    public GameObject joint2;
    public GameObject rootJoint;
    public GameObject UpperJoint;
    public Texture2D textureToDisplay;
    
    public float rotationSpeed =0.5f;
    private Rigidbody rb;
    
    public GameObject ExcavatorSound;


    
/// <summary>
/// Gear to Gear4 belong to the root, arm, bucket and drive zones in that order. Each is turned 10
/// degrees when a direction starts and back by the same amount when it stops, so at rest it sits at
/// its scene angle.
/// </summary>
public GameObject Gear;
public GameObject Gear2;
 public GameObject Gear3;
public GameObject Gear4;

    public Camera MainCam;
    public Camera GearCam;

    private Rect rootJointZone;
    private Rect armZone;
    private Rect bucketZone;
    private Rect driveZone;

    /// <summary>
    /// Start point of the current swipe, one per zone: index 0 root joint, 1 arm, 2 bucket, 3
    /// drive. Values persist from one touch to the next.
    /// </summary>
    private Vector2[] firstPressPos = new Vector2[4];
    /// <summary>
    /// secondPressPos and currentSwipe are scratch values shared by all four zones; each zone
    /// overwrites both before reading them, so nothing carries over between zones.
    /// </summary>
    private Vector2 secondPressPos;

    private Vector2 currentSwipe;
    private Camera hcamera;
    private Vector3 oldScale;
    public Rect firstt;
    /// <summary>
    /// x, y and z, plus the Root variants below, hold euler angles of joint2 and rootJoint captured
    /// once in Start.
    /// </summary>
    private float x;
    private float y;
    private float z;
    private float xRoot;
    private float yRoot;
    private float zRoot;
    public AudioClip gearSound;
    private float above = 0;
    /// <summary>
    /// Static, so a single value is shared by every instance and can be read through the class name
    /// without a reference.
    /// </summary>
    static public float throttle = 0;
    
    
    
    /// <summary>
    /// Constants is used through its type name, so its fields are static and outlive a scene
    /// reload; they are reset here. Every allow flag starts true and every gear flag false, which
    /// matches the gears sitting at their rest angle.
    /// </summary>
    void Start()

    {
        rb = GetComponent<Rigidbody>();
        x = joint2.transform.eulerAngles.x;
        y = joint2.transform.eulerAngles.y;
        z = joint2.transform.eulerAngles.z;
         xRoot = rootJoint.transform.eulerAngles.x;
         yRoot = rootJoint.transform.eulerAngles.y;
        zRoot = rootJoint.transform.eulerAngles.z;
        Constants.isLeft = false;
        Constants.isRight = false;
        Constants.isTruck = false;
        Constants.rootJoinSwipeUpAllowed = true;
        Constants.rootJoinSwipeDownAllowed = true;
        Constants.armJoinSwipeUpAllowed = true;
        Constants.armJoinSwipeDownAllowed = true;
        Constants.bucketJoinSwipeUpAllowed = true;
        Constants.bucketJoinSwipeDownAllowed = true;
        Constants.wholeSwipeUpAllowed = true;
        Constants.wholeSwipeDownAllowed = true;
        Constants.wholeSwipeLeftAllowed = true;
        Constants.wholeSwipeRightAllowed = true;
        // Chained assignment: both fields become false.
        Constants.joystickMovement = Constants.isDownMovment1 = false;
        Constants.isUpMovement2 = Constants.isDownMovement2 = false;
        Constants.isUpMovement3 = Constants.isDownMovement3 = false;
        Constants.isUpMovement4 = Constants.isDownMovement4 = Constants.isForward4 = Constants.isBackward4 = false;
        

    }


       
    private void OnGUI()
    {
        // The rects are rebuilt on every OnGUI call, so they follow resolution and orientation
        // changes. Swipe runs in Update and uses whatever was built last. Before the first
        // OnGUI call all rects are zero-sized and no zone matches. Example at 1920x1080: x spans
        // 1593.6 to 1785.6 and y starts at 702. The height of 0.8 of the screen reaches past the
        // bottom edge, so the zone covers everything down to the bottom.
        rootJointZone = new Rect(Screen.width * 0.83f, Screen.height * 0.65f, Screen.width * 0.1f, Screen.height * 0.8f);

        armZone = new Rect(Screen.width * 0.7f, Screen.height * 0.65f, Screen.width * 0.1f, Screen.height * 0.8f);


        bucketZone = new Rect(Screen.width * 0.58f, Screen.height * 0.65f, Screen.width * 0.1f, Screen.height * 0.8f);


        // At 1920x1080 the drive zone spans x 76.8 to 460.8 and y from 702, with a height of 540
        // that again runs past the bottom edge. The four zones do not overlap horizontally, so a
        // touch lies in at most one of them.
        driveZone = new Rect(Screen.width * 0.04f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.5f);





    }
    /// <summary>
    /// For every touch, each zone test runs in turn. A touch inside a zone drives that zone's part.
    /// A touch outside a zone, when it is the only touch, resets that zone's flags and gear. The
    /// swipe direction is the vector from the zone's recorded start point to the current position,
    /// so the part keeps moving for as long as the finger stays displaced.
    /// </summary>
    public void Swipe()
    {
        foreach (Touch touch in Input.touches)
        {
            Vector3 convertedtouchposition = touch.position;
            // Touch positions have their origin at the bottom left, while the Rects built in OnGUI
            // use GUI space with the origin at the top left. The flip applies only to the zone
            // test: directions below use the raw position, so a positive y means the finger moved
            // up the screen.
            convertedtouchposition.y = Screen.height - convertedtouchposition.y;
            if (rootJointZone.Contains(convertedtouchposition))
            {

                if (touch.phase == TouchPhase.Began)

                {
                    // Each zone keeps its own start point, so a Began in another zone does not
                    // move the point that this zone measures from.
                    firstPressPos[0] = new Vector2(touch.position.x, touch.position.y);



                }
                // Stationary is included because the direction is measured from the start point,
                // not from the last frame. A finger that moved up and then holds still keeps
                // raising the joint every frame.
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)

                {
                    secondPressPos = new Vector2(touch.position.x, touch.position.y);


                    currentSwipe = new Vector3(secondPressPos.x - firstPressPos[0].x, secondPressPos.y - firstPressPos[0].y);

                    // A zero-length vector, when the finger is back on its start point, stays zero
                    // after Normalize and matches no direction. With unit length, |x| < 0.5 means
                    // within 30 degrees of vertical. A swipe of (3,4) becomes (0.6,0.8) and falls
                    // in the dead band between the vertical and horizontal cases, so nothing
                    // moves.
                    currentSwipe.Normalize();

                    // swipe upwards
                    if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.rootJoinSwipeUpAllowed)
                        {
                        // joystickMovement is the root zone's "up" flag, so the gear is tilted
                        // only once per hold rather than every frame.
                        if (Constants.joystickMovement == false)
                        {
                            Constants.joystickMovement = true;


                            Gear.transform.Rotate(new Vector3(10f, 0, 0));

                        }
                            // isCollision is forced false again once this branch ends, whatever it
                            // held before. The root-down check and the drive-turn checks later in
                            // the same frame therefore see false.
                            Constants.isCollision = true;
                        // Swipe runs from Update, where Time.deltaTime is the frame's length. This
                        // is 5 degrees per second, e.g. 0.1 degrees in a 0.02 s frame. Arm and
                        // bucket use factor 10, giving 10 degrees per second.
                        rootJoint.transform.Rotate(-1f * Time.deltaTime * 5, 0f, 0f);
                        // PlayerPrefs.GetInt returns 0 for a missing key, so this sound plays only
                        // once the preference has been saved as 1. The isPlaying check keeps the
                        // clip from restarting every frame.
                        if (PlayerPrefs.GetInt("sound") == 1)
       {


            if (MainCam.GetComponent<AudioSource>().isPlaying == false)
           {
               
                MainCam.GetComponent<AudioSource>().Play();
}
       }
                        Constants.isCollision = false; 



                    }
                    // The up and down tests are written separately, but a vector cannot have y
                    // both above and below zero, so at most one runs per frame.
                    if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.rootJoinSwipeDownAllowed)
                    {
                        if (PlayerPrefs.GetInt("sound") == 1)
{


   if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {

       MainCam.GetComponent<AudioSource>().Play();
   }
}
                        // While isCollision is true only the rotation is skipped; sound and gear
                        // tilt still react.
                        if (Constants.isCollision == false)
                        {
                            rootJoint.transform.Rotate(1f * Time.deltaTime * 5, 0f, 0f);
                         
                        }
                            ExcavatorSound.SetActive(true);
                        if (Constants.isDownMovment1 == false)
                       {
                           Constants.isDownMovment1 = true;
                           Gear.transform.Rotate(new Vector3(-10f, 0, 0));
                           

                       }

                   }
                }
                // If the finger reversed direction during one hold, both the up and down flags can
                // be set. Each is undone separately, so the gear returns to its rest angle. This
                // release is the only place that stops the main camera's AudioSource.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    ExcavatorSound.SetActive(false);
                    if (Constants.joystickMovement == true)
                    {
                        Constants.joystickMovement = false;
                        Gear.transform.Rotate(new Vector3(-10f, 0, 0));
                      if (PlayerPrefs.GetInt("sound") == 1)
{
                      if(MainCam.GetComponent<AudioSource>().isPlaying == true)
                      {
                          MainCam.GetComponent<AudioSource>().Stop();
                        }
}

                    }
                    if (Constants.isDownMovment1 == true)
                    {
                        Constants.isDownMovment1 = false;
                        Gear.transform.Rotate(new Vector3(10f, 0, 0));

                    }
                }
            }

            
            else if (Input.touchCount == 1)
            {
                // Reached when this touch is outside the root zone and is the only touch. A finger
                // that slid out of the zone ends outside it, so its Ended phase is never seen
                // here, and this branch clears the flags instead. With two or more touches the
                // flags stay set until a release inside the zone; with no touches the loop body
                // does not run.
                if (Constants.joystickMovement || Constants.isDownMovment1) ExcavatorSound.SetActive(false);
                if (Constants.joystickMovement == true)
                {
                    Constants.joystickMovement = false;
                    Gear.transform.Rotate(new Vector3(-10f, 0, 0));
                }
                if (Constants.isDownMovment1 == true)
                {
                    Constants.isDownMovment1 = false;
                    Gear.transform.Rotate(new Vector3(10f, 0, 0));

                }

            }


            if (armZone.Contains(convertedtouchposition))
            {

                if (touch.phase == TouchPhase.Began)

                {
                    // A touch that begins outside this zone and slides in is measured from the
                    // start point of the last touch that began here, or from (0,0) if none has.
                    firstPressPos[1] = new Vector2(touch.position.x, touch.position.y);
                }
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)

                {
                    secondPressPos = new Vector2(touch.position.x, touch.position.y);


                    currentSwipe = new Vector3(secondPressPos.x - firstPressPos[1].x, secondPressPos.y - firstPressPos[1].y);

                    currentSwipe.Normalize();

                    // swipe upwards
                    if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.armJoinSwipeUpAllowed)
                        {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                    
                     MainCam.GetComponent<AudioSource>().Play();
                  }
    }
                        // isWall blocks raising the arm. A successful raise clears isTruck, which
                        // lifts the block on lowering below.
                        if (Constants.isWall == false)
                        {
                            Constants.isTruck = false;
                            joint2.transform.Rotate(-1f * Time.deltaTime * 10, 0f, 0f);
                            Constants.isCollision = false;
                        }
                        
                        ExcavatorSound.SetActive(true);
                        if (Constants.isUpMovement2 == false)
                        {
                            Constants.isUpMovement2 = true;
                            Gear2.transform.Rotate(new Vector3(10f, 0, 0));
                            
                        }


                    }
                    if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.armJoinSwipeDownAllowed)

                   {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                  MainCam.GetComponent<AudioSource>().Play();
                  }
    }
                        // Lowering is skipped while isTruck is true; sound and gear tilt still
                        // react.
                        if (Constants.isTruck == false)
                        {
                            joint2.transform.Rotate(1f * Time.deltaTime * 10, 0f, 0f);
                        }
                        
                        ExcavatorSound.SetActive(true);
                        if (Constants.isDownMovement2 == false)
                        {
                            Constants.isDownMovement2 = true;
                            Gear2.transform.Rotate(new Vector3(-10f, 0, 0));
                           

                        }
                    }


                }
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                 
                    

                    // ExcavatorSound is one object shared by all zones, so releasing any zone
                    // switches it off even while another zone is still held.
                    ExcavatorSound.SetActive(false);
                    if (Constants.isUpMovement2 == true)
                    {
                        Constants.isUpMovement2 = false;
                        Gear2.transform.Rotate(new Vector3(-10f, 0, 0));

                    }
                    if (Constants.isDownMovement2 == true)
                    {
                        Constants.isDownMovement2 = false;
                        Gear2.transform.Rotate(new Vector3(10f, 0, 0));

                    }


                }


            }
            else if (Input.touchCount == 1)
            {
                // Same single-touch fallback as the root zone, for the arm's flags and Gear2.
                if (Constants.isUpMovement2 || Constants.isDownMovement2) ExcavatorSound.SetActive(false);
                if (Constants.isUpMovement2 == true)
                {
                    Constants.isUpMovement2 = false;
                    Gear2.transform.Rotate(new Vector3(-10f, 0, 0));

                }
                if (Constants.isDownMovement2 == true)
                {
                    Constants.isDownMovement2 = false;
                    Gear2.transform.Rotate(new Vector3(10f, 0, 0));

                }
            }


         
            if (bucketZone.Contains(convertedtouchposition))
            {
                if (touch.phase == TouchPhase.Began)

                {
                    firstPressPos[2] = new Vector2(touch.position.x, touch.position.y);



                }

                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                {
                    // Set on any move or hold in the bucket zone, including the diagonal dead
                    // band. It is cleared only by a release inside the zone, not by the fallback
                    // branch further down.
                    Constants.isAnimation = true;
                    secondPressPos = new Vector2(touch.position.x, touch.position.y);


                    currentSwipe = new Vector3(secondPressPos.x - firstPressPos[2].x, secondPressPos.y - firstPressPos[2].y);

                    currentSwipe.Normalize();
                   
                    if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.bucketJoinSwipeUpAllowed)
                        {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                    
                     MainCam.GetComponent<AudioSource>().Play();

                  }

    }
                       // 10 degrees per second about x, e.g. 0.2 degrees in a 0.02 s frame.
                       bucket.transform.Rotate(-1f * Time.deltaTime * 10, 0f, 0f);

                        ExcavatorSound.SetActive(true);
                        // Records the last bucket direction; it is not reset on release.
                        Constants.isUp = true;
                        if (Constants.isUpMovement3 == false)
                        {
                            Constants.isUpMovement3 = true;
                            Gear3.transform.Rotate(new Vector3(10f, 0, 0));

                        }

                    
                    }
                    if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.bucketJoinSwipeDownAllowed)

                       {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                  MainCam.GetComponent<AudioSource>().Play();
                  }
    }
                     bucket.transform.Rotate(1f * Time.deltaTime * 10, 0f, 0f);
                        ExcavatorSound.SetActive(true);
                        Constants.isUp = false;
                        if (Constants.isDownMovement3 == false)
                        {
                            Constants.isDownMovement3 = true;
                           
                            Gear3.transform.Rotate(new Vector3(-10f, 0, 0));
                            
                        }

                    }

                 


                }
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    
                    
                    
                    ExcavatorSound.SetActive(false);
                    Constants.isAnimation = false;
                    if (Constants.isUpMovement3 == true)
                    {
                        Constants.isUpMovement3 = false;
                        Gear3.transform.Rotate(new Vector3(-10f, 0, 0));

                    }
                    if (Constants.isDownMovement3 == true)
                    {
                        Constants.isDownMovement3 = false;
                        Gear3.transform.Rotate(new Vector3(10f, 0, 0));

                    }


                }

            }
            else if (Input.touchCount == 1)
            {
                // Same single-touch fallback for the bucket's flags and Gear3.
                if (Constants.isUpMovement3 || Constants.isDownMovement3) ExcavatorSound.SetActive(false);
                if (Constants.isUpMovement3 == true)
                {
                    Constants.isUpMovement3 = false;
                    Gear3.transform.Rotate(new Vector3(-10f, 0, 0));

                }
                if (Constants.isDownMovement3 == true)
                {
                    Constants.isDownMovement3 = false;
                    Gear3.transform.Rotate(new Vector3(10f, 0, 0));

                }
            }

            if (driveZone.Contains(convertedtouchposition))
            
                {

                if (touch.phase == TouchPhase.Began)

                {
                    firstPressPos[3] = new Vector2(touch.position.x, touch.position.y);
            }
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)

                {
                    secondPressPos = new Vector2(touch.position.x, touch.position.y);


                    currentSwipe = new Vector3(secondPressPos.x - firstPressPos[3].x, secondPressPos.y - firstPressPos[3].y);

                    currentSwipe.Normalize();

                    // swipe upwards
                    
                      if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.wholeSwipeUpAllowed)
                    {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                    
                     MainCam.GetComponent<AudioSource>().Play();
                  }
    }

                      // Forward and backward tilt Gear4 about x, while turns tilt it about z, so a
                      // drive and a turn flag can both be active without their tilts cancelling.
                      if (Constants.isForward4 == false)
                      {
                            
                         Constants.isForward4 = true;
                          Gear4.transform.Rotate(new Vector3(10f, 0, 0));

                       }
                       // Driving moves the transform directly rather than through the Rigidbody.
                       // This is 5 units per second along local z, e.g. 0.1 units in a 0.02 s
                       // frame.
                       transform.Translate(0f, 0f, 1f * Time.deltaTime * 5);
                      
                      


                    }

                  if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Constants.wholeSwipeDownAllowed)
                     {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                  MainCam.GetComponent<AudioSource>().Play();
                  }
    }

                        if (Constants.isBackward4 == false)
                        {
                        Constants.isBackward4 = true;
                            Gear4.transform.Rotate(new Vector3(-10f, 0, 0));

                        }
                        // Same 5 units per second, toward negative local z.
                        transform.Translate(0f, 0f,-1f * Time.deltaTime * 5);
                      
                       
                    }


                    // Horizontal cases use the mirrored test, |y| < 0.5. A swipe of (-1,0.3)
                    // normalizes to about (-0.958,0.287) and counts as left.
                    if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && Constants.wholeSwipeLeftAllowed)

             {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                  MainCam.GetComponent<AudioSource>().Play();
                  }
    }
                        if (Constants.isCollision == false)
                        {
                            // Yaw of 15 degrees per second about the body's y axis, e.g. 0.3
                            // degrees in a 0.02 s frame. While isCollision is true neither the
                            // turn nor the sound starts, but the gear still tilts.
                            transform.Rotate(0f, -1f * Time.deltaTime * 15, 0f);
                            ExcavatorSound.SetActive(true);
                        }
                      
                        if (Constants.isDownMovement4 == false)
                        {
                            Constants.isDownMovement4 = true;
                            Gear4.transform.Rotate(new Vector3(0f, 0, 10));
                        }


                    }

                    if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && Constants.wholeSwipeRightAllowed)

             {
                        if (PlayerPrefs.GetInt("sound") == 1)
    {

        if (MainCam.GetComponent<AudioSource>().isPlaying == false)
   {
                  MainCam.GetComponent<AudioSource>().Play();
                  }
    }
                        if (Constants.isCollision == false)
                        {
                       
                            transform.Rotate(0f, 1f* Time.deltaTime * 15, 0f);
                            ExcavatorSound.SetActive(true);
                            // isLeft is set false again right after this block, so once the branch
                            // finishes isLeft is always false.
                            Constants.isLeft = true;
                     
                        }
                        Constants.isLeft = false;
                        if (Constants.isUpMovement4 == false)
                        {
                            Constants.isUpMovement4 = true;
                            Gear4.transform.Rotate(new Vector3(0f, 0, -10));
                        }


                    }
                }
                // Each of the four drive flags is undone with the rotation opposite to the one
                // that set it.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    if (Constants.isForward4 == true)
                                        {
                        Constants.isForward4 = false;
                        Gear4.transform.Rotate(new Vector3(-10f, 0, 0));

                    }
                    if (Constants.isBackward4 == true)
                    {
                        Constants.isBackward4 = false;
                        Gear4.transform.Rotate(new Vector3(10f, 0, 0));

                    }
                ExcavatorSound.SetActive(false);
                    // throttle is reset whenever a driving touch ends or the only touch lands outside
                    // the driving zone. Nothing in this method raises it.
                    throttle = 0;


                    if (Constants.isUpMovement4 == true)
                    {
                        Constants.isUpMovement4 = false;
                        Gear4.transform.Rotate(new Vector3(0f, 0, 10));

                    }
                    if (Constants.isDownMovement4 == true)
                    {
                        Constants.isDownMovement4 = false;
                        Gear4.transform.Rotate(new Vector3(0f, 0, -10));

                    }
                   

                }

            }
            else if (Input.touchCount == 1)
                {
                // Single-touch fallback for the drive zone. All four drive flags are cleared and
                // throttle is zeroed, as on an in-zone release.
                throttle = 0;
                if (Constants.isUpMovement4 || Constants.isDownMovement4 || Constants.isForward4 || Constants.isBackward4) ExcavatorSound.SetActive(false);
                if (Constants.isUpMovement4 == true)
                {
                    Constants.isUpMovement4 = false;
                    Gear4.transform.Rotate(new Vector3(0f, 0, 10));

                }
                if (Constants.isDownMovement4 == true)
                {
                    Constants.isDownMovement4 = false;
                    Gear4.transform.Rotate(new Vector3(0f, 0, -10));

                }

                if (Constants.isForward4 == true)
                {
                    Constants.isForward4 = false;
                    Gear4.transform.Rotate(new Vector3(-10f, 0, 0));

                }
                if (Constants.isBackward4 == true)
                {
                    Constants.isBackward4 = false;
                    Gear4.transform.Rotate(new Vector3(10f, 0, 0));

                }
            }
           

        }
    }
    
    /// <summary>
    /// Input is polled every frame, so no touch's Began or Ended phase is missed, and speeds follow
    /// the frame's Time.deltaTime. Like the physics steps, polling stops while time stands still.
    /// </summary>
    private void Update()
    {

        // At a time scale of zero Swipe does not run, so a release that happens during the pause
        // is not seen and flags and sound keep their state until a later touch resets them.
        if (Time.timeScale > 0)
            Swipe();
      


    }
   

}
