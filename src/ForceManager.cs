using UnityEngine;

/// <summary>
/// Subscribes the ForceButton click to open, which currently does nothing.
/// </summary>
public class ForceManager : MonoBehaviour {
    private void Awake() {
        GameObject g1 = GameObject.Find("ForceButton");
        ButtonPlane b1 = g1.GetComponent<ButtonPlane>();
        b1.ed.addEventListener("Click", "open", this);
    }

    public void open() {
    }

    private void Start() {
    }

    private void Update() {
    }
}
