using UnityEngine;

/// <summary>
/// On the Sim's object: a mouse click on a tile dispatches "Click" with the tile's GameObject, a
/// click that hits no tile dispatches "Unselect".
/// </summary>
public class ClickManager : MonoBehaviour {
	public EventDispatcher ed = new EventDispatcher();

	void Update () {
		if (!Input.GetMouseButtonUp(0))
			return;
		Collider col = RayClick.click(-1);
		if (col != null && col.GetComponent<Building>() != null) {
			ed.dispatchEvent(new Occurrence("Click", col.gameObject));
		} else {
			ed.dispatchEvent(new Occurrence("Unselect"));
		}
	}
}
