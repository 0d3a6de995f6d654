/*
 * Scales the object to fill the orthographic view. r is world units per pixel, so height equals
 * twice orthographicSize (size 5 gives 10) and width follows the screen aspect.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour {
    public Camera cam;

    void Start() {
        if (UnityEngine.Camera.main != null) {
            cam = UnityEngine.Camera.main;
        }
        float r = 1f / (Screen.height / cam.orthographicSize / 2f);
        float height = r * Screen.height;
        float width = r * Screen.width;
        transform.localScale = new Vector3(width, height, 1);

    }

    void Update() {

    }
}
