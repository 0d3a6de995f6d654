/*
 * Scales the child named "bar" along x by current/max and keeps current as a time string. showTime
 * stores the screen position once and registers drawGUI with HUD to draw that string beside the
 * bar. init must run before change. Example: max 60 followed by change(-15) gives a scale of 0.75.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    float max;
    float current;
    Transform bar;
    Vector3 pos;
    string time;
    void Awake()
    {
        bar = transform.Find("bar");
    }

    public void init(float max)
    {
        current = this.max = max;
    }

    public float change(float delta)
    {
        current += delta;
        bar.localScale=new Vector3(current / max,1,1);
        time=StringHandle.getTimeString((int)current);
        return current;
    }

    internal void showTime()
    {
        pos = Camera.mainCamera.WorldToScreenPoint(transform.position);
        HUD.addLayer("drawGUI", this);
    }

    public void drawGUI()
    {
        GUI.Label(new Rect(pos.x + 30, Screen.height-pos.y - 25, 190, 50), time, HUD.SKIN.customStyles[18]);
    }
}
