using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// A key and a value. The values kept are strings, Vector2s (layoutData) and, while saved,
/// GUIRects (GUILayoutConfigSaveData), so XmlSerializer is told of those types.
/// </summary>
[System.Serializable]
[XmlInclude(typeof(Vector2))]
[XmlInclude(typeof(GUIRect))]
public class Pair
{
    public object key;
    public object Value;

    public static Pair[] init(Dictionary<string, Rect> dir)
    {
        Pair[] ps = new Pair[dir.Count];
        int i = 0;
        foreach (KeyValuePair<string, Rect> item in dir)
        {
            ps[i] = new Pair();
            ps[i].key = item.Key;
            ps[i].Value = item.Value;
            i++;
        }
        return ps;
    }

    /// <summary>
    /// Each key must be a string and each value a Rect; entries replace those of the same name.
    /// </summary>
    public static void toDir(Pair[] ps, Dictionary<string, Rect> dir)
    {
        for (int i = 0; i < ps.Length; i++)
        {
            dir[(string)ps[i].key] = (Rect)ps[i].Value;
        }
    }
}
