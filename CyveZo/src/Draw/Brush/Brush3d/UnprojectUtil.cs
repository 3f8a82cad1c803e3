/*
 * Turns 2D viewport pointer positions into surface data using a per-viewport-pixel map of
 * ProjWorldElement. Each method floors the position and needs all four surrounding pixels inside
 * the viewport and covered by a face. Otherwise it returns false with a default result, or a ratio
 * of 1. Unproject interpolates world position and normal, UnprojectForWorldUvRatio returns the
 * world-to-UV ratio, and UnprojectToImage interpolates UV and scales it to image pixels.
 */
using Unity.Collections;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush3d
{
    public static class UnprojectUtil
    {
        /// <summary>
        /// xr blends along the second letter (l to h) and yr along the first. For example, xr =
        /// 0.25 gives l = 0.75·ll + 0.25·lh.
        /// </summary>
        private static Vector3 Bilinear(Vector3 ll, Vector3 lh, Vector3 hl, Vector3 hh, float yr, float xr)
        {
            Vector3 l = ll * (1 - xr) + lh * xr;
            Vector3 h = hl * (1 - xr) + hh * xr;
            return l * (1 - yr) + h * yr;
        }

        private static Vector2 Bilinear(Vector2 ll, Vector2 lh, Vector2 hl, Vector2 hh, float yr, float xr)
        {
            Vector2 l = ll * (1 - xr) + lh * xr;
            Vector2 h = hl * (1 - xr) + hh * xr;
            return l * (1 - yr) + h * yr;
        }

        public static bool Unproject(
            BitmapSize viewportSize, NativeArray<ProjWorldElement> map, PointerEvent point, out PointerEvent3d result)
        {
            Vector2 pos_2d = point.position;
            int c0 = Mathf.FloorToInt(pos_2d.x);
            int r0 = Mathf.FloorToInt(pos_2d.y);
            int c1 = c0 + 1;
            int r1 = r0 + 1;

            int h = viewportSize.y;
            int w = viewportSize.x;

            // Because c1 and r1 must also be inside, positions in the last column or row fail.
            // With w = 100, x = 99.2 gives c1 = 100 and the method returns false.
            if (r0 < 0 || r1 >= h || c0 < 0 || c1 >= w)
            {
                result = default;
                return false;
            }

            // The fractional parts become the interpolation weights toward c1 and r1.
            float xr = pos_2d.x - Mathf.Floor(pos_2d.x);
            float yr = pos_2d.y - Mathf.Floor(pos_2d.y);
            
            ProjWorldElement ll = map[r0 * w + c0];
            ProjWorldElement lh = map[r0 * w + c1];
            ProjWorldElement hl = map[r1 * w + c0];
            ProjWorldElement hh = map[r1 * w + c1];

            // A single empty neighbour rejects the position, so values are never blended with the
            // empty entries of uncovered pixels.
            if (ll.faceId == UvWorldElement.faceIdNull ||
                lh.faceId == UvWorldElement.faceIdNull ||
                hl.faceId == UvWorldElement.faceIdNull ||
                hh.faceId == UvWorldElement.faceIdNull)
            {
                result = default;
                return false;
            }

            Vector3 position = Bilinear(ll.worldPos, lh.worldPos, hl.worldPos, hh.worldPos, yr, xr);
            Vector3 normal = Bilinear(ll.worldNormal, lh.worldNormal, hl.worldNormal, hh.worldNormal, yr, xr);
            // The normal is renormalised because blending unit vectors shortens them. The
            // world-to-UV ratio comes from the ll pixel alone, and timestamp and pressure are
            // copied unchanged.
            result = new PointerEvent3d(
                position, normal.normalized, point.timestamp, ll.worldUvRatio, point.pressure);
            
            return true;
        }

        public static bool UnprojectForWorldUvRatio(
            BitmapSize viewportSize, NativeArray<ProjWorldElement> map, Vector2 pos_2d, out float worldUvRatio)
        {
            int c0 = Mathf.FloorToInt(pos_2d.x);
            int r0 = Mathf.FloorToInt(pos_2d.y);
            int c1 = c0 + 1;
            int r1 = r0 + 1;

            int h = viewportSize.y;
            int w = viewportSize.x;

            if (r0 < 0 || r1 >= h || c0 < 0 || c1 >= w)
            {
                worldUvRatio = 1;
                return false;
            }
            float xr = pos_2d.x - Mathf.Floor(pos_2d.x);
            float yr = pos_2d.y - Mathf.Floor(pos_2d.y);

            ProjWorldElement ll = map[r0 * w + c0];
            ProjWorldElement lh = map[r0 * w + c1];
            ProjWorldElement hl = map[r1 * w + c0];
            ProjWorldElement hh = map[r1 * w + c1];

            if (ll.faceId == UvWorldElement.faceIdNull ||
                lh.faceId == UvWorldElement.faceIdNull ||
                hl.faceId == UvWorldElement.faceIdNull ||
                hh.faceId == UvWorldElement.faceIdNull)
            {
                worldUvRatio = 1;
                return false;
            }
            // Only the ll pixel's ratio is used, and the fractional position is not.
            worldUvRatio = ll.worldUvRatio;
            return true;
        }

        public static bool UnprojectToImage(
            BitmapSize viewportSize, NativeArray<ProjWorldElement> map, PointerEvent point,
            BitmapSize imageSize, out PointerEvent result)
        {
            Vector2 pos_2d = point.position;
            int c0 = Mathf.FloorToInt(pos_2d.x);
            int r0 = Mathf.FloorToInt(pos_2d.y);
            int c1 = c0 + 1;
            int r1 = r0 + 1;

            int h = viewportSize.y;
            int w = viewportSize.x;

            if (r0 < 0 || r1 >= h || c0 < 0 || c1 >= w)
            {
                result = default;
                return false;
            }

            float xr = pos_2d.x - Mathf.Floor(pos_2d.x);
            float yr = pos_2d.y - Mathf.Floor(pos_2d.y);
            
            ProjWorldElement ll = map[r0 * w + c0];
            ProjWorldElement lh = map[r0 * w + c1];
            ProjWorldElement hl = map[r1 * w + c0];
            ProjWorldElement hh = map[r1 * w + c1];

            if (ll.faceId == UvWorldElement.faceIdNull ||
                lh.faceId == UvWorldElement.faceIdNull ||
                hl.faceId == UvWorldElement.faceIdNull ||
                hh.faceId == UvWorldElement.faceIdNull)
            {
                result = default;
                return false;
            }

            Vector2 uv = Bilinear(ll.uvPos, lh.uvPos, hl.uvPos, hh.uvPos, yr, xr);

            // UV is scaled to image pixels. For example, uv (0.5, 0.25) on a 512x256 image gives
            // (256, 64).
            Vector2 imageSize2f = new Vector2(imageSize.x, imageSize.y);
            result = new PointerEvent(
                uv * imageSize2f, point.timestamp, point.pressure);
            
            return true;
        }

        
    }
}
