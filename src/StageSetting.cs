/*
 * Holds a stage's prefab name and length, set by the constructor.
 */
using TouchScript.Gestures;

public class StageSetting
{
    public string prefabe;
    public int length;

    public StageSetting(string prefabe, int length)
    {
        this.prefabe = prefabe;
        this.length = length;
    }
}
