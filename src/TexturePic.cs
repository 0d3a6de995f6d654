using UnityEngine;

/// <summary>
/// Shows a texture on its renderer. A click on its collider dispatches "Click" with its name, as
/// ButtonPlane does.
/// </summary>
public class TexturePic : MonoBehaviour {
	public EventDispatcher ed = new EventDispatcher();
	bool isClick;

	public void setTexture(Texture2D pic) {
		renderer.enabled = true;
		renderer.material.SetTexture("_MainTex", pic);
	}

	public void clear() {
		renderer.enabled = false;
	}

	void Update() {
		if (!ButtonPlane.allCanClick)
			return;
		if (Input.GetMouseButtonDown(0)) {
			isClick = isHit();
		} else if (isClick && Input.GetMouseButtonUp(0)) {
			isClick = false;
			if (isHit())
				ed.dispatchEvent(new Occurrence("Click", name));
		}
	}

	bool isHit() {
		Collider col = RayClick.click(1 << gameObject.layer);
		return col != null && col == collider;
	}
}
