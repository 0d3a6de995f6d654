/*
 * Pans the object this script sits on, normally the camera, with arrow keys or a one-finger drag,
 * and clamps its x and y to one of four rectangles. changeSize sets the camera's orthographic size
 * and the pan speed, and picks which rectangle applies. Awake copies the sixteen bound fields into
 * arr, so editing those fields after Awake has no effect on clamping. StartMove and StopMove
 * switch all input handling on or off.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour 
{
	/// <summary>
	/// The value holds only until the next changeSize call, which overwrites currentSpeed.
	/// </summary>
	public virtual void setSpeed(float cs)
	{
		currentSpeed = cs;
	}

	public float speed = 1f;
	public float currentSpeed = 1f;
	public float currentSize = 10f;
	public GUISkin skin;
	public float size = 10f;
	public Camera cam;

	public float height;
	public Vector3 pos;

	public bool canMove = true;

	virtual public void Awake()
	{
		// Outside the Windows player, size keeps its serialized value.
		if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			size = cam.orthographicSize;
		}
		
		// Each inner array holds xMin, xMax, yMin, yMax for one zoom level, in that order.
		arr[0] = new UnityScript.Lang.Array();
		arr[1] = new UnityScript.Lang.Array();
		arr[2] = new UnityScript.Lang.Array();
		arr[3] = new UnityScript.Lang.Array();
			
		((UnityScript.Lang.Array)(arr[0]))[0] = xMin1;
		((UnityScript.Lang.Array)(arr[0]))[1] = xMax1;
		((UnityScript.Lang.Array)(arr[0]))[2] = yMin1;
		((UnityScript.Lang.Array)(arr[0]))[3] = yMax1;
		
		((UnityScript.Lang.Array)(arr[1]))[0] = xMin2;
		((UnityScript.Lang.Array)(arr[1]))[1] = xMax2;
		((UnityScript.Lang.Array)(arr[1]))[2] = yMin2;
		((UnityScript.Lang.Array)(arr[1]))[3] = yMax2;
		
		((UnityScript.Lang.Array)(arr[2]))[0] = xMin3;
		((UnityScript.Lang.Array)(arr[2]))[1] = xMax3;
		((UnityScript.Lang.Array)(arr[2]))[2] = yMin3;
		((UnityScript.Lang.Array)(arr[2]))[3] = yMax3;
		
		((UnityScript.Lang.Array)(arr[3]))[0] = xMin4;
		((UnityScript.Lang.Array)(arr[3]))[1] = xMax4;
		((UnityScript.Lang.Array)(arr[3]))[2] = yMin4;
		((UnityScript.Lang.Array)(arr[3]))[3] = yMax4;
	}
	
	
	virtual public void changeSize(float scale)
	{
		// Pan speed scales with the zoom, so with speed 1, scale 20 gives currentSpeed 20 and
		// zoomLevel 1.
		cam.orthographicSize = scale;
		currentSize = cam.orthographicSize;
		currentSpeed = scale * speed;
		print("currentSpeed " + currentSpeed);
		// The sizes are compared exactly, so a size such as 25 leaves zoomLevel, and so the clamp
		// bounds, as they were.
		if(currentSize == 15f)
		{
			zoomLevel = 0;
		}
		else if(currentSize == 20f)
		{
			zoomLevel = 1;
		}
		else if(currentSize == 30f)
		{
			zoomLevel = 2;
		}
		else if(currentSize == 40f)
		{
			zoomLevel = 3;
		}
	}


	virtual public void Start () 
	{
		
	}

	virtual public void StartMove()
	{
		canMove = true;
	}
	
	virtual public void StopMove()
	{
		canMove = false;
	}
	
	/// <summary>
	/// Starts at 1, so the second set of bounds applies until changeSize picks a listed size.
	/// </summary>
	int zoomLevel = 1;
	
	/// <summary>
	/// Index 0 to 3 reads xMin, xMax, yMin or yMax of the bounds for the current zoomLevel.
	/// </summary>
	virtual public float getFloat(int index)
	{
		return (float) ((UnityScript.Lang.Array)(arr[zoomLevel]))[index];
	}

	virtual public void checkPos()
	{
		Vector3 p = transform.position;
		transform.position = new Vector3(Mathf.Clamp(p.x, getFloat(0), getFloat(1)), Mathf.Clamp(p.y, getFloat(2), getFloat(3)), p.z);
	}
	
	public float xMin1 = -73.5f;		
	public float xMax1 = 73.5f;
	public float yMin1 = -100f;
	public float yMax1 = 100f;
	
	public float xMin2 = -41;		
	public float xMax2 = 55;
	public float yMin2 = -100f;
	public float yMax2 = 100f;
	
	public float xMin3 = -47.7f;		
	public float xMax3 = 47.7f;
	public float yMin3 = -57f;
	public float yMax3 = 57f;
	
	public float xMin4 = -41;		
	public float xMax4 = 55;
	public float yMin4 = -100f;
	public float yMax4 = 100f;
	
	public UnityScript.Lang.Array arr = new UnityScript.Lang.Array();
	
	public bool isSlide = false;
	// Update is called once per frame
	virtual public void Update () 
	{
		if(!canMove) return;
		// Only one arrow key is handled per frame, in the order up, down, right, left, and each
		// moves currentSpeed units.
		if(Input.GetKey(KeyCode.UpArrow))
		{
			transform.position = new Vector3(transform.position.x, transform.position.y + currentSpeed ,transform.position.z);
			checkPos();
		}
		else if(Input.GetKey(KeyCode.DownArrow))
		{
			transform.position = new Vector3(transform.position.x, transform.position.y - currentSpeed ,transform.position.z);
			checkPos();

		}
		else if(Input.GetKey(KeyCode.RightArrow))
		{
			transform.position = new Vector3(transform.position.x + currentSpeed, transform.position.y  ,transform.position.z);
			checkPos();

		}
		else if(Input.GetKey(KeyCode.LeftArrow))
		{
			transform.position = new Vector3(transform.position.x - currentSpeed, transform.position.y ,transform.position.z);
			checkPos();

		}


		if (Input.touchCount == 1)
		if (Input.GetTouch(0).phase == TouchPhase.Moved) 
		{
			Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
			// The object moves opposite to the finger, scaled by currentSpeed, and is then
			// clamped.
			transform.Translate(-touchDeltaPosition.x * currentSpeed, 0, -touchDeltaPosition.y * currentSpeed);
			checkPos();
		}
	}
	
	virtual public void Main()
	{
	}
}
