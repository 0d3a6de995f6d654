using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Saves objects as XML files under Application.persistentDataPath and reads them back.
/// </summary>
public class FileHandler
{
    public static void write(string name, object data)
    {
        using (FileStream fs = File.Create(getPath(name)))
        {
            new XmlSerializer(data.GetType()).Serialize(fs, data);
        }
    }

    /// <summary>
    /// Null when there is no file by that name or it can't be read as the type.
    /// </summary>
    public static object load(string name, Type type)
    {
        string path = getPath(name);
        if (!File.Exists(path))
        {
            return null;
        }
        try
        {
            using (FileStream fs = File.OpenRead(path))
            {
                return new XmlSerializer(type).Deserialize(fs);
            }
        }
        catch (InvalidOperationException)
        {
            return null;
        }
        catch (IOException)
        {
            return null;
        }
    }

    static string getPath(string name)
    {
        return Path.Combine(Application.persistentDataPath, name);
    }
}
