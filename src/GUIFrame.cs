/*
 * Serves as a base for menu screens. Subclasses register buttons through addButton, and OnGUI
 * draws a full-screen background with a centred vertical stack of those buttons. Clicking a button
 * runs its action. After LoadLevel starts a level load, the buttons are replaced by a Loading
 * label.
 */
using UnityEngine;

public class GUIFrame : MonoBehaviour {
    public int centerStyle;

    public Texture2D background;
    public int buttonStyleNum;
    public GUISkin skin;
    protected GUIStyle buttonStyle;
    private bool isLoading = false;
    public float ButtonWidth = 200;
    public float ButtonHeight = 50;

    public int buttonY = 200;

    Rect backgroundRect;

    /// <summary>
    /// Kept parallel by index through addButton, so each name pairs with the action at the same
    /// position.
    /// </summary>
    System.Collections.Generic.List<string> buttonNames = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<System.Action> buttonActions = new System.Collections.Generic.List<System.Action>();

    protected void addButton(string name, System.Action action) {
        buttonNames.Add(name);
        buttonActions.Add(action);
    }


    protected void Start() {
        if (skin != null) {
            // Without a skin, buttonStyle stays null and the loading label is drawn unstyled.
            buttonStyle = skin.customStyles[buttonStyleNum];
        }
    }
    protected void OnGUI() {
        backgroundRect = new Rect(0, 0, Screen.width, Screen.height);
        GUI.DrawTexture(backgroundRect, background);

        // Once LoadLevel sets isLoading, every later frame draws only Loading over the background.
        if (isLoading) {
            if (skin != null)
                GUI.Label(new Rect(0, 0, Screen.width, Screen.height),
                "Loading", skin.customStyles[centerStyle]);
            else
                GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "Loading");
            return;
        }
        // The column is centred horizontally and runs from buttonY to the screen bottom, with
        // buttons stacked 20 pixels apart.
        GUILayout.BeginArea(new Rect(
            Screen.width / 2 - ButtonWidth / 2,
            buttonY,
            ButtonWidth,
            Screen.height - buttonY));
        GUILayout.BeginVertical();
        for (int i = 0; i < buttonActions.Count; i++) {
            if (GUILayout.Button(buttonNames[i], buttonStyle,
                GUILayout.Width(ButtonWidth),
                GUILayout.Height(ButtonHeight))            
                ) {
                buttonActions[i]();
            }
            GUILayout.Space(20);
        }
        GUILayout.EndVertical();
        GUILayout.EndArea();

    }

    protected void LoadLevel(string level) {
        isLoading = true;
        Application.LoadLevel(level);
    }
}
