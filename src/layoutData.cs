/*
 * Builds size and position tables for UI panels keyed by name. It uses one set of values when the
 * name is "43" and another for any other name. Both tables have ten Pair entries, but only the
 * first seven sizes get a key and a value, and every position entry is left as a fresh Pair.
 * BuildingMenu and UpgradeMenu share one size; in the 43 set, renwukuang is larger and the other
 * panels smaller than in the other set.
 */
using UnityEngine;

public class layoutData
{
    public Pair[] size;
    public Pair[] positon;
    public Vector2 vet;

    internal static layoutData getData(string filename)
    {
        layoutData data = new layoutData();
        // Any other name, including null, gets the get169 values.
        if (filename == "43")
        {  
            data.get43();
        }
        else
        {
            data.get169();
        }
        return data;
    }

    private void get169()
    {
        size = new Pair[10];
        // Filling every slot first means no entry is null, including the three sizes that are
        // never set.
        for (int i = 0; i < size.Length; i++)
        {
            size[i] = new Pair();
        }
        size[0].key = "BuildingMenu";
        size[0].Value = new Vector2(3.5f,3.5f);
        size[1].key = "UpgradeMenu";
        // Copies the same Vector2 value, so both menus are 3.5 by 3.5.
        size[1].Value = size[0].Value;
        size[2].key = "renwukuang";
        size[2].Value = new Vector2(4f,4f);
        size[3].key = "ResourceBarView";
        size[3].Value= new Vector2(5f,5f);
        size[4].key = "buduijiemian";
        size[4].Value = new Vector2(5f, 5f);
        size[5].key = "jinengjiemian";
        size[5].Value = new Vector2(5f, 5f);
        size[6].key = "battleDetail";
        size[6].Value = new Vector2(5f, 5f);
        // Position entries are created but given no key or value here.
        positon = new Pair[10];
        for (int i = 0; i < positon.Length; i++)
        {
            positon[i] = new Pair();
        }
    }

    private void get43()
    {
        size = new Pair[10];
        for (int i = 0; i < size.Length; i++)
        {
            size[i] = new Pair();
        }
        size[0].key = "BuildingMenu";
        size[0].Value = new Vector2(3.5f, 3.5f);
        size[1].key = "UpgradeMenu";
        // As in get169, both menus share 3.5 by 3.5.
        size[1].Value = size[0].Value;
        size[2].key = "renwukuang";
        size[2].Value = new Vector2(4.5f, 4.5f);
        size[3].key = "ResourceBarView";
        size[3].Value = new Vector2(4f, 4f);
        size[4].key = "buduijiemian";
        size[4].Value = new Vector2(4f, 4f);
        size[5].key = "jinengjiemian";
        size[5].Value = new Vector2(4f, 4f);
        size[6].key = "battleDetail";
        size[6].Value = new Vector2(4f, 4f);
        // Position entries are created here too but left without keys or values.
        positon = new Pair[10];
        for (int i = 0; i < positon.Length; i++)
        {
            positon[i] = new Pair();
        }
    }
}
