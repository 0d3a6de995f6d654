using UnityEngine;

public class SelfRotation : MonoBehaviour {

	public float Xrotation;
	public float Yrotation;
	public float Zrotation;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is per frame, not scaled by time.
		transform.Rotate(new Vector3(Xrotation,Yrotation,Zrotation));
	}
}
