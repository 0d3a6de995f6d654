/*
 * Scrolls the material's main texture each frame by speedX and speedY, per frame rather than per
 * second.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour
{
    public float speedX = 0.0f;
    public float speedY = 0.0f;

    int frameCount = 0;

    void Update()
    {
        Vector2 offset = renderer.material.mainTextureOffset;
        renderer.material.mainTextureOffset = new Vector2(offset.x + speedX, offset.y + speedY);
    }
}
