using UnityEngine;

/// <summary>
/// Picks up one bucketful while the bucket rests on a "Sand" collider.
/// </summary>
public class LiftSand : MonoBehaviour {

	GameObject SandPile;
	public GameObject SandOnBucket;

	// Use this for initialization
	void Start () 
	{

	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag == "Sand" )
		{

		}
	}
	void OnCollisionStay(Collision col)
	{

		if(col.collider.tag == "Sand")
		{

			print ("LiftSand ----- PickUpSand");
			// bucketHasSand allows one pickup per load even though OnCollisionStay fires every
			// physics step.
			if(!Constants.bucketHasSand)
			{

				SandPile = col.collider.gameObject;
				// Each scoop shrinks the pile by 4, 2 and 4 in scale, e.g. (12,6,12) becomes
				// (8,4,8), down to zero and no further.
				SandPile.transform.localScale = new Vector3(Mathf.Max(0f, SandPile.transform.localScale.x - 4.0f), 
				                                            Mathf.Max(0f, SandPile.transform.localScale.y - 2.0f), 
				                                            Mathf.Max(0f, SandPile.transform.localScale.z - 4.0f));

				SandOnBucket.SetActive(true);
				Constants.bucketHasSand = true;

			}
		}
	}

	
}
