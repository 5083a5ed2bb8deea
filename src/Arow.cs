using UnityEngine;

/// <summary>
/// Bobs the object up and down by 2 units every half second, ping-ponging.
/// </summary>
public class Arow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so a fresh iTween move is started on each Update while earlier ones
		// keep going.
		iTween.MoveBy (this.gameObject, iTween.Hash ("y", 2, "time", (float)0.5, "looptype", iTween.LoopType.pingPong));
	}
}
