// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin): every control drawn
// is recorded with Engine.RecordGUI, buttons see the mouse release, GUILayout stacks areas, rows and columns.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyle { }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
        public GUIStyle textArea = new GUIStyle();
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public static class GUI
    {
        public static Color color = Color.white;

        internal static int usedFrame = -1;

        // True when mouse button 0 was released this frame inside r (GUI y runs down from the top)
        // and no control drawn before took that release, as Unity's event is used once.
        internal static bool clicked(Rect r)
        {
            Vector3 m = Input.mousePosition;
            // Unlike Unity, where a button returns true only if the press also began on it, any
            // release of button 0 inside r counts here.
            if (usedFrame == Time.frameCount || !Input.GetMouseButtonUp(0) || !r.Contains(new Vector2(m.x, Screen.height - m.y)))
                return false;
            usedFrame = Time.frameCount;
            return true;
        }

        public static void Label(Rect position, string text) { Engine.RecordGUI("Label", position, text); }
        /// <summary>
        /// The style is ignored here, unlike Unity, which draws the control with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

        public static bool Button(Rect position, string text)
        {
            Engine.RecordGUI("Button", position, text);
            return clicked(position);
        }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
        /// <summary>
        /// The image's name is recorded as the button's text here, where Unity draws the image.
        /// </summary>
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image.name); }

        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            if (image == null) return;
            Engine.RecordGUI("Texture", position, image.name);
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            if (Engine.typedText != null) text = Engine.typedText;
            Engine.RecordGUI("TextField", position, text);
            return text;
        }
    }

    public sealed class GUILayoutOption
    {
        internal bool isWidth;
        internal float value;
        internal GUILayoutOption(bool isWidth, float value) { this.isWidth = isWidth; this.value = value; }
    }

    public static class GUILayout
    {
        // A group lays its controls left-to-right (horizontal) or top-down from (x, y); cx, cy is the next slot.
        class Group
        {
            public bool horizontal;
            public float x, y, cx, cy, w, h;
            public Group(bool horizontal, float x, float y) { this.horizontal = horizontal; this.x = cx = x; this.y = cy = y; }
            public Rect place(float width, float height)
            {
                Rect r = new Rect(cx, cy, width, height);
                advance(width, height);
                return r;
            }
            public void advance(float width, float height)
            {
                if (horizontal) { cx += width; w = cx - x; h = Mathf.Max(h, height); }
                else { cy += height; h = cy - y; w = Mathf.Max(w, width); }
            }
        }

        static readonly Stack<Group> groups = new Stack<Group>();
        static int frame = -1;
        static Group top { get { return groups.Count > 0 ? groups.Peek() : new Group(false, 0, 0); } }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(true, width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(false, height); }

        public static void BeginArea(Rect screenRect)
        {
            // Like Unity's per-pass layout: groups left open by an earlier frame are dropped.
            if (frame != Time.frameCount) { groups.Clear(); frame = Time.frameCount; }
            // Only the area's corner is kept: controls are not clipped to its width and height, as
            // they are in Unity.
            groups.Push(new Group(false, screenRect.x, screenRect.y));
        }
        public static void EndArea() { groups.Pop(); }

        public static void BeginHorizontal() { begin(true); }
        public static void EndHorizontal() { end(); }
        public static void BeginVertical() { begin(false); }
        public static void EndVertical() { end(); }
        static void begin(bool horizontal) { Group p = top; groups.Push(new Group(horizontal, p.cx, p.cy)); }
        static void end() { Group g = groups.Pop(); top.advance(g.w, g.h); }

        public static void Space(float pixels)
        {
            Group g = top;
            if (g.horizontal) g.advance(pixels, 0); else g.advance(0, pixels);
        }

        // Without options a control is 8 px per character wide and 20 px high.
        static Rect place(string text, GUILayoutOption[] options)
        {
            float w = (text ?? "").Length * 8, h = 20;
            foreach (GUILayoutOption o in options) { if (o.isWidth) w = o.value; else h = o.value; }
            return top.place(w, h);
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Label(place(text, options), text);
        }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Button(place(text, options), text);
        }
    }
}
