/*
 * Keeps preview models of an avatar for different material-reduction settings and chooses which
 * one renders by moving objects between the Default and Export layers. The mesh-reduction object
 * supplies the reference model used for mode None. Every other settings pair gets a generated
 * export preview, cached under that pair. UpdatePreviewOptimization checks state, evicts the cache
 * when the mesh changed, and starts a coroutine that generates a missing preview and reports
 * through callbacks. Only one run is allowed at a time. SetMeshReduction must be called before
 * Cleanup or the show, hide and switch methods, because they dereference the reduction without a
 * null check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using VRoidStudio.Exporter;
using VRoidStudio.Packer;
using VRoidStudio.PhotoBooth;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;

namespace VRoidStudio.Application.PUMA {
    /// <summary>
    /// VRoidStudio固有のGameObject がアタッチされるクラス
    /// </summary>
    internal class VRoidStudioPUMAOptimizationPreviewAvatar : MonoBehaviour {
        /// <summary>
        /// Serves as both the cache key and the current selection; equality compares both fields,
        /// so two pairs built separately with the same values find the same cache entry.
        /// </summary>
        private struct OptimizationSettings : IEquatable<OptimizationSettings> {
            public readonly MaterialReductionMode MaterialReductionMode;
            public readonly AtlasResolution atlasResolution;

            public OptimizationSettings(MaterialReductionMode materialReductionMode, AtlasResolution atlasResolution) {
                MaterialReductionMode = materialReductionMode;
                this.atlasResolution = atlasResolution;
            }

            public static bool operator ==(OptimizationSettings left, OptimizationSettings right) {
                return left.Equals(right);
            }

            public static bool operator !=(OptimizationSettings left, OptimizationSettings right) {
                return !(left == right);
            }

            public override bool Equals(object other) {
                if(!(other is OptimizationSettings)) {
                    return false;
                }

                return Equals((OptimizationSettings)other);
            }

            public bool Equals(OptimizationSettings other) {
                return MaterialReductionMode == other.MaterialReductionMode &&
                       atlasResolution == other.atlasResolution;
            }

            /// <summary>
            /// Equal settings always give equal hashes, which is what the dictionary relies on;
            /// unequal pairs may collide, which is harmless.
            /// </summary>
            public override int GetHashCode() {
                return MaterialReductionMode.GetHashCode() ^
                       atlasResolution.GetHashCode();
            }
        }

        [SerializeField]
        [Space]
        private VRoidStudioPUMAAvatar pumaAvatar = default;
        /// <summary>
        /// Starts as the struct default until Cleanup or an update assigns it; Cleanup resets it to
        /// None at 4K.
        /// </summary>
        private OptimizationSettings optimizationSettings;
        /// <summary>
        /// Non-null while a generation run is in progress; the public entry point uses it to reject
        /// overlapping requests.
        /// </summary>
        private Coroutine updatePreviewOptimizationCoroutine = null;

        public readonly AvatarPacker AvatarPacker = new AvatarPacker();
        /// <summary>
        /// The cache owns the generated previews: they are destroyed on Cleanup and whenever a mesh
        /// change is reported.
        /// </summary>
        private readonly Dictionary<OptimizationSettings, GameObject> exportPreviewCache = new Dictionary<OptimizationSettings, GameObject>();
        private MeshReduction _meshReduction;

        private bool isShown;
        private bool useMeshReductionModel;

        private GameObject GetPreview() {
            return GetPreview(optimizationSettings);
        }

        /// <summary>
        /// Mode None maps to the reference model, which EnsureReference supplies. Any other mode
        /// returns only an already cached preview, or null if none was generated.
        /// </summary>
        private GameObject GetPreview(OptimizationSettings targetOptimizationSettings) {
            if(targetOptimizationSettings.MaterialReductionMode == MaterialReductionMode.None) {
                return _meshReduction?.EnsureReference();
            } else if (exportPreviewCache.TryGetValue(targetOptimizationSettings, out var preview)) {
                return preview;
            }
            return null;
        }

        /// <summary>
        /// Returns a preview only if an earlier update used exactly High reduction at 4K; no
        /// generation is triggered here.
        /// </summary>
        public GameObject GetPreviewForPrint3D() {
            var printPrintSettings = new OptimizationSettings(MaterialReductionMode.High, AtlasResolution.Resolution_4K);
            if (exportPreviewCache.TryGetValue(printPrintSettings, out GameObject preview)) {
                return preview;
            }
            return null;
        }

        public void Cleanup() {
            StopAllCoroutines();
            updatePreviewOptimizationCoroutine = null;

            optimizationSettings = new OptimizationSettings(MaterialReductionMode.None, AtlasResolution.Resolution_4K);
            // Called without a null check, so SetMeshReduction must have run before Cleanup.
            _meshReduction.ClearReference();
            foreach (var preview in exportPreviewCache.Values) {
                UnityEngine.Object.Destroy(preview);
            }
            exportPreviewCache.Clear();
            AvatarPacker.ClearCache();
        }


        public void UpdatePreviewOptimization(
            MilaBex.Studio.PhotoBooth.ViewModel v1PhotoBoothViewModel,
            MaterialReductionMode newMaterialReductionMode,
            AtlasResolution newAtlasResolution,
            bool meshChanged,
            Action<AvatarComposition.Composition> onSuccess,
            Action onError,
            Action<double> onProgress
        ) {
            // Both a run already in progress and a missing reduction are reported straight through
            // onError, without queuing the request.
            if (updatePreviewOptimizationCoroutine != null || _meshReduction == null) {
                onError();
                return;
            }

            // A mesh change invalidates every generated preview, because each one was built from
            // the old reference model.
            if (meshChanged) {
                foreach (var preview in exportPreviewCache.Values) {
                    UnityEngine.Object.Destroy(preview);
                }
                exportPreviewCache.Clear();
            }

            var newOptimizationSettings = new OptimizationSettings(newMaterialReductionMode, newAtlasResolution);
            // Settings unchanged means nothing to rebuild while their reduced preview is cached (a
            // mesh change just evicted it, and a failed generation left none); with mode None the
            // reference model is used directly, so a mesh change needs no rebuild there.
            if (newOptimizationSettings == optimizationSettings && (exportPreviewCache.ContainsKey(newOptimizationSettings) || newOptimizationSettings.MaterialReductionMode == MaterialReductionMode.None)) {
                onSuccess(AvatarComposition.GetModelComposition(GetPreview()));
                return;
            }

            // The completion callbacks clear the handle before reporting, so onSuccess or onError
            // may start another update right away.
            updatePreviewOptimizationCoroutine = StartCoroutine(UpdatePreviewOptimization(v1PhotoBoothViewModel, newOptimizationSettings,
                () => {
                    updatePreviewOptimizationCoroutine = null;
                    onSuccess(AvatarComposition.GetModelComposition(GetPreview()));
                },
                (exception) => {
                    updatePreviewOptimizationCoroutine = null;
                    UnityEngine.Debug.LogException(exception);
                    onError();
                },
                onProgress
            ));
        }


        private IEnumerator UpdatePreviewOptimization(MilaBex.Studio.PhotoBooth.ViewModel v1PhotoBoothViewModel, OptimizationSettings newOptimizationSettings, Action onSuccess, Action<Exception> onError, Action<double> onProgress) {
            // The selection is committed before generation. After a failed run it names settings
            // with no cached preview, so GetPreview returns null until a later call regenerates
            // it.
            optimizationSettings = newOptimizationSettings;

            if(optimizationSettings.MaterialReductionMode != MaterialReductionMode.None && !exportPreviewCache.ContainsKey(optimizationSettings)) {
                yield return null;  // 下の処理の前に UI 表示の更新を待つ

                // Checked again after the frame wait, because SetMeshReduction may have replaced
                // the reduction in between.
                if(_meshReduction == null) {
                    onError(new Exception("No mesh simplification found"));
                    yield break;
                }

                Debug.Log($"atlasResolution: {optimizationSettings.atlasResolution}");
                GameObject exportPreview = null;
                var exportPreviewSource = _meshReduction.EnsureReference();
                Exception exception = null;
                // The nested enumerator runs within this coroutine. Its result and any error
                // arrive only through the lambdas, which store them in the locals checked below.
                yield return VRoidStudioExportUtil.GenerateOptimizationPreview(v1PhotoBoothViewModel, exportPreviewSource, false, false, optimizationSettings.MaterialReductionMode, optimizationSettings.atlasResolution.GetValue(), AvatarPacker, LayerUtil.Layers.Export, generated => { exportPreview = generated; }, innerException => { exception = innerException; }, onProgress);
                // A missing preview is the failure signal. The generator's own exception is
                // reported if it supplied one; otherwise a generic one is created.
                if(exportPreview == null) {
                    if(exception == null) {
                        exception = new Exception("No preview generated");
                    }
                    onError(exception);
                    yield break;
                }
                if (Print3D.IsPrint3D) Print3D.SyncBlendshape(exportPreviewSource, exportPreview);
                exportPreview.name = $"ExportPreview-{optimizationSettings.MaterialReductionMode}-{optimizationSettings.atlasResolution}";
                // Indexer assignment rather than Add, so a key that appeared while this run was
                // waiting is overwritten instead of throwing.
                exportPreviewCache[optimizationSettings] = exportPreview;
            }

            if(_meshReduction != null) {
                // The reference model renders only in mode None, matching the last branch of
                // UpdateModelLayer. The cached previews' layers are not touched here.
                LayerUtil.SetLayerRecursive(_meshReduction.EnsureReference(), optimizationSettings.MaterialReductionMode == MaterialReductionMode.None ? LayerUtil.Layers.Default : LayerUtil.Layers.Export);
            }

            onSuccess();
        }

        public void ShowModel() {
            isShown = true;
            UpdateModelLayer();
        }


        public void HideModel() {
            isShown = false;
            UpdateModelLayer();
        }


        public void SwitchToMeshReductionModel() {
            useMeshReductionModel = true;
            UpdateModelLayer();
        }


        public void SwitchToWholeReductionModel() {
            useMeshReductionModel = false;
            UpdateModelLayer();
        }


        /// <summary>
        /// Hidden puts everything on Export. The mesh-reduction view shows only the reference
        /// model. Otherwise only the model matching the current settings is on Default. Example:
        /// with High at 4K selected and cached, the reference model and all other previews go to
        /// Export, and that one preview goes to Default.
        /// </summary>
        private void UpdateModelLayer() {
            if(!isShown) {
                // GetReference rather than EnsureReference, so hiding never creates the reference
                // model just to hide it.
                var gameObject = _meshReduction.GetReference();
                if(gameObject != null) {
                    LayerUtil.SetLayerRecursive(gameObject, LayerUtil.Layers.Export);
                }
                foreach(var keyValuePair in exportPreviewCache) {
                    LayerUtil.SetLayerRecursive(keyValuePair.Value, LayerUtil.Layers.Export);
                }
            } else if(useMeshReductionModel) {
                LayerUtil.SetLayerRecursive(_meshReduction.EnsureReference(), LayerUtil.Layers.Default);
                foreach(var keyValuePair in exportPreviewCache) {
                    LayerUtil.SetLayerRecursive(keyValuePair.Value, LayerUtil.Layers.Export);
                }
            } else {
                LayerUtil.SetLayerRecursive(_meshReduction.EnsureReference(), optimizationSettings.MaterialReductionMode == MaterialReductionMode.None ? LayerUtil.Layers.Default : LayerUtil.Layers.Export);
                foreach(var keyValuePair in exportPreviewCache) {
                    LayerUtil.SetLayerRecursive(keyValuePair.Value, keyValuePair.Key == optimizationSettings ? LayerUtil.Layers.Default : LayerUtil.Layers.Export);
                }
            }
        }

        public void SetMeshReduction(MeshReduction meshReduction) {
            _meshReduction = meshReduction;
        }
    }
}
