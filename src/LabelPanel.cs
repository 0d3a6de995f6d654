/*
 * Draws a text label centred on the screen position of its transform, registered with HUD under
 * the name drawGUI. Update recomputes the rects every frame. When glowStyle is neither 0 nor 36,
 * the text is drawn four times in the glow style, shifted diagonally by glowWidth, and then once
 * on top in the main style. disable and enable call OnDestroy and Start to unregister from HUD and
 * register again.
 */
using UnityEngine;

public class LabelPanel : MonoBehaviour
{
    protected Vector3 pos;
    public string label;
    public Camera cam;

    public int Width = 180;
    public int Heigth = 40;
    public int style = 9;
    public int glowStyle = 9;
    public int glowWidth = 1;

    private GUIStyle glowSkin;
    private GUIStyle labelSkin;
    private Vector3 oldPos;
    private Rect rect1;
    private Rect rect2;
    private Rect rect3;
    private Rect rect4;
    private Rect rect5;

    void Start()
    {
        if (cam == null)
            cam = Camera.main;
        UpdatePos();
        // Both styles are indexes into HUD.SKIN.customStyles, so HUD must have chosen its skin
        // before this Start.
        glowSkin = HUD.SKIN.customStyles[glowStyle];
        labelSkin = HUD.SKIN.customStyles[style];
        HUD.addLayer("drawGUI", this);
    }

    void OnDestroy()
    {
        HUD.removeLayer(this);
    }

    public void UpdatePos()
    {
        if (cam != null)
            pos = cam.WorldToScreenPoint(transform.position);
        if (glowStyle != 0 && glowStyle != 36)
        {
            // The y value is flipped because screen points count up from the bottom while GUI
            // rects count down from the top. Example: pos (400, 300) on a 960 pixel screen with
            // Width 180, Heigth 40 and glowWidth 1 gives rect5 at (310, 640) and rect1 at (309,
            // 639).
            rect1 = new Rect(pos.x - Width / 2 - glowWidth, Screen.height - pos.y - Heigth / 2 - glowWidth, Width, Heigth);
            rect2 = new Rect(pos.x - Width / 2 - glowWidth, Screen.height - pos.y - Heigth / 2 + glowWidth, Width, Heigth);
            rect3 = new Rect(pos.x - Width / 2 + glowWidth, Screen.height - pos.y - Heigth / 2 - glowWidth, Width, Heigth);
            rect4 = new Rect(pos.x - Width / 2 + glowWidth, Screen.height - pos.y - Heigth / 2 + glowWidth, Width, Heigth);
        }
        rect5 = new Rect(pos.x - Width / 2, Screen.height - pos.y - Heigth / 2, Width, Heigth);
    }

    protected virtual void drawGUI()
    {
        if (glowStyle != 0 && glowStyle != 36)
        {
            GUI.Label(rect1, label, glowSkin);
            GUI.Label(rect2, label, glowSkin);
            GUI.Label(rect3, label, glowSkin);
            GUI.Label(rect4, label, glowSkin);
        }
        GUI.Label(rect5, label, labelSkin);
    }

    private void setLabel(string str)
    {
        label = str;
    }

    public void disable()
    {
        OnDestroy();
    }

    public void enable()
    {
        Start();
    }

    /// <summary>
    /// Shows text now and clears it after delay seconds; Invoke finds "hide" by name.
    /// </summary>
    internal void delayHide(string text, float delay)
    {
        setLabel(text);
        Invoke("hide", delay);
    }

    void Update()
    {
        UpdatePos();
    }

    void hide()
    {
        setLabel(string.Empty);
    }
}
