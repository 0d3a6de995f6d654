using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves a fixed step per frame, so speed depends on frame rate.
		transform.Translate(transform.forward*0.05f);
	}
}
