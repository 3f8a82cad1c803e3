/*
 * Renders a 2048×2048 image of the avatar's face with a camera found under the ExportDialog
 * object, and returns it as a new Texture2D. The camera is placed at a point blended between the
 * head joint's world position and a head-center point derived from that joint. It renders into a
 * temporary render texture, whose pixels are then read back into the texture. The camera's target
 * texture and the global active render texture are each saved and restored around their use, and
 * the camera is deactivated again before returning.
 */
namespace VRoidStudio.Exporter
{
    using UnityEngine;
    using CyveZo.Common.Algorithm;
    using CyveZo.Common.Unity;
    using TransformUtil = CyveZo.Common.Unity.TransformUtil;

    internal static class FaceThumbnailCaptureUtil
    {
        private const int ThumbnailResolution = 2048;

        public static Texture2D Capture(Transform rootTransform)
        {
            var camera = GameObject.Find("/ExportDialog").transform.Find("FaceCaptureCamera").GetComponent<Camera>();
            camera.gameObject.SetActive(true);
            // Only objects on the Default layer appear in the capture.
            camera.cullingMask = LayerMask.GetMask("Default");

            var texture = new Texture2D(ThumbnailResolution, ThumbnailResolution, TextureFormat.ARGB32, false);
            // The temporary texture has a 24-bit depth buffer and must be handed back with
            // ReleaseTemporary, which happens after the readback.
            var renderTexture = RenderTexture.GetTemporary(ThumbnailResolution, ThumbnailResolution, 24, RenderTextureFormat.ARGB32);

            var headLocal2World = TransformUtil.FindRecursive(rootTransform, "J_Bip_C_Head")
                .localToWorldMatrix;
            var headLocal2World2 = HairBaseTransformUtil.GetHeadCenterLocalToWorldLegacy(headLocal2World);
            var headPos = default(Vector3);
            var headPos2 = default(Vector3);
            var rotation = default(Quaternion);
            var scale = default(Vector3);
            // Only the positions from the two decompositions are used; rotation and scale are
            // overwritten and discarded.
            MatrixUtil.DecomposeTRS(headLocal2World, out headPos, out rotation, out scale);
            MatrixUtil.DecomposeTRS(headLocal2World2, out headPos2, out rotation, out scale);
            // Weighted blend: with a head y of 1.4 and a center y of 1.5, the target y is 1.4×0.35
            // + 1.5×0.65 = 1.465.
            var targetPos = headPos * 0.35f + headPos2 * 0.65f;

            // Only x and y follow the head; z is fixed.
            camera.transform.position = new Vector3(targetPos.x, targetPos.y, 0.8f);

            var cachedTargetTexture = camera.targetTexture;
            camera.targetTexture = renderTexture;
            camera.Render();
            camera.targetTexture = cachedTargetTexture;

            var cachedActiveRenderTexture = RenderTexture.active;
            RenderTexture.active = renderTexture;
            // ReadPixels copies from RenderTexture.active, which is why the render texture is made
            // active first.
            texture.ReadPixels(new Rect(0, 0, ThumbnailResolution, ThumbnailResolution), 0, 0);
            // Apply uploads the read pixels to the GPU copy of the texture.
            texture.Apply();
            RenderTexture.active = cachedActiveRenderTexture;

            camera.gameObject.SetActive(false);
            RenderTexture.ReleaseTemporary(renderTexture);

            return texture;
        }
    }
}
