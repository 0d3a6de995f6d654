/*
 * Draws a short text with OnGUI at a screen position held by a component added to a GameObject.
 * showfloatText projects the object to the screen, centres the text by an estimated width and
 * places it above the object. The text drifts upward for 0.7 seconds, and the component removes
 * itself after 1.5 seconds. Nothing draws until isStart is set by floatText or showText.
 */
using UnityEngine;
using System;

public class FloatText : MonoBehaviour
{
    float Point = 0;
    float GetHitEffect = 0;
    float targY;
    Vector3 PointPosition;
    Vector2 screenPos2 = Vector2.zero;
    string text;
    public GUIStyle PointSkin;
    public GUIStyle PointSkinShadow;

    bool isRemove;
    bool isStart;
    public bool hasBackground;
    private bool isFloat;
    private float speed;

    public static FloatText showText(GameObject go, string text) {
        FloatText ft = go.AddComponent<FloatText>();
        ft.floatText(text);
        return ft;
    }

    void Awake() {
    }

    private void Start() {
        Point = Mathf.Round(UnityEngine.Random.Range(Point / 2, Point * 2));
        PointPosition = transform.position;
    }

    public void setPos(Vector2 pos) {
        screenPos2 = pos;
    }

    void OnGUI() {
        if (!isStart)
            return;
        if (isFloat)
            screenPos2 -= Vector2.up * Time.deltaTime * speed;
        // With a background the text is drawn twice in the default style: a copy offset by 8 and
        // 12 pixels, then the main text on top.
        if (hasBackground) {
            GUI.Label(new Rect(screenPos2.x +20 +8, screenPos2.y + 12, 580*1, 120), text);
            GUI.Label(new Rect(screenPos2.x + 20, screenPos2.y, 580 * 1, 120), text);
		} else
            GUI.Label(new Rect(screenPos2.x, screenPos2.y, 580, 120), text, HUD.SKIN.label);
        if (isRemove) {
            GetHitEffect += Time.deltaTime * 30;
            GUI.color = new Color(1, 1, 1, 1 - (GetHitEffect - 50) / 7);
        }


    }

    public void removeText() {
        Destroy(this);
    }

    public void showText() {
        print("showText");
        isStart = true;
    }

    public void floatText(string text) {
        this.text = text;
        isStart = true;
        targY = Screen.height / 2;
    }
    void Update() {
        if (!isStart)
            return;
        if (targY >= Screen.height / 2 + 10)
            targY -= Time.deltaTime * 20;
    }
    internal static FloatText showfloatText(GameObject gameObject, string message, float speed) {
        FloatText text = gameObject.AddComponent<FloatText>();
        text.floatText(message);
        text.speed = speed;
        Vector2 screenPos = Camera.mainCamera.WorldToScreenPoint(gameObject.transform.position);
        // Estimates 22 pixels per character for centring and flips y into GUI space, 80 pixels
        // above the object. "Hello" shifts left by 55.
        screenPos = new Vector2(screenPos.x - strLength(message) / 2, Screen.height - screenPos.y - 80);
        text.isFloat = true;
        text.setPos(screenPos);
        text.delayRemove();
        text.delayStop();
        return text;
    }
    static int strLength(string str) {
        print(( str.Length * 22));
        return str.Length * 22;
    }
    private void delayRemove() {
        // Destroys only this component, at 1.5 seconds, after the drift has stopped.
        Invoke("removeText", 1.5f);
    }

    private void delayStop() {
        Invoke("stopText", 0.7f);
    }

    private void stopText() {
        this.isFloat = false;
    }
}
