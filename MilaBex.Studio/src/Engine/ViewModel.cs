/*
 * Wraps a Model and an optional EditModelTransform for the studio UI. It forwards model-update and
 * skeleton events to the model and exposes its context, build modifier and observed bones. It also
 * builds hair-guide and hair-bone inputs from named skeleton bones, plus octree colliders over
 * meshes taken from the edit-model transform. UV guide lookups use the first asset id for a
 * texture path. The PNG variant turns two callback-based storage loads into awaited tasks, then
 * re-encodes the bytes through a temporary Unity texture.
 */
using System.Linq;
using MilaBex.Studio.Component;
using MilaBex.Studio.View;
using CyveZo.AssetStorage;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.ModelIR.Builder.Unity;
using Texture = CyveZo.Common.AssetTypes.Texture;

namespace MilaBex.Studio.Engine
{
    /// <summary>
    /// モデルのデータ構造と表示を担当するクラス
    /// </summary>
    public sealed class ViewModel : MilaBex.UI.ViewModelBase, IHistoryStatusUpdatedEventListener
    {
        private readonly Model _model;

        public Context Context => _model.Context;
        public IBuildModifier BuildModifier => _model.BuildModifier;
        public EditModelTransform EditModelTransform { get; }
        public System.Collections.Generic.IEnumerable<string> BoneIdsToObserve => _model.BoneIdsToObserve;

        public UnityEngine.RuntimeAnimatorController EditModelAnimatorController
        {
            get
            {
                // Only an exact "M00" variant type selects the male controller; any other value,
                // null included, selects the female one.
                return _model.VRoidFileMetaData.modelVariantType == "M00" ? Resources.MaleEditModelAnimatorController : Resources.FemaleEditModelAnimatorController;
            }
        }

        public ViewModel(MilaBex.UI.BindableResources resources, Model model, EditModelTransform editModelTransform) : base(resources)
        {
            _model = model;
            EditModelTransform = editModelTransform;
        }

        internal void TriggerInitialAnimation()
        {
        }

        internal void UpdateIsLoading()
        {
        }


        internal void OnModelUpdateComplete(MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs args)
        {
            _model.OnModelUpdateComplete(args);
        }

        internal void OnUpdateSkeleton(MilaBex.Studio.Component.CyveZoModelUpdater.SkeletonUpdateEventArgs args)
        {
            _model.OnUpdateSkeleton(args);
        }

        internal GuideUtil.Reference GetHairGuideReference()
        {
            // Radius, guide origin and head centre all come from the model's current skeleton, so
            // they reflect the latest skeleton update forwarded through OnUpdateSkeleton.
            var headRadius = HairBaseTransformUtil.GetHeadRadius(_model.Skeleton);
            var guideOriginLocalToWorldMatrix = HairBaseTransformUtil.GetGuideOriginLocalToWorldLegacy(_model.Skeleton, "J_Bip_C_Head");

            // Only the translation part of the head-centre matrix is kept (the head centre, which the guide's rays aim at);
            // rotation and scale are discarded.
            MatrixUtil.DecomposeTRS(HairBaseTransformUtil.GetHeadCenterLocalToWorldLegacy(_model.Skeleton), out var headCenterPosition, out _, out _);
            // When EditModelTransform is null, null is passed as the mesh for the octree collider.
            var headColliderOctree = new OctreeMeshCollider<ResolvedBoneId>(EditModelTransform?.DangerouslyGetSkinnedHairGuideReferenceMesh());
            return new GuideUtil.Reference(headRadius, guideOriginLocalToWorldMatrix, headCenterPosition, headColliderOctree);
        }

        internal HairBoneGenerationUtil.ParameterGenerationInfo GetParameterGenerationInfo()
        {
            var headMeshCollider = new OctreeMeshCollider<ResolvedBoneId>(EditModelTransform?.DangerouslyGetBaseHairMesh());
            // Both bones are looked up by name in the current skeleton, and their local-to-world
            // matrices go into the parameter info unchanged.
            var headBoneLocalToWorldMatrix = _model.Skeleton["J_Bip_C_Head"].Matrix;
            var boneEndLocalToWorldMatrix = _model.Skeleton["J_Adj_C_FaceTop"].Matrix;

            return new HairBoneGenerationUtil.ParameterGenerationInfo(headBoneLocalToWorldMatrix, boneEndLocalToWorldMatrix, headMeshCollider);
        }

