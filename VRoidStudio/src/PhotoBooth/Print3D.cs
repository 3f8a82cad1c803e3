/*
 * Prepares a 3D-print package for an avatar. Setup derives a base output name and temp-cache
 * paths, creates the folders and renders four turntable PNGs. PreExport clones the reduced avatar
 * and writes meta.json. PreExportFacialExp returns a neutral T-posed face copy, which
 * PostExportFacialExp destroys before zipping the archive folder into a .fvp file and moving it to
 * the export path. The path fields stay null until Setup runs, so it must come first, and Cleanup
 * removes the temp tree afterward. CopyBone, CopyGaze and the blendshape helpers move pose and
 * expression between hierarchies by matching names.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using UniHumanoid;
using VRoidStudio.Application;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;
using VRoidStudio.GUI.AvatarEditor.AlertDialog;
using MilaBex.Studio.PhotoBooth;
using MilaBex.Studio.Component;
using MilaBex.Studio.Saving;
using MilaBex.UI.Messages;
using CyveZo.Common.SpecificTypes;
using Material = UnityEngine.Material;
using Color = UnityEngine.Color;

namespace VRoidStudio.PhotoBooth {

    /// <summary>
    /// The export steps share static paths and objects, so one export's steps must finish before
    /// another Setup overwrites them; only the export-button flag belongs to an instance.
    /// </summary>
    class Print3D : BindableBase {

        public static bool IsPrint3D            { get; set; } = false;
        /// <summary>
        /// Set to true by PreExport and to false by PreExportFacialExp, so it reflects whether the
        /// body or the face step ran last.
        /// </summary>
        public static bool IsBody               = false;

        /// <summary>
        /// Target files for the body and face VRMs inside the vrms folder; assigned only by
        /// CreateDirectory and deleted by Cleanup.
        /// </summary>
        public static string vrmBodyPath        { get; private set; } = null;
        public static string vrmFacialExpPath   { get; private set; } = null;

        public static MaterialReductionMode OldMaterialReductionMode;

        /// <summary>
        /// WriteMetaJson reads only its Length, so it must be assigned before PreExport or that
        /// access fails on null.
        /// </summary>
        public static Material[] Materials      = null;
        public static bool GlobalCacheAutoBlinkMode;
        public static bool GlobalCacheLookAtCameraMode;
        public static Vector2 GlobalCacheLeftEyeGazeOffset;
        public static Vector2 GlobalCacheRightEyeGazeOffset;

        public static bool LocalCacheAutoBlinkMode;
        public static bool LocalCacheLookAtCameraMode;

        public static EditModeListItem LocalCacheSelectedModeListItem;
        public static bool LocalCacheVisibleController           = true;

        /// <summary>
        /// Clone made in PreExport that holds the reduced avatar's pose; PostExport copies that
        /// pose back and destroys it, so the two calls must be paired.
        /// </summary>
        public static GameObject TemporaryGO;
        private bool canPushExportButton;

        static string _print3DDir  = null;
        static string _archiveDir  = null;
        static string _printDataDir     = null;
        static string _vrmsDir          = null;
        static string _imagesDir        = null;

        static string _imageFrontPath   = null;
        static string _imageRightPath   = null;
        static string _imageBackPath    = null;
        static string _imageLeftPath    = null;

        static string _metaJsonPath     = null;
        static string _fvpPath          = null;

        /// <summary>
        /// Viewport rectangle covering the whole camera view, 0 to 1 on both axes, used to test
        /// that every bounding-box corner is on screen.
        /// </summary>
        static Rect _rect               = new Rect(0f, 0f, 1f, 1f);
        /// <summary>
        /// Side length in pixels of each square capture and of the render texture it is read from.
        /// </summary>
        const int ThumbnailResolution   = 2048;
        static int _fvpFileSizeMax      = 130000000;           // Printオーダー作成できる上限( 130MB未満 )

        /// <summary>
        /// Serialized with JsonUtility, so its public field names become the JSON keys;
        /// WriteMetaJson then splices extra blendshape fields after them.
        /// </summary>
        class MetaJson {
            public string VRoidStudioVersion;
            public List<string> print_textures;
        };

        /// <summary>
        /// InitExportButton disables the button and each ToggleExportButton flips it; both raise
        /// change notification for CanPushExportButton so bindings re-read it.
        /// </summary>
        public void InitExportButton() {
            canPushExportButton = false;
            OnPropertyChanged("CanPushExportButton");
        }

        public void ToggleExportButton() {
            canPushExportButton = !canPushExportButton;
            OnPropertyChanged("CanPushExportButton");
        }

        public bool CanPushExportButton {
            get { return canPushExportButton; }
        }


        /// <summary>
        /// All copies every name-matched bone, WithoutEyes skips the two eye-adjust bones, and
        /// OnlyEyes copies just the eye and eye-set bones in local space.
        /// </summary>
        public enum CopyMode {
            All,
            WithoutEyes,
            OnlyEyes,
        }

        public const string Ext = "fvp";
        /// <summary>
        /// CreateDirectory assigns every path field that later steps and Cleanup use; the four
        /// captures are written immediately.
        /// </summary>
        public static void Setup(string exportPath, GameObject avatarGO) {

            CreateDirectory(exportPath);
            Capture(avatarGO);
        }

        static void CreateDirectory(string exportPath) {
            // Keeps the name without its extension, e.g. "C:/out/model.fvp" becomes
            // "C:/out/model"; PostExportFacialExp appends ".fvp" again, so any given extension is
            // replaced.
            _fvpPath        = exportPath.Substring(0, exportPath.LastIndexOf('.'));

            // Everything is staged under the app's temporary cache; only archiveDir is zipped
            // later, so the zip's root holds print_data with vrms, images and meta.json.
            _print3DDir     = UnityEngine.Application.temporaryCachePath + "/print3D";
            _archiveDir     = Path.Combine(_print3DDir, "archiveDir");
            _printDataDir   = Path.Combine(_archiveDir, "print_data");
            _vrmsDir        = Path.Combine(_printDataDir, "vrms");
            _imagesDir      = Path.Combine(_printDataDir, "images");

            vrmBodyPath     = Path.Combine(_vrmsDir, "body.vrm");
            vrmFacialExpPath= Path.Combine(_vrmsDir, "face.vrm");

            _imageFrontPath = Path.Combine(_imagesDir, "print_image_front.png");
            _imageRightPath = Path.Combine(_imagesDir, "print_image_right.png");
            _imageBackPath  = Path.Combine(_imagesDir, "print_image_back.png");
            _imageLeftPath  = Path.Combine(_imagesDir, "print_image_left.png");

            _metaJsonPath   = Path.Combine(_printDataDir, "meta.json");

            // Directory.CreateDirectory also creates missing parents, so print3D itself is made
            // here, and folders that already exist are left as they are.
            Directory.CreateDirectory(_archiveDir);
            Directory.CreateDirectory(_printDataDir);
            Directory.CreateDirectory(_vrmsDir);
            Directory.CreateDirectory(_imagesDir);
        }

        /// <summary>
        /// Gaze offsets applied in PreExportFacialExp; they start at zero and nothing in this class
        /// changes them, so the face step gets straight-ahead eyes.
        /// </summary>
        static float yawL = 0f;
        static float pitchL = 0f;
        static float yawR = 0f;
        static float pitchR = 0f;
        /// <summary>
        /// The clone keeps reductionGO's pose so PostExport can restore it; meta.json is written
        /// here, so Materials and the preview face must be ready beforehand.
        /// </summary>
        public static void PreExport(GameObject pumaAvatar, GameObject reductionGO, GameObject previewGO) {

            IsBody          = true;

            TemporaryGO     = UnityEngine.Object.Instantiate(reductionGO);
            CopyBone(reductionGO, TemporaryGO, CopyMode.WithoutEyes);
            WriteMetaJson(previewGO);
        }

        /// <summary>
        /// Copies the pose saved in TemporaryGO onto the avatar in world space, except the
        /// eye-adjust bones, then destroys the clone; it must follow PreExport, which creates
        /// TemporaryGO.
        /// </summary>
        public static void PostExport(GameObject pumaAvatar) {
            CopyBone(TemporaryGO, pumaAvatar, CopyMode.WithoutEyes);
            UnityEngine.Object.DestroyImmediate(TemporaryGO);
        }

        /// <summary>
        /// Copies only the local rotations of the two eye-adjust bones; First throws if either
        /// hierarchy lacks one of them.
        /// </summary>
        public static void CopyGaze(GameObject srcGO, GameObject dstGO) {

            var srcBones        = srcGO.GetComponentsInChildren<Transform>();
            var dstBones        = dstGO.GetComponentsInChildren<Transform>();

            var _srcEyeL        = srcBones.First(x => x.name == "J_Adj_L_FaceEye");
            var _srcEyeR        = srcBones.First(x => x.name == "J_Adj_R_FaceEye");

            var _dstEyeL        = dstBones.First(x => x.name == "J_Adj_L_FaceEye");
            var _dstEyeR        = dstBones.First(x => x.name == "J_Adj_R_FaceEye");

            _dstEyeL.localRotation = _srcEyeL.localRotation;
            _dstEyeR.localRotation = _srcEyeR.localRotation;
        }

        /// <summary>
        /// Sets the gaze to zero offsets, pushes the avatar's eye bones into reductionGO, then
        /// clones it, T-poses the clone from the model origin's Animator avatar and re-applies the
        /// eye rotations after the T-pose. The returned clone must go to PostExportFacialExp.
        /// </summary>
        public static GameObject PreExportFacialExp(MilaBex.Studio.PhotoBooth.ViewModel v1PhotoBoothViewModel, GameObject pumaAvatarGO, GameObject reductionGO) {
            IsBody = false;

            var gazeController                      = pumaAvatarGO.GetComponentInChildren<GazeController>();

            var eyeExcursionParams                  = v1PhotoBoothViewModel.Context.ActiveModel.BaseCollection.Global.EyeExcursionParameters;
            gazeController.SetLeftEyeGazeOffset(yawL, pitchL );
            gazeController.SetRightEyeGazeOffset(yawR, pitchR);
            // Applies the offsets together with the model's eye excursion settings before the eye
            // bones are copied below, so the copied values include them.
            gazeController.UpdateExcursion(eyeExcursionParams);

            // OnlyEyes copies local values, so the eyes match even when the two avatars sit at
            // different world positions.
            CopyBone(pumaAvatarGO, reductionGO, CopyMode.OnlyEyes);
            
            GameObject faceGO                       = UnityEngine.Object.Instantiate(reductionGO);
            var animator                            = v1PhotoBoothViewModel.DangerouslyUpdateAndGetModelOrigin().GetComponent<Animator>();
            HumanPoseTransfer.SetTPose(animator.avatar, faceGO.transform);
            CopyGaze(pumaAvatarGO, faceGO);

            var facePartGO  = faceGO.transform.Find("Face")?.gameObject;
            var fieceMR     = facePartGO?.GetComponent<SkinnedMeshRenderer>();

            //過去に編集した際のブレンドシェイプの値が残っているため、表情を完全に無にするため、0化しておく
            if ( !(fieceMR == null) && fieceMR.enabled && facePartGO.activeInHierarchy ) { 
                for (int i = 0; i < fieceMR.sharedMesh.blendShapeCount; i++) {
                    fieceMR.SetBlendShapeWeight(i, 0);
                }
            }

            // Stays hidden until PostExportFacialExp reactivates it, leaving faceGO in its place.
            reductionGO.active = false;

            return faceGO;
        }

        /// <summary>
        /// Destroys the face clone and shows reductionGO again, then zips archiveDir into print3D
        /// beside it, not inside it, and moves the zip to the export path only if it passes the
        /// size limit.
        /// </summary>
        public static void PostExportFacialExp(GameObject reductionGO, GameObject faceGO) {

            UnityEngine.Object.DestroyImmediate(faceGO);
            reductionGO.active = true;

            string exportPath = _fvpPath + ".fvp";

            // Example: with base name "C:/out/model", exportPath is "C:/out/model.fvp" and the zip
            // is built as print3D/model.fvp in the cache.
            string tmpPath          = Path.Combine(_print3DDir, Path.GetFileName(exportPath));

            // A leftover zip from an earlier run is removed before compressing to the same name.
            if ( File.Exists(tmpPath) ) {
                File.Delete(tmpPath);
            }

            ZipUtils.CompressFolder(tmpPath, _archiveDir);

            var fileInfo            = new FileInfo(tmpPath);
            // The check is strict: a zip of exactly 130000000 bytes passes, while one byte more
            // shows the alert and stops.
            if ( fileInfo.Length > _fvpFileSizeMax ) {
                GameObject.Find("/AlertDialog/AlertDialogCanvas").transform.Find("AlertDialog").GetComponent<AlertDialogController>().Show(Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Print3DFileSizeOver);
                // The old file at the export path is kept when the result is oversized.
                if ( File.Exists(tmpPath) ) { File.Delete(tmpPath); }
                return;
            }

            //書き出し先に既に同じファイル名のものがあったら削除する
            if ( File.Exists(tmpPath) && File.Exists(exportPath) ) {
                File.Delete(exportPath);
            }

            // File.Move does not overwrite, which is why an existing export file was deleted just
            // above.
            if ( File.Exists(tmpPath) ) File.Move(tmpPath, exportPath);
        }

        /// <summary>
        /// Uses the export dialog's capture camera; its target texture and the active render
        /// texture are saved first and restored at the end, and the camera is turned off again.
        /// </summary>
        static void Capture(GameObject targetGO) {
            var dialogGO        = GameObject.Find("/ExportDialog");
            var cameraTr        = dialogGO.transform.Find("FaceCaptureCamera");
            var camera          = cameraTr.GetComponent<Camera>();

            cameraTr.gameObject.SetActive(true);
            camera.cullingMask          = LayerMask.GetMask("Default"); // Layerがdefaultの物だけしか写さない
            camera.clearFlags           = CameraClearFlags.SolidColor;
            camera.backgroundColor      = Color.clear;                  // Cameraの背景を透明に

            RenderTexture globalRT      = camera.targetTexture;
            RenderTexture globalRT2     = RenderTexture.active;

            var thumbnail               = new Texture2D(ThumbnailResolution, ThumbnailResolution, TextureFormat.ARGB32, false);    // Print3Dの一時的に書き出す写真
            var rt                      = RenderTexture.GetTemporary(ThumbnailResolution, ThumbnailResolution, 24, RenderTextureFormat.ARGB32);  // Print3Dのレンダリングテクスチャ

            //背景が前の画像と重なって写らないように前の画像は消しておく
            Clear(camera, rt);
            
            // Each call turns the avatar a further 90 degrees before shooting, so files are saved
            // as right, back, left, front, and after the fourth turn the avatar is back at its
            // starting orientation.
            Capture(targetGO, camera, rt, thumbnail, _imageRightPath);
            Capture(targetGO, camera, rt, thumbnail, _imageBackPath);
            Capture(targetGO, camera, rt, thumbnail, _imageLeftPath);
            Capture(targetGO, camera, rt, thumbnail, _imageFrontPath);
            
            RenderTexture.ReleaseTemporary(rt);
            RenderTexture.active        = globalRT2;

            camera.clearFlags           = CameraClearFlags.Skybox;  // 背景透過を戻す
            camera.targetTexture        = globalRT;
            cameraTr.gameObject.SetActive(false);
        }

        static void Capture(GameObject targetGO, Camera camera, RenderTexture rt, Texture2D thumbnail, string exportPath) {
            targetGO.transform.rotation                 *= Quaternion.Euler(0, 90, 0);              // 回転させる
            // The camera restarts at the hips on every view, so each framing search begins from
            // the same point.
            camera.transform.position                   = targetGO.transform.Find("Root/J_Bip_C_Hips").transform.position;

            // The eight corners of the union of all skinned-mesh bounds box the whole rotated
            // avatar; Max and Min throw if it has no SkinnedMeshRenderer.
            var skinnedMeshRenderers_s          = targetGO.GetComponentsInChildren<SkinnedMeshRenderer>();
            var X_MaxFloat_s                    = skinnedMeshRenderers_s.Max(x => x.bounds.max.x);
            var X_MinFloat_s                    = skinnedMeshRenderers_s.Min(x => x.bounds.min.x);
            var Y_MaxFloat_s                    = skinnedMeshRenderers_s.Max(x => x.bounds.max.y);
            var Y_MinFloat_s                    = skinnedMeshRenderers_s.Min(x => x.bounds.min.y);
            var Z_MaxFloat_s                    = skinnedMeshRenderers_s.Max(x => x.bounds.max.z);
            var Z_MinFloat_s                    = skinnedMeshRenderers_s.Min(x => x.bounds.min.z);

            var trianglePoints_s                = new[]
            {
                new Vector3(X_MaxFloat_s, Y_MaxFloat_s, Z_MaxFloat_s),
                new Vector3(X_MaxFloat_s, Y_MaxFloat_s, Z_MinFloat_s),
                new Vector3(X_MaxFloat_s, Y_MinFloat_s, Z_MaxFloat_s),
                new Vector3(X_MaxFloat_s, Y_MinFloat_s, Z_MinFloat_s),

                new Vector3(X_MinFloat_s, Y_MaxFloat_s, Z_MaxFloat_s),
                new Vector3(X_MinFloat_s, Y_MaxFloat_s, Z_MinFloat_s),
                new Vector3(X_MinFloat_s, Y_MinFloat_s, Z_MaxFloat_s),
                new Vector3(X_MinFloat_s, Y_MinFloat_s, Z_MinFloat_s), 
            };

            // Moves the camera along world forward 0.1 units per step until every corner projects
            // inside the viewport; Rect.Contains uses only the x and y of the viewport point.
            while (true) {
                if (trianglePoints_s.All(x => _rect.Contains(camera.WorldToViewportPoint(x)))) {
                    break;
                }

                camera.transform.position      += Vector3.forward * 0.1f;
            }

            // ReadPixels copies from RenderTexture.active, so rt is made active before the read,
            // and Apply uploads the pixels before PNG encoding.
            camera.targetTexture                        = rt;
            camera.Render();

            RenderTexture.active                        = rt;
            thumbnail.ReadPixels(new Rect(0, 0, ThumbnailResolution, ThumbnailResolution), 0, 0);
            thumbnail.Apply();

            File.WriteAllBytes(exportPath, thumbnail.EncodeToPNG());
        }

        /// <summary>
        /// One render into rt before the captures replaces whatever the pooled temporary texture
        /// held, so none of it shows through the transparent background.
        /// </summary>
        static void Clear(Camera camera, RenderTexture rt) {

            camera.targetTexture = rt;
            camera.Render();
        }

        /// <summary>
        /// Writes JsonUtility output with its closing brace removed and two hand-built fields
        /// appended; if the preview has no enabled, active face renderer it returns before writing
        /// anything.
        /// </summary>
        static void WriteMetaJson(GameObject previewGO) {

            //テクスチャのリストを書き出す
            List<string> materialPaths      = new List<string>();

            // The counter gives index 0 first and i*5+1 afterward: with three materials the list
            // is 00#GLB.png, 06#GLB.png, 11#GLB.png.
            int counter = 0;
            for ( int i = 0; i < Print3D.Materials.Length; i++) {
                materialPaths.Add(string.Format("{0:00}#GLB.png", i * 5 + counter));
                counter = 1;
            }

            //表情のブレンドシェイプ名とブレンドシェイプ値を書き出す
            string comma            = "";
            string blendshapes      = ",\"blendshape_list\":[";
            string weights          = "\"blendshape_value\":{";

            var facePartGo          = previewGO.transform.Find("Face").gameObject;
            var fieceMR             = facePartGo?.GetComponent<SkinnedMeshRenderer>();
            if ( fieceMR == null || !fieceMR.enabled || !facePartGo.activeInHierarchy ) {
                return;
            }

            for (int i = 0; i < fieceMR.sharedMesh.blendShapeCount; i++) {
                string blendShapeName   = "\"" + fieceMR.sharedMesh.GetBlendShapeName(i) + "\"";
                float  weight           = fieceMR.GetBlendShapeWeight(i);

                blendshapes             = blendshapes + comma + blendShapeName;
                // Invariant culture keeps a value like 12.5 from being written as 12,5, which
                // would break the JSON.
                weights                 = weights     + comma + blendShapeName + ":" + weight.ToString(CultureInfo.InvariantCulture);
                comma                   = ",";
            }

            blendshapes                 += "],";
            weights                     += "}}";

            //書き出し
            var metaJson                = new MetaJson() {
                VRoidStudioVersion      = UnityEngine.Application.version,
                print_textures          = materialPaths,
            };

            // Example with shapes A at 0 and B at 50:
            // {"VRoidStudioVersion":"v","print_textures":["00#GLB.png"]} loses its final brace and
            // gains ,"blendshape_list":["A","B"],"blendshape_value":{"A":0,"B":50}}.
            string metaString           = JsonUtility.ToJson(metaJson);
            metaString                  = metaString.Substring(0, metaString.Length - 1);

            metaString                  = metaString + blendshapes + weights;

            File.WriteAllText(_metaJsonPath, metaString);
        }

        /// <summary>
        /// Files are deleted before their folders, innermost first, because Directory.Delete
        /// without the recursive flag needs an empty folder; the first failure silently ends the
        /// sequence, and the memory cleanup below runs either way.
        /// </summary>
        public static void Cleanup() {
            try {
                File.Delete(vrmBodyPath);
                File.Delete(vrmFacialExpPath);
                Directory.Delete(_vrmsDir);

                File.Delete(_imageFrontPath);
                File.Delete(_imageRightPath);
                File.Delete(_imageBackPath);
                File.Delete(_imageLeftPath);
                Directory.Delete(_imagesDir);

                File.Delete(_metaJsonPath);
                Directory.Delete(_printDataDir);
                Directory.Delete(_archiveDir);
                Directory.Delete(_print3DDir);
            }
            catch {
            }

            GC.Collect();
            Resources.UnloadUnusedAssets();
        }


        /// <summary>
        /// When isConfirm is true the eye-adjust bones keep their own values; otherwise every
        /// name-matched bone is copied, then blendshape weights are synced by name.
        /// </summary>
        public static void Update(GameObject srcAvatar, GameObject dstAvatar, bool isConfirm) {
            CopyBone(srcAvatar, dstAvatar,           isConfirm? CopyMode.WithoutEyes : CopyMode.All );
            SyncBlendshape(srcAvatar, dstAvatar);
        }


        /// <summary>
        /// srcAvatarのボーンdstAvatarのボーンにコピーする
        /// </summary>
        public static void CopyBone(GameObject srcAvatar, GameObject dstAvatar, CopyMode copyMode) {

            var srcBones        = srcAvatar.GetComponentsInChildren<Transform>();
            var dstBones        = dstAvatar.GetComponentsInChildren<Transform>();

            var excludeBones    = new [] { "J_Adj_L_FaceEye", "J_Adj_R_FaceEye" };
            var onlyEyeBones    = new [] { "J_Adj_L_FaceEye", "J_Adj_R_FaceEye", "J_Adj_L_FaceEyeSet", "J_Adj_R_FaceEyeSet" };

            foreach ( var dstTransform in dstBones) {
            
                //表情データを読み込みを対象外にするため、目のボーンを除く
                if ( copyMode == CopyMode.WithoutEyes && excludeBones.Contains(dstTransform.name) ) {
                    continue;
                }

                //表情データを読み込みを対象するため、目のボーンを取る
                if ( copyMode == CopyMode.OnlyEyes && !onlyEyeBones.Contains(dstTransform.name) ) {
                    continue;
                }

                // Bones are paired by name; with duplicate names the first source transform in
                // hierarchy order wins, and destination bones without a match are left unchanged.
                var srcTransform    = srcBones.FirstOrDefault(x => x.name == dstTransform.name);
                if ( srcTransform == null) {
                    continue;
                }

                // Other modes copy world position and rotation, so the destination ends up in the
                // source's world pose.
                if ( copyMode == CopyMode.OnlyEyes ) {
                    dstTransform.localPosition  = srcTransform.localPosition;
                    dstTransform.localRotation  = srcTransform.localRotation;
                }
                else {
                    dstTransform.position       = srcTransform.position;
                    dstTransform.rotation       = srcTransform.rotation;
                }
            }
        }
        /// <summary>
        /// Clears every blendshape on the destination mesh, then adds each source shape's first
        /// frame as one frame at weight 100 and copies its current weight. Editing sharedMesh
        /// changes each renderer that uses that mesh.
        /// </summary>
        public static void CopyBlendshape(GameObject srcAvatar, GameObject dstAvatar) {

            var srcFacePart = srcAvatar.transform.Find("Face")?.gameObject;
            var srcMR       = srcFacePart?.GetComponent<SkinnedMeshRenderer>();
            if (srcMR == null || !srcMR.enabled || !srcFacePart.activeInHierarchy) {
                return;
            }

            var dstFacePart = dstAvatar.transform.Find("Face")?.gameObject;
            var dstMR       = dstFacePart?.GetComponent<SkinnedMeshRenderer>();
            if (dstMR == null || !dstMR.enabled || !dstFacePart.activeInHierarchy) {
                return;
            }

            // The delta arrays are sized from the source mesh, so the destination mesh needs the
            // same vertex count for AddBlendShapeFrame to accept them; GetBlendShapeFrameVertices
            // refills them for each shape.
            int vertexCount     = srcMR.sharedMesh.vertices.Length;
            var deltaVertices   = new Vector3[vertexCount];
            var deltaNormals    = new Vector3[vertexCount];
            var deltaTangents   = new Vector3[vertexCount];

            dstMR.sharedMesh.ClearBlendShapes();

            for (int i = 0; i < srcMR.sharedMesh.blendShapeCount; i++) {
                srcMR.sharedMesh.GetBlendShapeFrameVertices(i, 0, deltaVertices, deltaNormals, deltaTangents);

                var blendShapeName = srcMR.sharedMesh.GetBlendShapeName(i);
                dstMR.sharedMesh.AddBlendShapeFrame(blendShapeName, 100f, deltaVertices, deltaNormals, deltaTangents);
                // Index i matches because shapes are added in source order to a mesh that was just
                // cleared.
                dstMR.SetBlendShapeWeight(i, srcMR.GetBlendShapeWeight(i));
            }
        }

        /// <summary>
        /// Copies weights only, matched by name; destination shapes the source lacks keep their
        /// current weight, and source-only shapes are ignored.
        /// </summary>
        public static void SyncBlendshape(GameObject srcAvatar, GameObject dstAvatar) {

            var srcFacePart = srcAvatar.transform.Find("Face")?.gameObject;
            var srcMR       = srcFacePart?.GetComponent<SkinnedMeshRenderer>();
            if ( srcMR == null || !srcMR.enabled || !srcFacePart.activeInHierarchy ) {
                return;
            }

            var dstFacePart = dstAvatar.transform.Find("Face")?.gameObject;
            var dstMR       = dstFacePart?.GetComponent<SkinnedMeshRenderer>();
            if ( dstMR == null || !dstMR.enabled || !dstFacePart.activeInHierarchy ) {
                return;
            }

            for (int i = 0; i < dstMR.sharedMesh.blendShapeCount; i++) {
                string blendShapeName   = dstMR.sharedMesh.GetBlendShapeName(i);
                int index               = srcMR.sharedMesh.GetBlendShapeIndex(blendShapeName);
                if ( index < 0 ) {
                    continue;
                }
                var weight              = srcMR.GetBlendShapeWeight(index);

                dstMR.SetBlendShapeWeight(i, weight);
            }
        }
    }
}
