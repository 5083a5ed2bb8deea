using UnityEngine;

/// <summary>
/// Stops "Sand" bodies dead on contact and for as long as they touch, so they settle instead of
/// sliding or bouncing.
/// </summary>
public class ReduceVelocity : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	bool isColide ;
	void Start () {
		isColide = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag =="Sand") {
			col.rigidbody.velocity=Vector3.zero;
			isColide=true;
			
		}
	}

	void OnCollisionStay(Collision collisionInfo){
		if(collisionInfo.collider.tag == "Sand"){
			collisionInfo.rigidbody.velocity = Vector3.zero;
		}
	}
}
