/*
 * Keeps the game settings in the file set.ting through FileHandler. load sets a single static
 * instance, falling back to defaults (sound on, scale 1) when nothing is read, and save writes
 * that instance back.
 */
using UnityEngine;
using System;

[Serializable]
public class GameSetting
{
    public bool soundOn = true;
    public float scale = 1;
    public static GameSetting instance;

    public static void load()
    {
        var o = FileHandler.load("set.ting",typeof(GameSetting));
        if (o == null)
        {
            instance = new GameSetting();
        }
        else
        {
            instance = (GameSetting)o;
        }
    }

    public static void save()
    {
        // Needs load to have run first, since instance is null until then.
        FileHandler.write("set.ting",GameSetting.instance);
    }

    internal static bool getSoundOn()
    {
        // Reads the file only before anything has loaded the settings.
        if (instance == null)
            load();
        return instance.soundOn;
    }
}
