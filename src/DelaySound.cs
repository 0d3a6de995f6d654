/*
 * Plays the attached audio on wake, after delay minus 0.2 seconds.
 */
using UnityEngine;

public class DelaySound : MonoBehaviour {
	const float offset=-0.2f;
	public float delay=0;

	void Awake () {
		audio.PlayDelayed(delay+offset);
	}
}
