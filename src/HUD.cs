/*
 * Keeps two ordered draw lists, each pairing a target with a method name, and calls them from
 * OnGUI. The second list is walked first and the first list after it, so layers in the first list
 * draw over those in the second. MonoBehaviour targets are reached by SendMessage; other objects
 * are reached through StringMethod.invoke. Adds take effect at once, but removals are buffered in
 * static lists and applied in FixedUpdate. Re-adding a target already in the first list removes it
 * and queues it to be added again in FixedUpdate. The static entry points all go through the
 * instance set in Awake, and hide and show flip a flag that skips all drawing.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class HUD : MonoBehaviour
{
    /// <summary>
    /// The removal buffers are filled by removeLayer and removeLayer2. FixedUpdate empties them, so
    /// a removed layer is still drawn until the next physics step.
    /// </summary>
    private static List<object> removeLayerBuffer2 = new List<object>();
    private static List<object> removeLayerBuffer = new List<object>();
    /// <summary>
    /// These counts cache the sequence lengths that bound the OnGUI loops. Each add and each flush
    /// updates them.
    /// </summary>
    private int layerCount;
    private int layer2Count;
    private bool hasBuffer2;
    private bool hasBuffer;
    /// <summary>
    /// The dictionary gives the method name for a target, and the matching list gives the draw
    /// order, which the dictionary alone does not keep.
    /// </summary>
    private Dictionary<object, string> layers = new Dictionary<object, string>();
    /// <summary>
    /// Holds targets that were re-added to the first list until the next FixedUpdate, after their
    /// queued removal has been applied.
    /// </summary>
    private Dictionary<object, string> delaylayers = new Dictionary<object, string>();
    private List<object> layersSequence = new List<object>();
    private Dictionary<object, string> layers2 = new Dictionary<object, string>();
    private List<object> layersSequence2 = new List<object>();
    private static HUD instance;
    private string tips;
    private static bool isHide;
    public static GUISkin SKIN;
    public GUISkin skin;

    void Awake()
    {
        HUD.instance = this;
        // A screen exactly 960 pixels high uses GUISkin3, and a taller one uses GUISkin4. Shorter
        // screens keep the skin assigned in the inspector.
        if (Screen.height == 960)
            skin = (GUISkin)Resources.Load("ArtAssets/GUISkins/GUISkin3");
        else if (Screen.height > 960)
            skin = (GUISkin)Resources.Load("ArtAssets/GUISkins/GUISkin4");
        // Static copy of the chosen skin, read by LabelPanel and ProgressBar. Those classes need
        // this Awake to have run first.
        SKIN = skin;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnGUI()
    {
        if (isHide)
            return;
        for (int i = 0; i < layer2Count; i++)
        {
            object tar = layersSequence2[i];
            if (tar is MonoBehaviour)
            {
                if (layers2.ContainsKey(tar))
                {
                    (tar as MonoBehaviour).SendMessage(layers2[tar]);
                }
            }
            else
            {
                if (layers2.ContainsKey(tar))
                {
                    StringMethod.invoke(tar, layers2[tar]);
                }
            }
        }
        for (int i = 0; i < layerCount; i++)
        {
            object tar = layersSequence[i];
            if (tar is MonoBehaviour)
            {
                // The cast to UnityEngine.Object uses Unity's overloaded null test, which skips
                // MonoBehaviours destroyed since they were added. The loop over the second list
                // has no such check.
                if (layers.ContainsKey(tar) && (UnityEngine.Object)(tar as MonoBehaviour) != null)
                {
                    (tar as MonoBehaviour).SendMessage(layers[tar]);
                }
            }
            else
            {
                if (layers.ContainsKey(tar))
                {
                    StringMethod.invoke(tar, layers[tar]);
                }
            }
        }
    }

    void FixedUpdate()
    {
        // Removals are flushed before the delayed adds. That way a re-added target is already gone
        // from the sequence, and addLayer appends it instead of queueing it again.
        if (hasBuffer)
        {
            hasBuffer = false;
            foreach (object tar in removeLayerBuffer)
            {
                instance.layers.Remove(tar);
                instance.layersSequence.Remove(tar);
            }
            instance.layerCount = instance.layersSequence.Count;
            removeLayerBuffer = new List<object>();
        }
        if (hasBuffer2)
        {
            hasBuffer2 = false;
            foreach (object tar in removeLayerBuffer2)
            {
                instance.layers2.Remove(tar);
                instance.layersSequence2.Remove(tar);
            }
            instance.layer2Count = instance.layersSequence2.Count;
            removeLayerBuffer2 = new List<object>();
        }
        // Example: p sits at index 0 of three layers and addLayer("drawGUI", p) is called. The
        // removal is queued and delaylayers[p] is set. Here p is removed first, then appended at
        // index 2, so it now draws last.
        if (instance.delaylayers.Count > 0)
        {
            foreach (var tar in instance.delaylayers)
            {
                addLayer(tar.Value, tar.Key);
            }
            instance.delaylayers = new Dictionary<object, string>();
        }
    }

    internal static void addLayer2(string methodName, object layer)
    {
        // Duplicates in the second list are ignored, and the first method name given is kept.
        if (instance.layersSequence2.Contains(layer))
        {
            return;
        }
        instance.layersSequence2.Add(layer);
        instance.layers2[layer] = methodName;
        instance.layer2Count = instance.layersSequence2.Count;
    }

    internal static void addLayer(string methodName, object layer)
    {
        // In the first list a duplicate add is a move to the top rather than a no-op.
        if (instance.layersSequence.Contains(layer))
        {
            removeLayer(layer);
            delayAddLayer(methodName, layer);
            return;
        }
        instance.layersSequence.Add(layer);
        instance.layers[layer] = methodName;
        instance.layerCount = instance.layersSequence.Count;
    }

    private static void delayAddLayer(string methodName, object layer)
    {
        instance.delaylayers[layer] = methodName;
    }

    internal static void addLayer2(IGUI layer)
    {
        HUD.addLayer2("OnGUI", layer);
    }

    internal static void addLayer(IGUI layer)
    {
        HUD.addLayer("OnGUI", layer);
    }

    internal static void removeLayer(object layer)
    {
        // removeLayer ignores null, while removeLayer2 adds whatever it is given.
        if (layer == null)
        {
            return;
        }
        instance.hasBuffer = true;
        removeLayerBuffer.Add(layer);
    }

    internal static void removeLayer2(object layer)
    {
        instance.hasBuffer2 = true;
        removeLayerBuffer2.Add(layer);
    }

    internal static void hide()
    {
        HUD.isHide = true;
    }

    internal static void show()
    {
        HUD.isHide = false;
    }

    /// <summary>
    /// Hides the whole HUD for duration seconds; the timer calls Show by name, so that public method must
    /// keep its name.
    /// </summary>
    internal static void hide(float duration)
    {
        HUD.hide();
        SharpTimer.delay(instance, "Show", duration);
    }

    public void Show()
    {
        HUD.show();
    }
}
