/*
 * Draws a table with immediate-mode GUI: a 50-pixel header strip of column names, then each row as
 * a full-width empty button with its cells laid over it. Clicking a row dispatches "Click"
 * carrying the id stored for that row array. setSkin must be called before OnGUI.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataGrid : IGUI {

    string[] columns;
    List<string[]> rows = new List<string[]>();
    /// <summary>
    /// Keyed by the row array reference, so rows with equal contents still map to their own ids.
    /// </summary>
    Dictionary<string[], object> ids = new Dictionary<string[], object>();
    Rect rect;
    int width;
    int size;
    Rect columnRect;

    public EventDispatcher ed = new EventDispatcher();
    GUISkin skin;
    object id;
    int index;

    public DataGrid(string[] columns, Rect rect) {
        this.columns = columns;
        this.size = columns.Length;
        // Integer column width: a 600-wide rect with 4 columns gives 150 each.
        width = (int)rect.width / columns.Length;
        this.columnRect = new Rect(rect.x, rect.y, rect.width, 50);
    }

    public void addItem(object id, string[] row) {
        rows.Add(row);
        ids[row] = id;
    }

    public void OnGUI() {
        GUILayout.BeginArea(columnRect);
        GUILayout.BeginHorizontal();
        for (int i = 0; i < size; i++) {
            GUILayout.Label(columns[i], skin.label, GUILayout.Width(width));
        }
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        int j = 1;
        foreach (string[] row in rows) {
            // j starts at 1, so the first row sits one header height (50 pixels) below the header
            // strip.
            Rect r = new Rect(columnRect.x, columnRect.y + columnRect.height * j, columnRect.width, columnRect.height);
            if (GUI.Button(r, string.Empty, skin.customStyles[0])) {
                ed.dispatchEvent(new Occurrence("Click", ids[row]));
            }

            GUILayout.BeginArea(r);
            GUILayout.BeginHorizontal();
            // Each row needs at least as many entries as there are columns.
            for (int i = 0; i < size; i++) {
                GUILayout.Label(row[i], skin.textField, GUILayout.Width(width));
            }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            j++;
        }


    }

    internal void setSkin(GUISkin skin) {
        this.skin = skin;
    }

    /// <summary>
    /// Auto ids count 0, 1, 2 and advance only through this overload.
    /// </summary>
    internal void addItem(string[] row) {
        rows.Add(row);
        ids[row] = index;
        index++;
    }
}
