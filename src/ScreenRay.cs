/*
 * Casts a ray from the main camera through a screen point and returns the hit, limited by distance
 * and layer mask.
 */
using UnityEngine;

public class ScreenRay {

    //当点击(pos)时,判定按以距离distance为限定检查transform与目标mask是否有交集
    public static RaycastHit checkHit(Vector2 pos,float distance,int mask)
    {
        Ray ray = Camera.mainCamera.ScreenPointToRay(pos);
        RaycastHit hit = new RaycastHit();
        // The bool result is discarded; with no hit, the returned RaycastHit has a null collider.
        Physics.Raycast( ray, out hit, distance, mask);
        return hit;
    }
}
