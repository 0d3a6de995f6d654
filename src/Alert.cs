/*
 * Shows a modal message box as a HUD layer. Each static show overload replaces the shared instance
 * with a new Alert, sets its mode and adds it to the HUD. The modes are a single Confirm button,
 * two or three labelled buttons, a text field, an embedded IGUI, or a timed box with no buttons.
 * Creating an Alert clears ButtonPlane.allCanClick so 3D buttons stop reacting, and hide or Hide
 * sets it back and removes the layer. A pressed button hides the box first, then runs the stored
 * Action or dispatches an Occurrence through the EventDispatcher that the label overloads return.
 */
using System;
using UnityEngine;

public class Alert : IGUI {
    /// <summary>
    /// Holds the most recently created alert. Each show overload replaces it, and setRect,
    /// setOffset and the static Hide act on it, so call them after the show they are meant for.
    /// </summary>
    static Alert instance;
    /// <summary>
    /// Shared by every alert and set only through init, which must run before any alert is drawn.
    /// </summary>
    static GUISkin skin;
    static Texture2D background;

    public static void init(Texture2D background,GUISkin skin) {
        Alert.skin = skin;
        Alert.background = background;
    }

    /// <summary>
    /// Set true only by the two- and three-button overloads, and read back through isVisible.
    /// </summary>
    bool visible = false;
    /// <summary>
    /// When true, OnGUI stops after the text and any embedded IGUI, so the box closes only through
    /// the delayed hide that the timed overloads schedule.
    /// </summary>
    bool noButton = false;
    string str;
    Action cancel;
    Action callback;
    private Action<string> callbackString;
    bool hasTextField;

    bool isTwoButtons = false;
    bool isThreeButtons = false;
    string btn1 = "Confirm";
    string btn2 = "Cancel";
    string btn3;

    Vector2 offset = Vector2.zero;

    int width = 600;
    int height = 600;

    int btnWidth = 210;
    int btnHeight = 100;

    object invoker = null;
    private string text;
    /// <summary>
    /// Created only by the label overloads that return it. The buttons dispatch through it when no
    /// Action is stored.
    /// </summary>
    EventDispatcher ed = null;
    IGUI igui;

    public static void setRect(int width, int height) {
        instance.width = width;
        instance.height = height;
    }

    /// <summary>
    /// Clears allCanClick so ButtonPlanes ignore clicks while the box is up; hide restores it. On a
    /// 960-pixel-tall screen the box shrinks to 540 and the buttons to 160 by 80.
    /// </summary>
    public Alert() {
        instance = this;
        ButtonPlane.allCanClick = false;
        if (Screen.height == 960) {
            this.width = 540;
            this.height = 540;
            btnWidth = 160;
            btnHeight = 80;
        }
    }

    public static void setOffset(Vector2 offset) {
        instance.offset = offset;
    }

    public static void show(string str) {
        instance = new Alert();
        instance.setText(str);
        instance.isTwoButtons = false;
        HUD.addLayer(instance);
    }

    public static void show(string str, Action callback) {
        instance = new Alert();
        instance.callback = callback;
        instance.setText(str);
        instance.isTwoButtons = false;
        HUD.addLayer(instance);
    }

    /// <summary>
    /// Adds a text field pre-filled with text. On Confirm the edited string is passed to callback.
    /// </summary>
    public static void show(string str, string text, Action<string> callback) {
        instance = new Alert();
        
        instance.text = text;
        instance.callbackString = callback;
        instance.setText(str);
        instance.hasTextField = true;
        instance.isTwoButtons = false;
        HUD.addLayer(instance);
    }



    private void setText(string str) {
        this.str = str;
    }

    public void hide() {
        ButtonPlane.allCanClick = true;
        HUD.removeLayer(this);
    }

    public static void Hide() {
        ButtonPlane.allCanClick = true;
        HUD.removeLayer(instance);
    }

