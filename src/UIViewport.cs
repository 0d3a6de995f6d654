using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera that serves as the source point of reference, such as the main camera.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left anchor point, used to calculate the viewport rectangle.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right anchor point, used to calculate the viewport rectangle.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Multiplier applied to the viewport height to get the orthographic size.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Falls back to the main camera when no source camera is assigned.
	/// </summary>
	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Builds a normalized rect from screen points. Screen y grows upward, so br.y is the
			// bottom edge. E.g. tl (100,500) and br (300,200) on a 1000x1000 screen give (0.1,
			// 0.2, 0.2, 0.3).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			float full = fullSize * rect.height;

			// The camera is written only when a value changes.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != full) mCam.orthographicSize = full;
		}
	}
}
