/*
 * Hooks the ForceButton's Click event to open, whose body is empty; Start and Update do nothing.
 */
using UnityEngine;

public class ForceManager : MonoBehaviour {
    private void Awake() {
        ButtonPlane button = GameObject.Find("ForceButton").GetComponent<ButtonPlane>();
        button.ed.addEventListener("Click", "open", this);
    }

    public void open() {
    }

    private void Start() {
    }

    private void Update() {
    }
}
