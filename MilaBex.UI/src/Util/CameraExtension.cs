/*
 * Sets a camera's orthographic size to the half-height that its perspective field of view covers
 * at a given distance. For example, a fieldOfView of 60 at distance 10 gives 10 × tan 30° ≈ 5.77.
 */
using UnityEngine;

namespace MilaBex.UI.Util
{
    public static class CameraExtension
    {
        public static void AdjustOrthographicSizeByDistance(this Camera camera, float distance)
        {
            var halfFieldOfView = camera.fieldOfView * 0.5f;
            var orthographicSize = distance * Mathf.Tan(halfFieldOfView * Mathf.Deg2Rad);
            camera.orthographicSize = orthographicSize;
        }
    }
}
