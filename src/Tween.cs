/*
 * Moves, shakes, aims and zooms Unity transforms and cameras in two styles. Per-frame tweens build
 * a Tween instance and pass one of its method names to SharpTimer; each call of that method
 * advances the motion by Time.deltaTime until it sets the timer handle's isDestroy flag, and some
 * report the end through an EventDispatcher. The static wrappers instead forward to iTween with a
 * Hash of options, turning easeType into iTween's ease names through easeTypeIndex and asking for
 * a "finish" callback on the moved object. Static tables track shakes per transform, named iTween
 * moves per object and running camera zooms.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tween
{
		/// <summary>
		/// Static counter shared by all tweens; each named moveBy increments it before use, so
		/// iTween names run 1, 2, 3 and do not repeat.
		/// </summary>
		private static int name = 0;
		private Renderer r;
		private int count = 0;
		/// <summary>
		/// Handle returned by SharpTimer.update; the per-frame methods end their run by setting its
		/// isDestroy flag.
		/// </summary>
		SharpTimer st;
		Transform moveObject;
		/// <summary>
		/// Target that look() keeps moveObject aimed at.
		/// </summary>
		Transform moveObject2;
		Material m;
		Camera camera;
		private static bool isOrthZooming = false;
		private float distance;
		private string axis;
		private float acceleration = 0f;
		/// <summary>
		/// Distance covered so far by move(), compared against distance to decide when to finish.
		/// </summary>
		private float hasMove = 0f;
		private float duration;
		private float elapsed;
		private Camera cam;
		private float Amplitude;
		/// <summary>
		/// Current speed: it grows on each call in move and moveInTime, and stays fixed across
		/// shake phases in shake.
		/// </summary>
		private float speed = 0f;
		/// <summary>
		/// Seconds accumulated by moveInTime, look and shake; cameraZoomIn and cameraZoomOut count
		/// it in fixed 0.01 steps instead.
		/// </summary>
		private float time;
		private float field;
		/// <summary>
		/// Distance travelled in the current shake phase, reset to 0 when it reaches Amplitude.
		/// </summary>
		private float s;
		/// <summary>
		/// Shake phase from 0 to 7, wrapping back to 0 after 7.
		/// </summary>
		private int shakeCount = 0;
		/// <summary>
		/// Local position captured when a shake starts and restored when it ends or is stopped.
		/// </summary>
		private Vector3 oriPos;
		/// <summary>
		/// Fires "Completed" when move() has covered its distance.
		/// </summary>
		public EventDispatcher ed = new EventDispatcher();
		/// <summary>
		/// Returned by ZoomInAndOut; fires "Completed" after the zoom-out finishes.
		/// </summary>
		private EventDispatcher dispatcher = new EventDispatcher();
		public enum easeType
		{
			easeInQuad ,
			easeOutQuad ,
			easeInOutQuad ,
			easeInCubic ,
			easeOutCubic ,
			easeInOutCubic ,
			easeInQuart ,
			easeOutQuart ,
			easeInOutQuart ,
			easeInQuint ,
			easeOutQuint ,
			easeInOutQuint ,
			easeInSine ,
			easeOutSine ,
			easeInOutSine ,
			easeInExpo ,
			easeOutExpo ,
			easeInOutExpo ,
			easeInCirc ,
			easeOutCirc ,
			easeInOutCirc ,
			linear ,
			spring ,
			easeInBounce ,
			easeOutBounce ,
			easeInOutBounce ,
			easeInBack ,
			easeOutBack ,
			easeInOutBack ,
			easeInElastic ,
			easeOutElastic ,
			easeInOutElastic
		}
		/// <summary>
		/// Maps each GameObject to the number of its latest named iTween move.
		/// </summary>
		private static System.Collections.Hashtable battleTween = new Hashtable ();
		/// <summary>
		/// Holds ZoomInAndOut tweens while their delayed steps run; cameraZoomOut removes its own
		/// entry when it completes.
		/// </summary>
		private static System.Collections.ArrayList arr = new ArrayList ();
		/// <summary>
		/// Allows at most one shake per transform: shakeOn2d replaces any existing entry, and shake
		/// removes the entry when time is up.
		/// </summary>
		private static Dictionary<Transform, Tween> TweenList = new Dictionary<Transform, Tween>();
		/// <summary>
		/// Indexed by (int)easeType, so its order must match the enum exactly; for example
		/// easeType.linear is 21 and selects "linear".
		/// </summary>
		private static string[] easeTypeIndex = {"easeInQuad",
			"easeOutQuad",
			"easeInOutQuad",
			"easeInCubic",
			"easeOutCubic",
			"easeInOutCubic",
			"easeInQuart",
			"easeOutQuart",
			"easeInOutQuart",
			"easeInQuint",
			"easeOutQuint",
			"easeInOutQuint",
			"easeInSine",
			"easeOutSine",
			"easeInOutSine",
			"easeInExpo",
			"easeOutExpo",
			"easeInOutExpo",
			"easeInCirc",
			"easeOutCirc",
			"easeInOutCirc",
			"linear",
			"spring",
			"easeInBounce",
			"easeOutBounce",
			"easeInOutBounce",
			"easeInBack",
			"easeOutBack",
			"easeInOutBack",
			"easeInElastic",
			"easeOutElastic",
			"easeInOutElastic"};
		
		/// <summary>
		/// Same as the float overload, then sets the starting speed, so the object begins at that
		/// speed instead of from rest.
		/// </summary>
		internal static Tween moveByAcceleration (Transform t, string axis, float acceleration, int distance, float speed)
		{
			Tween tween = moveByAcceleration(t, axis, acceleration, distance);
			tween.speed = speed;
			return tween;
		}
	
		/// <summary>
		/// Starts an accelerating move along axis; move() runs on each timer call until the covered
		/// distance reaches distance, then fires "Completed" on ed.
		/// </summary>
		public static Tween moveByAcceleration (Transform t, string axis, float acceleration, float distance)
		{
		    Tween tween = new Tween();
			tween.axis = axis;
			tween.acceleration = acceleration;
			tween.distance = distance;
			tween.moveObject = t;
			tween.st = SharpTimer.update (tween, "move");
			
			return tween;
		}
		
		/// <summary>
		/// The handle is kept so the timer is flagged destroyed when the time is up.
		/// </summary>
		internal static void moveByAccelerationInTime (Transform t, string axis, float acceleration, float time)
		{
			Tween tween = new Tween(){
				axis = axis,
				acceleration = acceleration,
				duration = time,
				moveObject = t,
			};
			tween.st = SharpTimer.update (tween, "moveInTime");
		}
		
		/// <summary>
		/// Runs for duration seconds, then flags the timer. Speed grows by acceleration on each
		/// call rather than per second, so the final speed depends on the frame count. An axis
		/// other than x, y or z leaves the direction zero.
		/// </summary>
		public void moveInTime ()
		{
			time	+= Time.deltaTime;
			if(time >= duration){	
				if(st == null){
					return;
				}
				st.isDestroy = true;
				return;
			}
			speed	+= acceleration;
			
			Vector3 dirc = Vector3.zero;
			switch(axis){
			case "z":
				dirc = moveObject.forward;
				break;
			case "x":
				// The x axis moves toward the object's left, along -right, here and in move().
				dirc = -moveObject.right;
				break;
			case "y":
				dirc = moveObject.up;
				break;
			}
			moveObject.Translate (dirc * Time.deltaTime * speed, Space.World);
		}
		
		/// <summary>
		/// Integrates speed and distance from Time.deltaTime. Example: acceleration 10 from rest at
		/// 60 fps gives speed about 0.167 and hasMove about 0.0028 after the first frame. The
		/// distance check runs before the step, so the object can pass distance by up to one
		/// frame's travel. An unlisted axis string leaves dirc zero: nothing moves, yet hasMove
		/// still grows and the tween completes.
		/// </summary>
		public void move ()
		{
			// Stops all further work once flagged, so "Completed" fires once.
			if(st.isDestroy){
				return;
			}
			if (hasMove >= distance) {	
				if(st == null){
					return;
				}
				st.isDestroy = true;
				ed.dispatchEvent(new Occurrence("Completed"));
				return;
			}
			
			speed	+= Time.deltaTime * acceleration;
			hasMove	+= Time.deltaTime * speed;
			Vector3 dirc = Vector3.zero;
			switch(axis){
			case "z":
				dirc = moveObject.forward;
				break;
			case "-z":
				dirc = -moveObject.forward;
				break;
			case "x":
				dirc = -moveObject.right;
				break;
			case "y":
				dirc = moveObject.up;
				break;
			}
			moveObject.Translate(dirc * Time.deltaTime * speed, Space.World);
		}
		
		
		/// <summary>
		/// Starts a timer-driven shake on obj for time seconds; each phase moves at speed units per
		/// second until Amplitude is covered.
		/// </summary>
		internal static Tween shakeOn2d ( Transform obj, float Amplitude,float speed, float time)
		{
			// Stopping the old shake first restores its original position, so the oriPos captured
			// below is the resting position rather than a mid-shake offset.
			if(TweenList.ContainsKey(obj)) {
				StopShake(TweenList[obj]);
				TweenList.Remove(obj);
			}
			Tween tween = new Tween();
			tween.st = SharpTimer.update (tween, "shake");
			tween.Amplitude = Amplitude;
			tween.speed = speed;
			tween.duration = time;
			tween.moveObject = obj;
			tween.oriPos = obj.localPosition;
			TweenList[obj] = tween;
			
			return tween;
		}
		/// <summary>
		/// Flags the timer and puts the object back at its start position; a null tween is ignored.
		/// </summary>
		public static void StopShake(Tween tween) {
			if(tween==null) {
				return;
			}
			tween.st.isDestroy = true;
			tween.moveObject.localPosition = tween.oriPos;
		}
		
		/// <summary>
		/// Keeps camera aimed at model for duration seconds, so it follows the model if the model
		/// moves.
		/// </summary>
		internal static void LookAt (Transform camera, Transform model, float duration)
		{
			Tween tween = new Tween();
			tween.st = SharpTimer.update (tween, "look");
			tween.moveObject = camera;
			tween.moveObject2 = model;
			tween.duration	= duration;
		}
		
		public void look ()
		{
			time += Time.deltaTime;
			if(duration <= time){
				st.isDestroy = true;
				return;
			}
			moveObject.LookAt (moveObject2);
		}
	
		/// <summary>
		/// Cycles through eight phases: right, left, up, down, left, right, down, up, each lasting
		/// until s reaches Amplitude. Example: Amplitude 0.1 and speed 2 make each phase about 0.05
		/// s and a full cycle about 0.4 s. Each opposing pair roughly cancels, and the end restores
		/// oriPos exactly.
		/// </summary>
		public void shake ()
		{
			if(st.isDestroy) return;
			time += Time.deltaTime;
			if (duration <= time) {
				st.isDestroy = true;
				moveObject.localPosition = oriPos;
				TweenList.Remove(moveObject);
			    // Sends the same "finish" callback the iTween wrappers request; the receiver is
			    // optional.
			    moveObject.SendMessage("finish",SendMessageOptions.DontRequireReceiver);
				return;
			}
			// The call that ends a phase does not move the object, so each phase switch costs one
			// frame.
			if(s >= Amplitude){
				s = 0;
				shakeCount ++;
				if(shakeCount == 8){
					shakeCount = 0;
				}
				return;
			}
			if(shakeCount == 0){
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.right * speed * Time.deltaTime;
			} else if(shakeCount == 1){
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.right * -speed * Time.deltaTime;
			} else if(shakeCount == 2) {
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.up * speed * Time.deltaTime;
			} else if(shakeCount == 3) {
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.up * -speed * Time.deltaTime;
			} else if(shakeCount == 4) {
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.right * -speed * Time.deltaTime;
			} else if(shakeCount == 5) {
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.right * speed * Time.deltaTime;
			} else if(shakeCount == 6) {
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.up * -speed * Time.deltaTime;
			} else if(shakeCount == 7) {
				s += speed * Time.deltaTime;
				moveObject.localPosition += moveObject.up * speed * Time.deltaTime;
			}
		}
		
		/// <summary>
		/// iTween shakes by Amplitude in x and y but not z, then calls finish on t.
		/// </summary>
		public static void shakeOn2d (GameObject t, float Amplitude, float time)
		{
			iTween.ShakePosition (t, iTween.Hash ("x", Amplitude, "y", Amplitude, "z", 0, "oncomplete", "finish", "time", time));
		}
		
		public static void shakeOn2d (GameObject t, float Amplitude, float time, float delay)
		{
			iTween.ShakePosition (t, iTween.Hash ("x", Amplitude, "y", Amplitude, "z", 0, "oncomplete", "finish", "time", time, "delay", delay));
		}

		
		/// <summary>
		/// Linear relative move of 0.15 s along one named axis.
		/// </summary>
		public static void moveBy (GameObject t, string axis, float distance)
		{
			iTween.MoveBy (t, iTween.Hash (axis, distance, "easeType", "linear", "time", 0.15, "oncomplete", "finish"));
		}
		
		public static void moveBy (GameObject t, string axis, float distance, string axis1, float distance1, float time)
		{
			iTween.MoveBy (t, iTween.Hash (axis, distance, axis1, distance1, "easeType", "linear", "time", time, "oncomplete", "finish"));
		}
		
		public static void moveBy (GameObject t, string axis, float distance, float time, easeType Index)
		{
			// Incrementing name before use gives this iTween a unique name and records that name
			// against t.
			battleTween [t] = (name += 1);
			
			iTween.MoveBy (t, iTween.Hash (axis, distance, "easeType", easeTypeIndex [(int)Index], "time", time, "oncomplete", "finish", "name", name.ToString()));
		}
		
		public static void moveBy (GameObject t, string axis, float distance, float time, easeType Index, float delay)
		{
			battleTween [t] = (name += 1);
			
			iTween.MoveBy (t, iTween.Hash (axis, distance, "easeType", easeTypeIndex [(int)Index], "time", time, "oncomplete", "finish", "name", name.ToString(), "delay", delay));
		}
		
		internal static void moveTo (GameObject gameObject, Vector3 position, float time, easeType Index)
		{
			iTween.MoveTo (gameObject, iTween.Hash ("position", position, "easeType", easeTypeIndex [(int)Index], "time", time, "oncomplete", "finish"));
		}
		
		internal static void moveTo (GameObject gameObject, Vector3 position, float time, easeType Index, float delay)
		{
			iTween.MoveTo (gameObject, iTween.Hash ("position", position, "easeType", easeTypeIndex [(int)Index], "time", time, "oncomplete", "finish", "delay", delay));
		}
		
		/// <summary>
		/// Linear rotation of 0.1 s to angle on one axis, after a fixed 0.1 s delay.
		/// </summary>
		internal static void rotateTo (GameObject gameObject, float angle, string axis)
		{
			iTween.RotateTo (gameObject, iTween.Hash (axis, angle, "easeType", "linear", "time", 0.1f, "delay", 0.1, "oncomplete", "finish"));
		}
		
		internal static void rotateBy (GameObject gameObject, Vector3 amount, float time)
		{
			iTween.RotateBy (gameObject, amount, time);
		}
		
		internal static void rotateTo (GameObject gameObject, float angle, string axis, float time)
		{
			iTween.RotateTo (gameObject, iTween.Hash (axis, angle, "easeType", "linear", "time", time, "delay", 0.1, "oncomplete", "finish"));
		}
		
		/// <summary>
		/// Runs the first zoom-in step at once; the remaining steps follow through
		/// SharpTimer.delay. The static list keeps the tween referenced until cameraZoomOut removes
		/// it.
		/// </summary>
		internal static EventDispatcher ZoomInAndOut (Camera cam)
		{
			Tween tween = new Tween();
			tween.camera = cam;
			tween.cameraZoomIn ();
			arr.Add(tween);
			return tween.dispatcher;
		}
		
		/// <summary>
		/// Each call adds 0.01 to time and narrows the field of view by 0.2. Time passes 2 after
		/// about 200 calls, about 40 degrees in all, and the zoom-out then starts after a 1 s
		/// pause. The step count, not elapsed seconds, sets the length.
		/// </summary>
		public void cameraZoomIn ()
		{
			time += 0.01f;
			if (time > 2f) {
				time = 0;
				SharpTimer.delay (this, "cameraZoomOut", 1f);	
				return;
			}
			camera.fieldOfView -= 0.2f;
			SharpTimer.delay (this, "cameraZoomIn", 0.001f);			
		}
		/// <summary>
		/// Mirrors cameraZoomIn, widening by 0.2 per call back to roughly the starting field of
		/// view, then fires "Completed" on dispatcher.
		/// </summary>
		public void cameraZoomOut ()
		{
			time += 0.01f;
			if (time > 2f) {
				time = 0;
				arr.Remove(this);
				dispatcher.dispatchEvent(new Occurrence("Completed"));
				return;
			}
			camera.fieldOfView += 0.2f;
			SharpTimer.delay (this, "cameraZoomOut", 0.001f);	
		}
		
		/// <summary>
		/// iTween.Stop halts every iTween on t.
		/// </summary>
		public static void stop (GameObject t)
		{
			iTween.Stop (t);
		}
		/// <summary>
		/// Requires a tween whose timer handle is set, as from moveByAcceleration, shakeOn2d or
		/// ZoomOut.
		/// </summary>
		public static void cancelTween (Tween t)
		{
			t.st.isDestroy = true;
		}
		
	    public static void cancelZoomOut(Tween t)
	    {
	        t.st.isDestroy = true;
	    }

    	/// <summary>
    	/// Tweens an orthographic camera's size toward field over time seconds; zoom() does the
    	/// work on each timer call.
    	/// </summary>
    	public static Tween ZoomOut(float field, float time, Camera cam)
    	{
    		Tween tween = new Tween();
    		tween.cam = cam;
    		tween.field = field;
    		tween.duration = time;
    		tween.st = SharpTimer.update (tween, "zoom");
    		return tween;
    	}
    	
    	/// <summary>
    	/// Lerps from the current size rather than the start size, so most of the change happens
    	/// early. Example: with duration 1 at 60 fps, frame one covers about 1.7% of the gap. Once
    	/// elapsed reaches duration, the next call snaps to field and stops.
    	/// </summary>
    	public void zoom ()
    	{
    		if (elapsed >= duration) {
    			cam.orthographicSize = field;
    			st.isDestroy = true;
    			return;
    		}
    		elapsed += Time.deltaTime;
    		cam.orthographicSize = Mathf.Lerp (cam.orthographicSize, field, elapsed / duration);
    	}
    	
    	/// <summary>
    	/// Narrows the field of view by one degree per call; if it already starts at or below
    	/// field, it snaps to field at once.
    	/// </summary>
    	public void zoomIng ()
    	{
    		if(cam.fieldOfView <= field) {
    			cam.fieldOfView = field;
    			st.isDestroy = true;
    			return;
    		}
    		cam.fieldOfView --;
    	}
    	
    	internal static void ZoomIn (float field, float time, Camera cam)
    	{
    		Tween tween = new Tween();
    		tween.cam = cam;
    		tween.field = field;
    		tween.duration = time;
    		tween.st = SharpTimer.update (tween, "zoomIng");
    	}
		
	/// <summary>
	/// Moves along a two-point path: a peak raised by height halfway along forward, then a landing
	/// point distance ahead. Example: distance 4 and height 2 give a peak at pos + forward*2 +
	/// (0,2,0) and a landing at pos + forward*4.
	/// </summary>
	internal static void jump (GameObject gameObject, float distance, float height, float time)
	{
		Vector3[] path = new Vector3[2];
		path[0] = gameObject.transform.position + gameObject.transform.forward * distance/2f + new Vector3(0, height, 0);
		path[1] = gameObject.transform.position + gameObject.transform.forward * distance;
		
		iTween.MoveTo (gameObject, iTween.Hash ("path", path, "time", time, "easeType", "linear", "oncomplete", "finish"));
	}
	
	    static Dictionary<string, int> ar = new Dictionary<string, int>
	    {
	        {"easeInQuad",0},
	        {"easeOutQuad",1},
	        {"easeInOutQuad",2},
	        {"easeInCubic",3},
	        {"easeOutCubic",4},
	        {"easeInOutCubic",5},
	        {"easeInQuart",6},
	        {"easeOutQuart",7},
	        {"easeInOutQuart",8},
	        {"easeInQuint",9},
	        {"easeOutQuint",10},
	        {"easeInOutQuint",11},
	        {"easeInSine",12},
	        {"easeOutSine",13},
	        {"easeInOutSine",14},
	        {"easeInExpo",15},
	        {"easeOutExpo",16},
	        {"easeInOutExpo",17},
	        {"easeInCirc",18},
	        {"easeOutCirc",19},
	        {"easeInOutCirc",20},
	        {"linear",21},
	        {"spring",22},
	        {"easeInBounce",23},
	        {"easeOutBounce",24},
	        {"easeInOutBounce",25},
	        {"easeInBack",26},
	        {"easeOutBack",27},
	        {"easeInOutBack",28},
	        {"easeInElastic",29},
	        {"easeOutElastic",30},
	        {"easeInOutElastic",31}
	    };
	    static Dictionary<string, int> at = new Dictionary<string, int>
	    {
	        {"easeInQuad",0},
	        {"easeOutQuad",1},
	        {"easeInOutQuad",2},
	        {"easeInCubic",3},
	        {"easeOutCubic",4},
	        {"easeInOutCubic",5},
	        {"easeInQuart",6},
	        {"easeOutQuart",7},
	        {"easeInOutQuart",8},
	        {"easeInQuint",9},
	        {"easeOutQuint",10},
	        {"easeInOutQuint",11},
	        {"easeInSine",12},
	        {"easeOutSine",13},
	        {"easeInOutSine",14},
	        {"easeInExpo",15},
	        {"easeOutExpo",16},
	        {"easeInOutExpo",17},
	        {"easeInCirc",18},
	        {"easeOutCirc",19},
	        {"easeInOutCirc",20},
	        {"linear",21},
	        {"spring",22},
	        {"easeInBounce",23},
	        {"easeOutBounce",24},
	        {"easeInOutBounce",25},
	        {"easeInBack",26},
	        {"easeOutBack",27},
	        {"easeInOutBack",28},
	        {"easeInElastic",29},
	        {"easeOutElastic",30},
	        {"easeInOutElastic",31}
	    };
}
