/*
 * Renders one still image of the photo booth scene into a new texture at the configured capture
 * size. Perform runs Prepare, Capture and Restore in that order. Prepare widens the skinned mesh
 * bounds and hides the pose controller. Capture renders the camera into a temporary render texture
 * and reads the result back. Restore returns the bounds and the controller visibility from the
 * state Prepare saved.
 */
using UnityEngine;
using MilaBex.Studio.Analytics.Events;
using UnityEngine.Analytics;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth {
    internal class PerformCaptureSequence {
        /// <summary>
        /// The list is rebuilt on every Prepare, so Restore only touches the renderers changed for
        /// the latest capture.
        /// </summary>
        readonly System.Collections.Generic.List<OriginalBounds> _originalBounds = new System.Collections.Generic.List<OriginalBounds>();
        PhotoBoothViewModel photoBoothViewModel;
        bool prevVisibility;
        Texture2D capturedImage;

        public PerformCaptureSequence(PhotoBoothViewModel photoBoothViewModel) {
            this.photoBoothViewModel = photoBoothViewModel;
        }

        void Prepare() {
            _originalBounds.Clear();
            foreach (SkinnedMeshRenderer smr in photoBoothViewModel.EnsureReference().GetComponentsInChildren<SkinnedMeshRenderer>()) {
                GameObject root = smr.gameObject;
                // Renderers that are disabled, inactive or lack a mesh, vertices or triangles are
                // neither recorded nor changed.
                if (smr == null || smr.sharedMesh == null || !smr.enabled || !root.activeInHierarchy || smr.sharedMesh.vertexCount == 0 || smr.sharedMesh.triangles.Length == 0) {
                    continue;
                }
                _originalBounds.Add(new OriginalBounds(smr.updateWhenOffscreen, smr.localBounds, smr));
                // Fixed bounds, a cube 100 units per side around the local origin, stop the mesh
                // from being culled during the single render.
                smr.updateWhenOffscreen = false;
                smr.localBounds = new Bounds(Vector3.zero, Vector3.one * 100f);
            }
            prevVisibility = photoBoothViewModel.PosesViewModel.IsVisibleController;
            // The previous visibility is saved so Restore can put back whatever the user had.
            photoBoothViewModel.PosesViewModel.IsVisibleController = false;
        }

        void Restore() {
            photoBoothViewModel.PosesViewModel.IsVisibleController = prevVisibility;
            foreach (OriginalBounds originalBound in _originalBounds) {
                originalBound.SMR.updateWhenOffscreen = originalBound.UpdateWhenOffscreen;
                originalBound.SMR.localBounds = originalBound.LocalBounds;
            }
        }

        void Capture() {
            // A new texture is made on every capture, and the caller receives it from Perform.
            capturedImage = new Texture2D(photoBoothViewModel.CaptureSizeSetting.HorizontalResolution,
                                          photoBoothViewModel.CaptureSizeSetting.VerticalResolution);

            var renderTexture = RenderTexture.GetTemporary(photoBoothViewModel.CaptureSizeSetting.HorizontalResolution,
                                    photoBoothViewModel.CaptureSizeSetting.VerticalResolution, 24,
                                    RenderTextureFormat.ARGB32);

            // The camera's own target is put back right after rendering, so the live view keeps
            // drawing where it did.
            var prevCach = photoBoothViewModel.PhotoBoothCamera.targetTexture;
            photoBoothViewModel.PhotoBoothCamera.targetTexture = renderTexture;
            photoBoothViewModel.PhotoBoothCamera.Render();
            photoBoothViewModel.PhotoBoothCamera.targetTexture = prevCach;

            // ReadPixels reads from the active render texture, so it is switched temporarily and
            // restored afterwards.
            var activeTexture = RenderTexture.active;
            RenderTexture.active = renderTexture;
            capturedImage.ReadPixels(new Rect(0, 0, photoBoothViewModel.CaptureSizeSetting.HorizontalResolution,
                    photoBoothViewModel.CaptureSizeSetting.VerticalResolution),
                0, 0);
            capturedImage.Apply();

            RenderTexture.active = activeTexture;
            // A temporary texture must be released to the pool once it has been read.
            RenderTexture.ReleaseTemporary(renderTexture);
        }

        /// <summary>
        /// The order matters: Capture relies on the bounds and visibility set by Prepare, and
        /// Restore undoes them. An analytics event follows each capture.
        /// </summary>
        public Texture2D Perform() {
            Prepare();
            Capture();
            Restore();
            AnalyticsEvent.Custom(EventName.PhotoCapture.ToString());
            return capturedImage;
        }

        /// <summary>
        /// A snapshot of one renderer's culling settings, taken before the capture.
        /// </summary>
        class OriginalBounds {
            public readonly bool UpdateWhenOffscreen;
            public readonly Bounds LocalBounds;
            public readonly SkinnedMeshRenderer SMR;

            public OriginalBounds(bool updateWhenOffscreen, Bounds localBounds, SkinnedMeshRenderer smr) {
                this.UpdateWhenOffscreen = updateWhenOffscreen;
                this.LocalBounds = localBounds;
                this.SMR = smr;
            }
        }
    }
}