        public UI.TextureSource.ITextureSource GetUVGuideTextureSource(TexturePath texturePath)
        {
            // The result is null when there is no transform; an empty array means the path has no
            // guide. Either way no source is built, and only the first id is ever used.
            var result = EditModelTransform?.DangerouslyGetUVGuideTextureAssetIds(texturePath);
            if (result == null || result.Length == 0)
            {
                return null;
            }
            return new  UI.TextureSource.AssetStorageAssetTextureSource(_model.Context.RestorationInfo.AssetStorage, result[0]);
        }

        public bool HasUvGuideTexture(TexturePath texturePath)
        {
            // Same test as GetUVGuideTextureSource, so this is true exactly when that method would
            // return a source.
            var result = EditModelTransform?.DangerouslyGetUVGuideTextureAssetIds(texturePath);
            if (result == null || result.Length == 0)
            {
                return false;
            }
            return true;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.ICollection<byte>> GetUVGuideTexturePNGBytes(TexturePath texturePath)
        {
            var result = EditModelTransform?.DangerouslyGetUVGuideTextureAssetIds(texturePath);
            if (result == null || result.Length == 0)
            {
                return null;
            }

            var assetStorage = _model.Context.RestorationInfo.AssetStorage;

            // The success and failure callbacks complete this source, so the await below yields
            // the texture or rethrows the storage error.
            var textureCompletionSource = new System.Threading.Tasks.TaskCompletionSource<Texture>();
            assetStorage.GetAssetAsync<Texture, CyveZo.Protobuf.Texture>(
                result[0],
                new AsyncResourceRequestOption(default(int?)),
                loadedTexture => textureCompletionSource.SetResult(loadedTexture),
                e => textureCompletionSource.SetException(e));
            var texture = await textureCompletionSource.Task;
            // Asks the texture for the image id of the highest quality.
            var imageId = texture.GetImageId(TextureQualityLevel.High);

            // The second load depends on the image id taken from the first, so the two requests
            // run one after the other.
            var bytesCompletionSource = new System.Threading.Tasks.TaskCompletionSource<byte[]>();
            assetStorage.GetAssetBytesAsync(
                imageId,
                new AsyncResourceRequestOption(default(int?)),
                loadedBytes => bytesCompletionSource.SetResult(loadedBytes),
                e => bytesCompletionSource.SetException(e));
            var data = await bytesCompletionSource.Task;

            // The 1x1 size is only a placeholder; LoadImage resizes the texture to the decoded
            // image before it is re-encoded as PNG.
            var t = new UnityEngine.Texture2D(1, 1);
            try
            {
                UnityEngine.ImageConversion.LoadImage(t, data);
                return t.EncodeToPNG();
            }
            finally
            {
                // Runs even if decoding or encoding throws, so the temporary native texture is
                // always released.
                UnityEngine.Object.DestroyImmediate(t);
            }
        }

        public UnresolvedMesh[] GetTextureReferringMeshAsUnresolvedMesh(TexturePath texturePath, bool mergeAllMeshes)
        {
            // Each resolved mesh is converted to its unresolved form. The null-conditional covers
            // only EditModelTransform, so the method returns null when there is no transform.
            return EditModelTransform?.DangerouslyGetTextureReferringMesh(texturePath, mergeAllMeshes).Select(resolvedMesh => { return resolvedMesh.ToUnresolved(); }).ToArray();
        }

        internal Avatar GetAvatar()
        {
            return EditModelTransform?.DangerouslyGetAvatar();
        }

        internal ResolvedSkeleton GetAnimatedSkeleton()
        {
            return EditModelTransform?.GetAnimatedSkeleton();
        }

        public void OnHistoryStatusUpdated()
        {
            // A history change can flip either flag, so both properties are announced on every
            // update.
            OnPropertyChanged(nameof(CanUndo));
            OnPropertyChanged(nameof(CanRedo));
        }

        /// <summary>
        /// Read straight from the context on each access, with no cached copy, so notifications
        /// always report current values.
        /// </summary>
        public bool CanUndo => _model.Context.CanUndo;
        public bool CanRedo => _model.Context.CanRedo;
    }
}
