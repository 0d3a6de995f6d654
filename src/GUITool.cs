/*
 * Provides static helpers that place immediate-mode GUI elements in the middle of the screen,
 * optionally shifted by an offset. They draw a texture, a label or an empty button there. Textures
 * named by string are fetched through ImageLoader. A static constructor loads a GUISkin from
 * Resources for the one-argument label helper.
 */
using UnityEngine;

public class GUITool {
    static GUISkin skin;
    public GUITool() {
    }

    /// <summary>
    /// Loads the skin once before first use; only the one-argument LableOnCenter reads it, through
    /// customStyles[2].
    /// </summary>
    static GUITool() {
        skin = Resources.Load("ArtAssets/GuiSkin/GUISkin") as GUISkin;
    }

    /// <summary>
    /// Integer division truncates: a 201-wide rect on a 1024-wide screen starts at 512 - 100 = 412.
    /// </summary>
    public static Rect centerRect(int width, int height) {
        return new Rect(Screen.width / 2 - width / 2,
            Screen.height / 2 - height / 2, width, height);
    }

    public static Vector2 drawOnCenter(string name, int width, int height) {
        Vector2 v = new Vector2(Screen.width / 2 - width / 2,
            Screen.height / 2 - height / 2);
        // The texture is fetched through ImageLoader on each call.
        GUI.DrawTexture(new Rect(v.x, v.y, width, height), ImageLoader.load(name), ScaleMode.StretchToFill);
        return v;
    }

    public static void drawOnCenter(Texture2D pic, int width, int height) {
        GUI.DrawTexture(new Rect(
            Screen.width / 2 - width / 2,
            Screen.height / 2 - height / 2,
            width, height), pic, ScaleMode.StretchToFill);
    }

    public static void drawOnTop(string name, int width, int height) {
        GUI.DrawTexture(new Rect(Screen.width / 2 - width / 2,0, width, height), ImageLoader.load(name));
    }

    /// <summary>
    /// Draws an empty-labelled button over the centred area and returns true when it is clicked.
    /// </summary>
    internal static bool drawBoxOnCenter(int width, int height) {
        return GUI.Button(new Rect(Screen.width / 2 - width / 2,
           Screen.height / 2 - height / 2, width, height), string.Empty);
    }

    internal static void LableOnCenter(string text) {
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height),
            text, skin.customStyles[2]);
    }

    internal static void LableOnCenter(string text, GUIStyle style) {
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height),
            text, style);
    }

    /// <summary>
    /// The offset moves the centred rect, which is returned so callers such as Alert can lay
    /// controls out inside it.
    /// </summary>
    internal static Rect drawOnCenter(Texture2D pic, int width, int height,int xoffest,int yoffset) {
        Rect rect = new Rect(
            Screen.width / 2 - width / 2 + xoffest,
            Screen.height / 2 - height / 2 + yoffset,
            width, height);
        GUI.DrawTexture(rect, pic, ScaleMode.StretchToFill);
        return rect;
    }
    internal static void drawOnCenter(string pic, int width, int height,int xoffest,int yoffset) {
        Rect rect = new Rect(
            Screen.width / 2 - width / 2 + xoffest,
            Screen.height / 2 - height / 2 + yoffset,
            width, height);
        GUI.DrawTexture(rect, ImageLoader.load(pic), ScaleMode.StretchToFill);
    }
}
