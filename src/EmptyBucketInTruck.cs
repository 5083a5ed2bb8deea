/*
 * Empties a loaded bucket into the truck once it tilts far enough. While the local X rotation lies
 * strictly between 32 and 61 degrees and the bucket rests loaded on the truck, it spawns the sand
 * effect at the stored point and swaps bucket sand for truck sand. It then counts the load and
 * writes the count over the level target.
 */
using UnityEngine;

public class EmptyBucketInTruck : MonoBehaviour
{
    public GameObject SandOnBucket;
    public GameObject SandInTruck;
    public GameObject SandDetonator;
    public TextMesh LevelScore;
    public Camera MainCam;
    public AudioClip MudThrowSound;

    private bool once;

    void Start()
    {
        once = false;
    }
	
	void Update()
    {
        // eulerAngles reports 0 to 360 degrees, so a small tilt the other way reads near 360 and
        // fails the range.
        if(transform.localRotation.eulerAngles.x > 32)
        {
            if(transform.localRotation.eulerAngles.x < 61)
            {
                if (Constants.bucketIsOnTruck && Constants.bucketHasSand)
                {
                    if (PlayerPrefs.GetInt("sound") ==  1)
                    {
                        if (MainCam.GetComponent<AudioSource>().isPlaying)
                        {
                            MainCam.GetComponent<AudioSource>().Stop();
                            MainCam.GetComponent<AudioSource>().PlayOneShot(MudThrowSound);
                        }
                    }
                    Instantiate(SandDetonator, Constants.positionForSandStorm, Quaternion.identity);

                    SandOnBucket.SetActive(false);
                    SandInTruck.SetActive(true);
                    // Clearing the flag stops the dump from repeating on later frames while the
                    // bucket stays tilted.
                    Constants.bucketHasSand = false;
                    Constants.NoOfSands++;
                    print("Constants.NoOfSands " + Constants.NoOfSands);

                    LevelScore.text = Constants.NoOfSands.ToString() + "/" + Constants.LevelTarget.ToString();
                }
            }
        }
    }

}
