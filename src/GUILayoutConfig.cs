/*
 * Saves and loads a set of named screen rects through FileHandler. save wraps each Rect as a
 * GUIRect inside a Pair array. load turns the stored values back into Rects shifted by the saved
 * offsets and passes them to Pair.toDir. load returns false when nothing of the expected type
 * comes back.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUILayoutConfig {
    public Dictionary<string, Rect> GUIRect = new Dictionary<string, Rect>();

    public void save(string name) {
        Pair[] ps = Pair.init(GUIRect);
        FileHandler.write(name, new GUILayoutConfigSaveData(ps));
    }

    public bool load(string name) {
        GUILayoutConfigSaveData d = FileHandler.load(name, typeof(GUILayoutConfigSaveData)) as GUILayoutConfigSaveData;
        if (d == null)
            return false;
        Pair[] ps = d.getPair();
        Pair.toDir(ps, GUIRect);
        return true;
    }
}
[System.Serializable]
public class GUILayoutConfigSaveData {
    public Rect[] rects;
    public GUIRect cao;
    public string[] names;
    public int Xoffset;
    public int Yoffset;
    public Pair[] pair;
    /// <summary>
    /// Replaces each Rect value in the given array with a GUIRect in place, so the caller's array
    /// changes too.
    /// </summary>
    public GUILayoutConfigSaveData(Pair[] pair) {
        this.pair = pair;
        for (int i = 0; i < pair.Length; i++) {
            Rect rect = (Rect)pair[i].Value;
            pair[i].Value = new GUIRect(rect);
        }
    }

    public GUILayoutConfigSaveData() {
    }

    /// <summary>
    /// Expects each value to be a GUIRect, as after loading, and turns it back into a Rect shifted
    /// by Xoffset and Yoffset.
    /// </summary>
    public Pair[] getPair() {

        for (int i = 0; i < pair.Length; i++) {
            Rect rect = ((GUIRect)pair[i].Value).getRect();
            rect.x +=Xoffset;
            rect.y +=Yoffset;
           pair[i].Value = rect;
        }
        return pair;
    }
}