    public void OnGUI() {
        // Centres the box, then shifts it by offset. r is its screen rect, and every control below
        // is placed relative to r.
        Rect r = GUITool.drawOnCenter(background, width, height, (int)offset.x, (int)offset.y);
		// The text is inset 35 pixels on each side and 45 from the top, so a 600-wide box gives a
		// 530-wide label.
		GUI.Label(new Rect(r.x + 35, r.y + 45, width - 70, height - 90), str, skin.textArea);	

        
        // An embedded IGUI from show(IGUI) draws over the text and under the buttons.
        if (igui != null)
            igui.OnGUI();
        if (noButton)
            return;
        // With width 600 and btnWidth 210, the left button starts at r.x+48 and the right at
        // r.x+342, leaving an 84-pixel gap. Both tops sit 1.5 button heights above the bottom
        // edge, so 50 pixels remain below them.
        if (isTwoButtons) {
            // The left button shows btn2 and runs cancel, or dispatches an Occurrence named after
            // btn2 when no cancel was given. The right button does the same with btn1 and
            // callback.
            if (GUI.Button(new Rect(r.x + width / 2 - btnWidth * 1.2f, r.y + height - btnHeight * 1.5f, btnWidth, btnHeight), btn2, skin.button)) {
                hide();
                if (cancel != null)
                    cancel();
                else
                    ed.dispatchEvent(new Occurrence(btn2));
            }
            if (GUI.Button(new Rect(r.x + width / 2 + btnWidth * 0.2f, r.y + height - btnHeight * 1.5f, btnWidth, btnHeight), btn1, skin.button)) {
                MonoBehaviour.print(ed);
                hide();
                if (callback != null)
                    callback();
                else
                    ed.dispatchEvent(new Occurrence(btn1));

            }
        } else if (isThreeButtons) {

            // The three-button layout uses fixed pixel positions that ignore width and height.
            // Each button dispatches a GetEvent occurrence carrying its label.
            if (GUI.Button(new Rect(r.x + 50, r.y + 213, 130, 57), btn1, skin.button)) {
                hide();
                ed.dispatchEvent(new Occurrence("GetEvent", btn1));
            }

            if (GUI.Button(new Rect(r.x + 250 - 60, r.y + 213, 130, 57), btn2, skin.button)) {
                hide();
                ed.dispatchEvent(new Occurrence("GetEvent", btn2));
            }
            if (GUI.Button(new Rect(r.x + 330, r.y + 213, 130, 57), btn3, skin.button)) {
                hide();
                ed.dispatchEvent(new Occurrence("GetEvent", btn3));
            }
        } else if (GUI.Button(new Rect(r.x + (r.width / 2) - btnWidth / 2, r.y + height - btnHeight * 1.5f, btnWidth, btnHeight), "Confirm", skin.button)) {

            // hide runs before the callbacks, as in the two-button order.
            hide();
            // The single button always reads Confirm, whatever btn1 holds. An Action callback and
            // a string callback may both run.
            if (callback != null)
                callback();
            if (callbackString != null) {
                callbackString(text);
            }
            invoker = null;
        }
        if (hasTextField) {
            // Sits 180 pixels above the box bottom and writes edits back into text, which Confirm
            // hands to callbackString.
            text = GUI.TextField(new Rect(r.x + 100, r.y + height - 180, 300, 50), text, HUD.SKIN.textField);
        }
    }

    public bool isVisible() {
        return visible;
    }

    /// <summary>
    /// Two buttons wired to Actions: method runs from the right button, labelled Confirm by
    /// default, and cancel from the left, labelled Cancel.
    /// </summary>
    internal static void show(string str, Action method, Action cancel) {
        instance = new Alert();
        instance.visible = instance.isTwoButtons = true;
        instance.setText(str);
        instance.cancel = cancel;
        instance.callback = method;
        HUD.addLayer(instance);
    }

    /// <summary>
    /// Has no buttons; SharpTimer is asked to call hide by name after duration.
    /// </summary>
    internal static void show(string str, float duration) {
        instance = new Alert();
        instance.visible = instance.isTwoButtons = false;
        instance.noButton = true;
        instance.setText(str);
        SharpTimer.delay(instance, "hide", duration);
        HUD.addLayer(instance);
    }

    /// <summary>
    /// Two labelled buttons that report through the returned EventDispatcher instead of Actions.
    /// Listeners receive an Occurrence named after the pressed label.
    /// </summary>
    internal static EventDispatcher show(string str, string btn1, string btn2) {
        instance = new Alert();
        instance.visible = instance.isTwoButtons = true;
        instance.ed = new EventDispatcher();
        instance.setText(str);
        instance.btn1 = btn1;
        instance.btn2 = btn2;
        HUD.addLayer(instance);
        return instance.ed;
    }

    internal static EventDispatcher show(string str, string btn1, string btn2, string btn3) {
        instance = new Alert();
        instance.visible = instance.isThreeButtons = true;
        instance.ed = new EventDispatcher();
        instance.setText(str);
        instance.btn1 = btn1;
        instance.btn2 = btn2;
        instance.btn3 = btn3;
        HUD.addLayer(instance);
        return instance.ed;
    }

    /// <summary>
    /// The text is empty, so only igui draws in the box above the single Confirm button. The alert
    /// is returned so callers can change it.
    /// </summary>
    internal static Alert show(IGUI igui) {
        instance = new Alert();
        instance.setText(string.Empty);
        instance.igui = igui;
        instance.isTwoButtons = false;
        HUD.addLayer(instance);
        return instance;
    }

    internal static void show(IGUI igui, float duration) {
        Alert a = show(igui);
        a.noButton = true;
        SharpTimer.delay(a, "hide", duration);
    }

   
}
