/*
 * Base for panels built from child objects. Awake subscribes getEvent to each direct child's
 * ButtonPlane or TexturePic "Click" events. getEvent then runs the method whose name arrives as
 * the payload, such as a ButtonPlane's GameObject name. showAlert ignores clicks while its alert
 * is open. Helper methods find children by name to set textures or labels, and others broadcast
 * enable, disable or UpdatePos to every child by SendMessage.
 */
using UnityEngine;

public class GUIPanel : MonoBehaviour {

    bool isActive = true;

    /// <summary>
    /// Panel clicks stay ignored until the alert's Confirm, then for 0.2 more seconds through
    /// delayActive.
    /// </summary>
    protected void showAlert(string str) {
        deactive();
        Alert.show(str, delayActive);
    }

    void delayActive() {
        Invoke("active", 0.2f);
    }

    void active() {
        isActive = true;
    }

    void deactive() {
        isActive = false;
    }

    void Awake() {
        listen();
        AwakeHandle();
    }

    protected virtual void AwakeHandle() {
    }

    protected void listen() {
        // Only direct children are checked, and a child with a ButtonPlane is not also checked for
        // a TexturePic.
        for (int i = 0; i < transform.GetChildCount(); i++) {
            ButtonPlane button = transform.GetChild(i).GetComponent<ButtonPlane>();
            if (button != null)
                button.ed.addEventListener("Click", "getEvent", this);
            else {
                TexturePic pic = transform.GetChild(i).GetComponent<TexturePic>();
                if (pic != null)
                    pic.ed.addEventListener("Click", "getEvent", this);
            }
        }
    }

    /// <summary>
    /// The payload names a method on this object, which Invoke runs by name with zero delay.
    /// </summary>
    public void getEvent(string str) {
        if (isActive)
            Invoke(str, 0);
    }

    protected void hide(string name) {
        transform.Find(name).renderer.enabled = false;
    }

    /// <summary>
    /// Textures go to the child's setTexture message; anything else is stored as text in its
    /// LabelPanel.
    /// </summary>
    protected void mapping(object arg, string name) {
        if (arg is Texture2D) {
            transform.Find(name).SendMessage("setTexture", arg as Texture2D);
        } else {
            transform.Find(name).GetComponent<LabelPanel>().label = "" + arg;
        }
    }


    public void UpdatePos() {
        for (int i = 0; i < transform.GetChildCount(); i++) {
            print(transform.GetChild(i).name);
            transform.GetChild(i).SendMessage("UpdatePos", SendMessageOptions.DontRequireReceiver);
        }
    }

    protected string getMapping(string name) {
        return transform.Find(name).GetComponent<LabelPanel>().label;
    }

    public void enable() {
        for (int i = 0; i < transform.GetChildCount(); i++) {
            transform.GetChild(i).SendMessage("enable", SendMessageOptions.DontRequireReceiver);
        }
    }
    public void disable() {
        for (int i = 0; i < transform.GetChildCount(); i++) {
            transform.GetChild(i).SendMessage("disable", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Destroys the whole panel GameObject along with its children.
    /// </summary>
    protected virtual void Cancel() {
        GameObject.Destroy(gameObject);
    }
}
[System.Serializable]

public class GUIRect {
    public float x;
    public float y;
    public float width;
    public float height;
    public GUIRect(Rect rect) {
        height = rect.height;
        width = rect.width;
        x = rect.x;
        y = rect.y;
    }
    public GUIRect() {

    }
    public Rect getRect() {
        return new Rect(x, y, width, height);
    }
}
