/*
 * Builds 512 by 512 thumbnail textures for transferable groups. For hair group types, a temporary
 * perspective camera frames the current model's hair strand renderers that belong to the group.
 * Other renderers are disabled for a single render, and the image is read back. Other groups use
 * their first editable image, composed from its layer tree, or else their first embedded image
 * decoded from a blob. That image is laid over the gray background color, shrunk by
 * nearest-neighbour resizing to fit and centred. Intermediate textures are destroyed in finally
 * blocks, so the caller owns only the returned texture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using MilaBex.Studio.Component;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using CyveZo.ModelGraph;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using VRoidSDK;
using Color = UnityEngine.Color;
using Texture = UnityEngine.Texture;
using TextureFormat = UnityEngine.TextureFormat;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;
using Rect = UnityEngine.Rect;
using Blob = CyveZo.Common.SpecificTypes.Blob;
using EmbeddedImage = CyveZo.Common.SpecificTypes.EmbeddedImage;
using EditableImage = CyveZo.Common.SpecificTypes.EditableImage;


namespace MilaBex.Studio.Thumbnail
{
    /// <summary>
    /// The image paths are static; only the hair capture needs the instance, for the model
    /// updater's current part set.
    /// </summary>
    internal class ThumbnailProvider : IThumbnailProvider
    {
        /// <summary>
        /// Edge length in pixels of each returned thumbnail and the upper bound for either side of
        /// a shrunk image; smaller images are centred without being enlarged.
        /// </summary>
        private const int ThumbnailSize = 512;

        private readonly CyveZoModelUpdater _modelUpdater;

        public ThumbnailProvider(CyveZoModelUpdater modelUpdater)
        {
            _modelUpdater = modelUpdater;

            // A null updater is tolerated: hair captures then skip the synchronous avatar update
            // and, since no part set is read, hide no hair parts of other groups.
            if (_modelUpdater == null)
            {
                Debug.LogWarning("CyveZoModelUpdater is null. That degrades ThumbnailProvider functions.");
            }
        }

        /// <summary>
        /// Transferables are searched in list order. Within one transferable an editable image wins
        /// over an embedded one, but an embedded image in an earlier transferable wins over an
        /// editable image in a later one. An empty list, or one with no usable image, ends in
        /// InvalidOperationException. The returned texture belongs to the caller.
        /// </summary>
        public Texture2D GetComposedThumbnailTexture(
            TransferableGroupInfo transferableGroupInfo,
            List<Transferable> transferables,
            Context context
        )
        {
            // Hair groups never reach the image search, even when they carry images.
            if (IsHair(transferableGroupInfo.Type))
            {
                return CaptureHairThumbnail(transferableGroupInfo, transferables, context);
            }

            foreach (var transferable in transferables)
            {
                // See whether there is editable image, or not - that's also good.
                foreach (var image in transferable.Collection.Common.Images.Values)
                {
                    if (image.Type != ImageType.EditableImage)
                    {
                        continue;
                    }

                    return GetEditableImageThumbnailTexture(image.EditableImage);
                }

                // Then, find from embedded ones.
                foreach (var image in transferable.Collection.Common.Images.Values)
                {
                    // Embedded images with zero blob ids have no bytes to decode and are passed
                    // over.
                    if (image.Type != ImageType.EmbeddedImage || image.EmbeddedImage.BlobIds.Count <= 0)
                    {
                        continue;
                    }

                    return GetEmbeddedImageThumbnailTexture(image.EmbeddedImage, transferable.Collection.Blob);
                }
            }

            throw new InvalidOperationException("Failed to find any texture suitable for thumbnail");
        }

        private static Texture2D GetEmbeddedImageThumbnailTexture(EmbeddedImage embeddedImage, Blob blob)
        {
            // The bytes come from the blob entry whose id the embedded image reports for the
            // argument 100.
            var bytes = blob.Blobs[embeddedImage.GetBlobId(100)];

            Texture2D originalTexture = null;
            Texture2D grayBackedTexture = null;

            try
            {
                // LoadImage replaces the 1 by 1 placeholder size with the decoded image's own
                // width and height.
                originalTexture = new Texture2D(1, 1);
                originalTexture.LoadImage(bytes);

                grayBackedTexture = CreateGrayBackedTexture(originalTexture);

                return CreateShrinkedTexture(grayBackedTexture);
            }
            finally
            {
                // Both intermediates are destroyed here whether decoding succeeds or throws, so
                // only the shrunk copy outlives the call.
                if (originalTexture != null)
                {
                    UnityEngine.Object.DestroyImmediate(originalTexture);
                }

                if (grayBackedTexture != null)
                {
                    UnityEngine.Object.DestroyImmediate(grayBackedTexture);
                }
            }
        }

        private static Texture2D GetEditableImageThumbnailTexture(EditableImage editableImage)
        {
            RenderTexture composedBitmap = null;
            Texture2D grayBackedTexture = null;

            try
            {
                // The pool is sized from the bitmap's stored size and disposed right after
                // composing; the composed RenderTexture is still used below and destroyed in
                // finally.
                using (var resourcePool = new LayerCompositionUtil.ResourcePool(editableImage.TiledBitmapProperty.bitmapSize))
                {
                    composedBitmap = LayerCompositionUtil.Compose(resourcePool, editableImage.RootLayerGroup, new Unity.Jobs.JobHandle());
                }

                grayBackedTexture = CreateGrayBackedTexture(composedBitmap);

                return CreateShrinkedTexture(grayBackedTexture);
            }
            finally
            {
                if (composedBitmap != null)
                {
                    UnityEngine.Object.DestroyImmediate(composedBitmap);
                }

                if (grayBackedTexture != null)
                {
                    UnityEngine.Object.DestroyImmediate(grayBackedTexture);
                }
            }
        }

        private static Texture2D CreateShrinkedTexture(Texture2D originalTexture)
        {
            // Worked example: a 1024 by 512 image shrinks to 512 by 256, which the loop below
            // centres vertically.
            var shrinkedSize = GetLimitedSize(new BitmapSize(originalTexture.width, originalTexture.height));

            var grayBackedColors = originalTexture.GetPixels();

            var shrinkedColors = NearestResizeUtil.Resize(
                grayBackedColors,
                originalTexture.width, originalTexture.height,
                shrinkedSize.x, shrinkedSize.y
            );

            // Every slot of this array is overwritten in the loop, either with a shrunk pixel or
            // with the background color.
            var transparentColors = new Color[ThumbnailSize * ThumbnailSize];

            // For a 256 pixel tall image, (512 - 256) / 2 = 128 padding rows on each side; with an
            // odd remainder, such as 255, integer division leaves 128 rows before and 129 after.
            var shrinkedHeightPadding = (ThumbnailSize - shrinkedSize.y) / 2;
            var shrinkedWidthPadding = (ThumbnailSize - shrinkedSize.x) / 2;

            for (var thumbnailRowIndex = 0; thumbnailRowIndex < ThumbnailSize; thumbnailRowIndex++)
            {
                var shrinkedRowIndex = thumbnailRowIndex - shrinkedHeightPadding;
                var verticalInRange = 0 <= shrinkedRowIndex && shrinkedRowIndex < shrinkedSize.y;

                for (var thumbnailColumnIndex = 0; thumbnailColumnIndex < ThumbnailSize; thumbnailColumnIndex++)
                {
                    var shrinkedColumnIndex = thumbnailColumnIndex - shrinkedWidthPadding;
                    var horizontalInRange = 0 <= shrinkedColumnIndex && shrinkedColumnIndex < shrinkedSize.x;

                    // Pixels outside the centred rectangle take the background color, so the frame
                    // matches the gray placed behind transparent areas.
                    var color = verticalInRange && horizontalInRange
                        ? shrinkedColors[shrinkedRowIndex * shrinkedSize.x + shrinkedColumnIndex]
                        : s_backgroundColor;

                    transparentColors[thumbnailRowIndex * ThumbnailSize + thumbnailColumnIndex] = color;
                }
            }

            // No mip maps, so Apply uploads a single level, and the texture keeps the thumbnail's
            // pixels.
            var thumbnailTexture = new Texture2D(ThumbnailSize, ThumbnailSize, TextureFormat.RGBA32, false, false);
			thumbnailTexture.SetPixels(transparentColors);
			thumbnailTexture.Apply(false, false);

			return thumbnailTexture;
        }

        /// <summary>
        /// Flattens transparency: the image is composited in normal mode over a solid tile of the
        /// background color into a RenderTexture of the image's size and then read back into a new
        /// Texture2D that the caller must destroy.
        /// </summary>
        private static Texture2D CreateGrayBackedTexture(Texture originalTexture)
        {
            var previousRenderTexture = RenderTexture.active;

            RenderTexture grayBackedRenderTexture = null;
            Texture2D backTexture = null;

            try
            {
                grayBackedRenderTexture = new RenderTexture(
                    originalTexture.width, originalTexture.height, 0, RenderTextureFormat.ARGB32);

                // A small solid tile is enough because ComposeTwo draws it as the base beneath the
                // full-size blend texture.
                backTexture = new Texture2D(8, 8, TextureFormat.RGBA32, false, false);
                for (var row = 0; row < 8; row++)
                {
                    for (var column = 0; column < 8; column++)
                    {
                        backTexture.SetPixel(column, row, s_backgroundColor);
                    }
                }
                backTexture.Apply(false, false);

                LayerCompositionUtil.ComposeTwo(
                    grayBackedRenderTexture,
                    baseTexture: backTexture,
                    blendTexture: originalTexture,
                    1,
                    visibility: true,
                    clipping: false,
                    compositionMode: CompositionMode.CompositionNormal
                );

                var grayBackedTexture = new Texture2D(originalTexture.width, originalTexture.height, TextureFormat.RGBA32, false, false);
                // ReadPixels copies from whichever RenderTexture is active, so the composed target
                // is made active here and the previous one is put back in finally.
                RenderTexture.active = grayBackedRenderTexture;
                grayBackedTexture.ReadPixels(new Rect(0, 0, originalTexture.width, originalTexture.height), 0, 0, false);
                // No Apply is done; both callers pass this texture to CreateShrinkedTexture, which
                // reads its CPU-side pixels through GetPixels, and then destroy it.
                return grayBackedTexture;
            }
            finally
            {
                RenderTexture.active = previousRenderTexture;

                if (grayBackedRenderTexture != null)
                {
                    UnityEngine.Object.DestroyImmediate(grayBackedRenderTexture);
                }

                if (backTexture != null)
                {
                    UnityEngine.Object.DestroyImmediate(backTexture);
                }
            }
        }

        private static BitmapSize GetLimitedSize(BitmapSize size)
        {
            // Images that already fit are returned unchanged and get padding only.
            if (size.x <= ThumbnailSize && size.y <= ThumbnailSize)
            {
                return size;
            }

            // The larger scale decides which side is pinned to 512. For 300 by 2048: xScale 0.586,
            // yScale 4, so width round(300 / 4) = 75 and height 512. Equal scales, as for 1024 by
            // 1024, take the else branch and give 512 by 512; Min guards against rounding past
            // 512.
            var xScale = (float)size.x / ThumbnailSize;
            var yScale = (float)size.y / ThumbnailSize;

            if (xScale > yScale)
            {
                var shrinkedWidth = ThumbnailSize;
                var shrinkedHeight = Mathf.Min(Mathf.RoundToInt(size.y / xScale), ThumbnailSize);
                return new BitmapSize(shrinkedWidth, shrinkedHeight);
            }
            else
            {
                var shrinkedWidth = Mathf.Min(Mathf.RoundToInt(size.x / yScale), ThumbnailSize);
                var shrinkedHeight = ThumbnailSize;
                return new BitmapSize(shrinkedWidth, shrinkedHeight);
            }
        }


        /// <summary>
        /// Photographs the group's hair on the live model. It returns a blank texture if the model
        /// root is missing, and otherwise a texture that the caller owns. The texture is destroyed
        /// again and the exception rethrown if the capture fails.
        /// </summary>
        private Texture2D CaptureHairThumbnail(TransferableGroupInfo transferableGroupInfo, List<Transferable> transferables, Context context)
        {
            var isBack = IsBack(transferableGroupInfo.Type);

            var currentModelOrigin = GameObject.Find("/CurrentModelOrigin");

            // Transferable ids of this leaf group; hair parts whose transferable is outside this
            // set are collected below to be hidden.
            var transferableIds = context.ExecuteSyncQuery(
                new GetTransferableIdsOfLeafTransferableGroupQuery(transferableGroupInfo.Id));
            // Without the model root there is nothing to photograph, so a texture of the right
            // size is returned with its pixels never written.
            if (currentModelOrigin == null)
            {
                return new Texture2D(ThumbnailSize, ThumbnailSize, TextureFormat.RGBA32, false, linear: false);
            }

            var hairCategory = new PartCategory("Hair");
            // Forces the avatar update to finish now, before the part set and the scene renderers
            // are read in this same call.
            _modelUpdater?.DangerouslyRunAvatarUpdateSynchronously();
            var partSet = _modelUpdater?.DangerouslyGetPartSet();
            var nonTargetObjectNameList = new List<string>();
            if (partSet != null)
            {
                foreach (var partInstanceId in partSet.PartInstanceIds)
                {
                    var part = _modelUpdater?.DangerouslyGetConcretePart(partInstanceId);
                    if (part == null)
                    {
                        continue;
                    }

                    // Only hair-category parts of other groups are collected; Capture compares
                    // their ObjectNameOverride with renderer names to hide them.
                    if (part.PartCategories.Contains(hairCategory) &&
                        !transferableIds.Contains(part.TransferableId))
                    {
                        nonTargetObjectNameList.Add(part.ObjectNameOverride);
                    }
                }
            }

            var oldRenderTexture = RenderTexture.active;

            GameObject temporaryRenderGo = null;
            RenderTexture renderTexture = null;

            // Created outside the try so the catch can destroy it; on success ownership passes to
            // the caller.
            var thumbnail = new Texture2D(ThumbnailSize, ThumbnailSize, TextureFormat.ARGB32, false);
            try
            {
                temporaryRenderGo = new GameObject("TemporaryHairThumbnailCamera");

                var camera = temporaryRenderGo.AddComponent<Camera>();
                // Perspective with a 20 degree vertical field of view, drawing only the Default
                // and Outline layers over the same gray used for image thumbnails.
                camera.cullingMask = LayerMask.GetMask("Default", "Outline");
                camera.orthographic = false;
                camera.usePhysicalProperties = false;
                camera.clearFlags = CameraClearFlags.SolidColor;
                camera.backgroundColor = MilaBex.UI.Colors.Gray10;
                camera.fieldOfView = 20;

                // A temporary texture with a 24-bit depth buffer so the strands are depth-tested
                // against each other; it is handed back with ReleaseTemporary rather than
                // destroyed.
                renderTexture = RenderTexture.GetTemporary(ThumbnailSize, ThumbnailSize, 24, RenderTextureFormat.ARGB32);

                Capture(currentModelOrigin, camera, renderTexture, thumbnail, isBack, nonTargetObjectNameList);
            }
            catch
            {
                // thumbnail is destroyed when something wrong happens.
                UnityEngine.Object.DestroyImmediate(thumbnail);
                throw;
            }
            finally
            {
                // Runs on success and failure: restores the active RenderTexture changed inside
                // Capture, removes the camera object and returns the temporary texture.
                RenderTexture.active = oldRenderTexture;

                if (temporaryRenderGo != null)
                {
                    UnityEngine.Object.DestroyImmediate(temporaryRenderGo);
                }

                if (renderTexture != null)
                {
                    RenderTexture.ReleaseTemporary(renderTexture);
                }
            }


            return thumbnail;
        }

        /// <summary>
        /// Frames the target strands with the camera, renders with every other SkinnedMeshRenderer
        /// under the model root disabled, restores their enabled flags, and reads rt into the
        /// thumbnail.
        /// </summary>
        private static void Capture(
            GameObject targetGO,
            Camera camera,
            RenderTexture rt,
            Texture2D thumbnail,
            bool isBack,
            List<string> nonTargetObjectNameList
        )
        {
            var skinnedMeshRendererList = targetGO.GetComponentsInChildren<SkinnedMeshRenderer>();
            var targetObjectList = new List<SkinnedMeshRenderer>();
            // Holds every renderer whose name does not start with HairStrand; strands of other
            // groups are appended below, and every renderer in this list is disabled during the
            // render.
            var hairStrandObjectList = skinnedMeshRendererList.Where(x => !x.name.StartsWith("HairStrand")).ToList();
            var frontHairStrandObjectList = skinnedMeshRendererList.Where(x => x.name.StartsWith("HairStrand")).ToList();
            var hiddenFrontHairStrandObjectList = new List<SkinnedMeshRenderer>();
            foreach (var x in frontHairStrandObjectList)
            {
                // Strands named in nonTargetObjectNameList belong to other hair groups and are
                // hidden; the rest are the strands being photographed and define the framing box.
                if (nonTargetObjectNameList.Contains(x.name))
                {
                    hiddenFrontHairStrandObjectList.Add(x);
                }
                else
                {
                    targetObjectList.Add(x);
                }
            }

            hairStrandObjectList.AddRange(hiddenFrontHairStrandObjectList);

            // World-space bounds enclosing all target strands; with no target strands every
            // extreme is 0, so the box collapses to the world origin.
            var maxX = targetObjectList.Select(x => x.bounds.max.x).DefaultIfEmpty(0).Max();
            var minX = targetObjectList.Select(x => x.bounds.min.x).DefaultIfEmpty(0).Min();
            var maxY = targetObjectList.Select(x => x.bounds.max.y).DefaultIfEmpty(0).Max();
            var minY = targetObjectList.Select(x => x.bounds.min.y).DefaultIfEmpty(0).Min();
            var maxZ = targetObjectList.Select(x => x.bounds.max.z).DefaultIfEmpty(0).Max();
            var minZ = targetObjectList.Select(x => x.bounds.min.z).DefaultIfEmpty(0).Min();

            camera.transform.position = new Vector3((maxX + minX) * 0.5f, (maxY + minY) * 0.5f, (maxZ + minZ) * 0.5f);

            // The back view keeps zero rotation and looks along +Z; the front view turns 180
            // degrees to look along -Z.
            if (isBack)
            {
                camera.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                camera.transform.rotation = Quaternion.Euler(0, 180, 0);
            }

            // The eight corners of the box; framing is done once every corner projects inside the
            // unit viewport.
            var points = new[]
            {
                new Vector3(maxX, maxY, maxZ),
                new Vector3(maxX, maxY, minZ),
                new Vector3(maxX, minY, maxZ),
                new Vector3(maxX, minY, minZ),
                new Vector3(minX, maxY, maxZ),
                new Vector3(minX, maxY, minZ),
                new Vector3(minX, minY, maxZ),
                new Vector3(minX, minY, minZ),
            };
            var viewport = new Rect(0, 0, 1, 1);
            // Starting at the box centre, the camera backs away 0.1 units per step, opposite its
            // view direction, for at most 100 steps or 10 units; if the box still does not fit,
            // rendering uses the last position.
            for (int i = 0; i < 100; i++)
            {
                if (points.All(x => viewport.Contains(camera.WorldToViewportPoint(x))))
                {
                    break;
                }

                camera.transform.position += Vector3.forward * 0.1f * (isBack ? -1f : 1f);
            }

            // The previous enabled flags are recorded first so the finally block can put each
            // renderer back as it was, even if Render throws.
            var beforeRendererEnabled = new Dictionary<SkinnedMeshRenderer, bool>();
            foreach (var skinnedMeshRenderer in hairStrandObjectList)
            {
                beforeRendererEnabled[skinnedMeshRenderer] = skinnedMeshRenderer.enabled;
            }

            try
            {
                foreach (var skinnedMeshRenderer in hairStrandObjectList)
                {
                    skinnedMeshRenderer.enabled = false;
                }

                // Render draws into rt while, among the skinned renderers under the model root,
                // only the target strands stay enabled.
                camera.targetTexture = rt;
                camera.Render();
            }
            finally
            {
                foreach (var skinnedMeshRenderer in hairStrandObjectList)
                {
                    skinnedMeshRenderer.enabled = beforeRendererEnabled.TryGetValue(skinnedMeshRenderer, out var enabled)
                        ? enabled
                        : true;
                }
            }

            var tmpCameraPos = camera.transform.position;

            // Picks the target strand whose bounds reach furthest in +Z by min.z and takes its
            // mesh vertex with the largest x; the second pick uses max.z and the smallest x.
            // sharedMesh vertices are in the mesh's local space, and with no target strands both
            // points are zero.
            var maxPosXObj =
                targetObjectList.OrderByDescending(x => x.bounds.min.z).FirstOrDefault();
            var tmpMaxPosVertice =
                maxPosXObj != null ? maxPosXObj.sharedMesh.vertices.OrderByDescending(x => x.x).FirstOrDefault() : Vector3.zero;
            var minPosXObj =
                targetObjectList.OrderByDescending(x => x.bounds.max.z).FirstOrDefault();
            var tmpMinPosVertice =
                minPosXObj != null ? minPosXObj.sharedMesh.vertices.OrderBy(x => x.x).FirstOrDefault() : Vector3.zero;

            // Turns the camera toward the midpoint of the two chosen vertices.
            AdjustCameraPos(camera, tmpMaxPosVertice, tmpMinPosVertice);

            // ReadPixels copies from the active RenderTexture, so rt is activated;
            // CaptureHairThumbnail restores the previous one afterwards.
            RenderTexture.active = rt;
            thumbnail.ReadPixels(new Rect(0, 0, ThumbnailSize, ThumbnailSize), 0, 0);
            thumbnail.Apply(false, false);

            camera.transform.position = tmpCameraPos;
        }

        /// <summary>
        /// Exact string match: eight N00 types and four each for F00 and M00; any other string
        /// takes the image path.
        /// </summary>
        private static bool IsHair(string transferableGroupType)
        {
            switch (transferableGroupType)
            {
                case "TransferableGroupType.N00.Level0.HairSet":
                case "TransferableGroupType.N00.Level1.AllHair":
                case "TransferableGroupType.N00.Level1.HairFront":
                case "TransferableGroupType.N00.Level1.HairBack":
                case "TransferableGroupType.N00.Level1.HairSideburns":
                case "TransferableGroupType.N00.Level1.HairAhoge":
                case "TransferableGroupType.N00.Level1.HairHanege":
                case "TransferableGroupType.N00.Level1.HairTied":
                case "TransferableGroupType.F00.Level0.HairSet":
                case "TransferableGroupType.F00.Level1.AllHair":
                case "TransferableGroupType.F00.Level1.HairFront":
                case "TransferableGroupType.F00.Level1.HairBack":
                case "TransferableGroupType.M00.Level0.HairSet":
                case "TransferableGroupType.M00.Level1.AllHair":
                case "TransferableGroupType.M00.Level1.HairFront":
                case "TransferableGroupType.M00.Level1.HairBack":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the three Level1 HairBack types, each also accepted by IsHair; every other
        /// hair group is shot from the front.
        /// </summary>
        private static bool IsBack(string transferableGroupType)
        {
            switch (transferableGroupType)
            {
                case "TransferableGroupType.N00.Level1.HairBack":
                case "TransferableGroupType.F00.Level1.HairBack":
                case "TransferableGroupType.M00.Level1.HairBack":
                    return true;
            }

            return false;
        }

        private static void AdjustCameraPos(Camera camera, Vector3 pos1, Vector3 pos2)
        {
            var distance = Vector3.Distance(pos1, pos2);

            var vFovRad = camera.fieldOfView * Mathf.Deg2Rad;
            // 2·atan(tan(v/2)) gives back the vertical field of view itself for angles below 180
            // degrees, so fho2 is half of it: 10 degrees for the 20 degree hair camera.
            var fh = 2 * System.Math.Atan(Mathf.Tan(vFovRad * 0.5f) * 1);
            var fho2 = (float)fh * 0.5f * Mathf.Rad2Deg;
            // With fho2 = 10, o2 = tan(85°) ≈ 11.43; o2·o2/o2·2 reduces to 2·o2, so d ≈ 22.86
            // times the distance between the two vertices.
            var o2 = Mathf.Tan((180f - fho2) * 0.5f * Mathf.Deg2Rad);
            var d = (float)(distance * (o2 * o2 / o2 * 2f));

            var centerPos = (pos1 + pos2) * 0.5f;
            // Unit direction from the point with smaller x to the one with larger x, turned 90
            // degrees about Z, so (1, 0, 0) becomes (0, 1, 0); resultV3 lies d units along it from
            // the midpoint.
            var target = (pos1.x < pos2.x ? pos2 - pos1 : pos1 - pos2).normalized;
            var resultV3 = centerPos + Quaternion.Euler(0, 0, 90) * target * d;
            var cameraPos = camera.transform.position;
            cameraPos.Set(cameraPos.x, cameraPos.y, resultV3.z);

            // LookAt changes only the rotation, aiming the camera at the midpoint without moving
            // it.
            camera.transform.LookAt(centerPos);
        }

        /// <summary>
        /// The same Gray10 the hair camera clears to, so image-based and captured thumbnails share
        /// one background behind transparent pixels and padding.
        /// </summary>
        private static readonly Color s_backgroundColor = MilaBex.UI.Colors.Gray10;
    }
}
