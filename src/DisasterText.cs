using UnityEngine;

/// <summary>
/// The next disaster's name and the time left before it, counting down with each EventManager
/// tick. The time shows only after permitTime (skill Prediction), the name only after permitName
/// (skill Ascertain).
/// </summary>
public class DisasterText : MonoBehaviour {
	static DisasterText instance;
	bool isTimePermitted;
	bool isNamePermitted;
	string disasterName = string.Empty;
	int time;
	EventTimeHandle tick;

	void Awake() {
		instance = this;
	}

	public static void permitTime() {
		instance.isTimePermitted = true;
		instance.show();
	}

	public static void permitName() {
		instance.isNamePermitted = true;
		instance.show();
	}

	/// <summary>
	/// Replaces the countdown of the previous disaster.
	/// </summary>
	public void setText(string name, int time) {
		disasterName = name;
		this.time = time;
		if (tick != null) {
			tick.cancel();
		}
		tick = EventTimeHandle.newHandleRepeat(1, countDown);
		show();
	}

	void countDown() {
		if (time > 0) {
			time--;
		}
		show();
	}

	void show() {
		transform.Find("name").GetComponent<UILabel>().text = isNamePermitted ? disasterName : string.Empty;
		transform.Find("time").GetComponent<UILabel>().text = isTimePermitted ? StringHandle.getTimeString(time) : string.Empty;
	}
}
