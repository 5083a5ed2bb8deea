/*
 * Gates the excavator controls by contact. On collision enter it clears shared Constants
 * permission flags chosen by the exact name of the collider hit, and on exit it sets them back to
 * true. Touching the collider named Sand Deposit instead shows the bucket boundary walls, which
 * are hidden again on exit.
 */
using UnityEngine;

public class TerrainCollidor : MonoBehaviour 
{
	/// <summary>
	/// Active only while the bucket touches the sand deposit.
	/// </summary>
	public GameObject[] BoundaryWallsOfExcavatorBucket; 
	// Use this for initialization
	void Start () 
	{
		Constants.StopExcavatorBucketMovement = false;
	}
	
	void OnCollisionEnter(Collision col)
	{

		Debug.Log ("STOP !!!!!!!! Bucket has encountered Collision:----"+col.collider.name);
	
		// Matching uses the exact, case-sensitive object name, so renaming a scene object drops it
		// from these rules.
		switch(col.collider.name)
		{
		
		case "boden" :
		case "concrete": 	Constants.bucketJoinSwipeUpAllowed = false;
							
							Constants.rootJoinSwipeDownAllowed = false;
			
							break;
							
		case "BaseColliderOfDumpTruck": Constants.rootJoinSwipeDownAllowed = false; 
										Constants.armJoinSwipeDownAllowed = false;
										Constants.bucketJoinSwipeUpAllowed = false;
										

										break;
		case "Sand Deposit": foreach(GameObject bw in BoundaryWallsOfExcavatorBucket)
                             {
                               bw.SetActive(true);
                             }
                             break;

		case "BlockSand": 
		case "baeume": 
		case "zaun":
		case "Mesh": 
		case "Mesh 1": 
		case "Mesh 2":   
		case "Mesh 3":  																										
		case "Mesh 4":
		case "Mesh 5":  																										
		case "Mesh 6":
		case "Mesh 7": 
		case "Mesh 8": 
		case "Terrain":
						  						// Ground and scenery block only upward movement of
						  						// the whole machine.
						  						Constants.wholeSwipeUpAllowed = false;

						  						break;
		case "Body_LOD3": 
						  						Constants.rootJoinSwipeDownAllowed = false;
						  		 				Constants.bucketJoinSwipeUpAllowed = false;
												Constants.armJoinSwipeUpAllowed = false;

												Constants.wholeSwipeUpAllowed = false;
												Constants.wholeSwipeLeftAllowed = false;
												Constants.wholeSwipeRightAllowed = false;
												break;

		}
	}

	void OnCollisionExit(Collision col)
	{

		Debug.Log ("RELEASE !!!!!!!! " + col.collider.name);

		// Flags are plain booleans, not counts: leaving one listed collider restores them even if
		// another listed collider still touches. dirt appears only here, so touching it clears
		// nothing, but leaving it restores the ground flags.
		switch(col.collider.name)
		{
		
		case "boden" :
		case "concrete": 
		case "dirt": 		Constants.bucketJoinSwipeUpAllowed = true;
							Constants.rootJoinSwipeDownAllowed = true;

							break;
		case "BaseColliderOfDumpTruck": Constants.rootJoinSwipeDownAllowed = true;
										Constants.armJoinSwipeDownAllowed = true;
										Constants.bucketJoinSwipeUpAllowed = true;

										 break;

		case "Sand Deposit": foreach(GameObject bw in BoundaryWallsOfExcavatorBucket)
                             {
                                bw.SetActive(false);
                             }
                             break;
		
		case "BlockSand": 
		case "baeume": 
		case "zaun":
		case "Mesh": 
		case "Mesh 1": 
		case "Mesh 2":   
		case "Mesh 3":  																										
		case "Mesh 4":
		case "Mesh 5":  
		case "Mesh 6":
		case "Mesh 7": 
		case "Mesh 8": 
		case "Terrain":
						  						 Constants.wholeSwipeUpAllowed = true;
						  						break;
		case "Body_LOD3": 
												Constants.bucketJoinSwipeUpAllowed = true;
												Constants.armJoinSwipeUpAllowed = true;

												Constants.wholeSwipeUpAllowed = true;
												Constants.wholeSwipeLeftAllowed = true;
												Constants.wholeSwipeRightAllowed = true;

												Constants.rootJoinSwipeDownAllowed = true;

												break;

		}
	}
}
