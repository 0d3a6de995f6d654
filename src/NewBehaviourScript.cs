using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves a fixed step per frame along its own forward, so speed depends on frame rate.
		transform.Translate(Vector3.forward*0.05f);
	}
}
