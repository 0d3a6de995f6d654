/*
 * A component whose Start and Update hooks are empty, so it does nothing when attached.
 */
using UnityEngine;

public class LayoutSetter : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}
}
