using UnityEngine;

/// <summary>
/// Only logs truck contact; counting loads happens elsewhere.
/// </summary>
public class TruckDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision col){
		print ("Truck platform detected");

	}
}
