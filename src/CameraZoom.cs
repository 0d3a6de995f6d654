/*
 * Scales a zoom factor from the keyboard and watches two-finger touches. Right Control multiplies
 * localScale by 1.1 and Right Shift by 0.9, and each press sends the new value to the main
 * camera's changeSize handler. zoomLevel starts at 10, so Right Control does nothing until Right
 * Shift has lowered it. For a two-finger move, the old and new distances between the fingers are
 * compared, but either result only clears isLeave. isLeave is set again once no touch remains.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {

	public Camera maincam;
    private int[] camSizes = new int[]{15,20,30,40};
	private int zoomLevel = 10;
	private bool isLeave = true;
	private float localScale = 5;
    private static bool isOneTime = true;
	void Awake(){
	}

	void Update () {

		if (Input.GetKeyUp (KeyCode.RightControl) && zoomLevel < 10) {
			++zoomLevel;
			// The steps compound: 5 becomes 5.5, and one step up followed by one step down gives
			// 4.95 rather than 5.
			localScale *= 1.1f;
			maincam.transform.SendMessage("changeSize",localScale);
        }

		if (Input.GetKeyUp (KeyCode.RightShift) && zoomLevel > 0) {
			--zoomLevel;
			localScale *=0.9f;
			maincam.transform.SendMessage("changeSize",localScale);
        }

        if (Input.touchCount == 2) {
            Touch firstTouch = Input.GetTouch(0);
            Touch secondTouch = Input.GetTouch(1);

            if (firstTouch.phase != TouchPhase.Moved && secondTouch.phase != TouchPhase.Moved)
            {
            }
            else
            {
                // Subtracting deltaPosition gives where each finger was on the previous frame.
                Vector2 firstPos = firstTouch.position - firstTouch.deltaPosition;
                Vector2 secondPos = secondTouch.position - secondTouch.deltaPosition;

                float oldDistance = Vector2.Distance(firstPos, secondPos);
                float newDistance = Vector2.Distance(firstTouch.position, secondTouch.position);

				if(newDistance > oldDistance){
					if(isLeave){
						isLeave = false;
					}
            	}else{ 
					if(isLeave){
						isLeave = false;
					}
				}
			}

		}else if(Input.touchCount == 0){
		    isLeave = true;
		}	
	}
}
