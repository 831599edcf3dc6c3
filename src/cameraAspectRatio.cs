/*
 * Fits the attached camera to a 0.5625 width-to-height ratio once at start. It shrinks the
 * viewport rect and centers it, leaving bars at the top and bottom or at the sides.
 */
using UnityEngine;

public class cameraAspectRatio : MonoBehaviour
{
    void Start()
    {

        float targetaspect = 0.5625f;

        float windowaspect = (float)Screen.width / (float)Screen.height;

        float scaleheight = windowaspect / targetaspect;

        Camera camera = GetComponent<Camera>();

        // Example: 1080x2400 gives 0.45 / 0.5625 = 0.8, so the height becomes 0.8 with bars of 0.1
        // above and below. A ratio of exactly 0.5625 gives 1 and falls to the else branch with a
        // full rect.
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else
        {
            // Example: 1440x1920 gives 0.75, so scaleheight is about 1.333 and the width becomes
            // 0.75, centered at x 0.125.
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }
    }
}
