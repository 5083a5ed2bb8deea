using UnityEngine;

/// <summary>
/// Bobs the object up and down by 2 units every half second, ping-ponging.
/// </summary>
public class Arow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Started once: the looping move keeps bobbing on its own.
		iTween.MoveBy (this.gameObject, iTween.Hash ("y", 2, "time", 0.5f, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
