/*
 * Pans and pinch-zooms an orthographic camera from touch input and dispatches Drag events as it
 * moves. Update keeps the last touch positions between frames, with null entries marking that no
 * gesture is tracked, so a change in finger count restarts tracking instead of jumping. The static
 * instance set in Awake backs getED, disabel and enabel.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour {

	
	
	
	private const float MAX_SIZE = 4.3f;
	private const float MIN_SIZE = 1.5f;
	
	private static TouchCamera instance;
	
	
	/// <summary>
	/// Last frame's touch points; a non-null index 1 means a pinch is being tracked.
	/// </summary>
	private Vector2? [] oldTouchPositions = {
        null,
        null
    };

    private Vector2 oldTouchVector;
    private float oldTouchDistance;
	
    public EventDispatcher ed = new EventDispatcher();
	/// <summary>
	/// Pixels a single finger must move from the stored point before the camera pans.
	/// </summary>
	private int moveDistance = 12;
	
	
	/// <summary>
	/// Awake must have run first so that instance is set.
	/// </summary>
	public static EventDispatcher getED() {
		return instance.ed;
	}

	void Awake() {
		instance = this;
	}
	
    void Update()
    {
        if (Input.touchCount == 0)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }
        else if (Input.touchCount == 1)
        {
			//单指滑动
            if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = null;
            }
            else
            {
				var newTouchPosition = Input.GetTouch(0).position;
				// The stored point is kept until the finger passes the threshold, so slow drags
				// still add up.
				if(Vector2.Distance((Vector2)oldTouchPositions[0], newTouchPosition)<moveDistance ) { 
					return;
				}
				// orthographicSize*2/pixelHeight is world units per pixel; size 3 on 600 px gives
				// 0.01. The camera moves opposite the finger, so the map follows it.
				transform.position += transform.TransformDirection(
					((Vector2)oldTouchPositions[0] - newTouchPosition)*camera.orthographicSize/camera.pixelHeight *2
				);
				ed.dispatchEvent(new Occurrence("Drag"));
                oldTouchPositions[0] = newTouchPosition;
            }
        }
        else
        {
            if (oldTouchPositions[1] == null)
            {
				//聚焦
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = Input.GetTouch(1).position;
                oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
                oldTouchDistance = oldTouchVector.magnitude;
            }
            else
            {
				//缩放
				var screen = new Vector2(camera.pixelWidth, camera.pixelHeight);
                Vector2[] newTouchPositions = {
                    Input.GetTouch(0).position,
                    Input.GetTouch(1).position
                };
                Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
                float newTouchDistance = newTouchVector.magnitude;
                // The pinch midpoint's offset from the screen centre, in world units, is added at
                // the old size and removed at the new one, which keeps the point under the fingers
                // in place while also following the midpoint's motion.
                transform.position += transform.TransformDirection(
					((Vector2)(oldTouchPositions[0] + oldTouchPositions[1]) - screen)*camera.orthographicSize/screen.y);
                // Spreading the fingers from 200 to 400 px halves the size and zooms in; the
                // result is clamped to 1.5..4.3.
                camera.orthographicSize *= oldTouchDistance / newTouchDistance;
				if (camera.orthographicSize > MAX_SIZE) {
					camera.orthographicSize = MAX_SIZE;
				} else if (camera.orthographicSize < MIN_SIZE) {
					camera.orthographicSize = MIN_SIZE;
				}
				
                transform.position -= transform.TransformDirection((
					newTouchPositions[0] + newTouchPositions[1] - screen)*camera.orthographicSize/screen.y);
				oldTouchPositions[0] = newTouchPositions[0];
				oldTouchPositions[1] = newTouchPositions[1];
				
                oldTouchVector = newTouchVector;
                oldTouchDistance = newTouchDistance;
				ed.dispatchEvent(new Occurrence("Drag"));
            }
        }
    }

	internal static void disabel()
	{
		instance.enabled = false;
		// Clearing the stored touches makes the first frame after enabel start a fresh gesture.
		instance.oldTouchPositions  = new Vector2?[]{
	        null,
	        null
	    };
	}

	internal static void enabel()
	{
		instance.enabled = true;
	}
}
