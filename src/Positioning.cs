/*
 * Moves an object to pixel offsets from the screen edges. In Start, each field that is not -1 is
 * turned into a world x or y through a shared camera found by the name "Camera". The right offset
 * is applied before the left and the bottom before the top, so when both of a pair are set, the
 * left and top values win. -1 means unset, and clear resets every field to it.
 */
using UnityEngine;

public class Positioning : MonoBehaviour
{
    

    static Camera cam;
    public int xLeft = -1;
    public int xRight = -1;
    public int yBottom = -1;
    public int yTop = -1;

    void Awake()
    {
        if (cam == null)
            cam = GameObject.Find("Camera").camera;
    }

    void Start()
    {
        var tarVec = transform.position;
        if (xRight != -1)
        {
            tarVec.x = cam.ScreenToWorldPoint(new Vector3(cam.GetScreenWidth() - xRight, 0, 0)).x;
        }
        if (xLeft != -1)
        {
            tarVec.x = cam.ScreenToWorldPoint(new Vector3(xLeft, 0, 0)).x;
        }
        if (yBottom != -1)
        {
            tarVec.y = cam.ScreenToWorldPoint(new Vector3(0, yBottom, 0)).y;
        }
        if (yTop != -1)
        {
            tarVec.y = cam.ScreenToWorldPoint(new Vector3(0, cam.GetScreenHeight() - yTop, 0)).y;
        }
        transform.position = tarVec;
    }

    internal void clear()
    {
        this.xLeft = -1;
        this.xRight = -1;
        this.yBottom = -1;
        this.yTop = -1;
    }
}
