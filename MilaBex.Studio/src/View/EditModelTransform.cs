/*
 * Hosts the edited model's view and connects it to the open file's engine. Model-updater callbacks
 * cast the binding context to MainViewModel and forward skeleton, creation, status and completion
 * events to CurrentFile.Engine. Public methods pass animator commands, and mesh, texture, avatar
 * and skeleton queries, straight to _modelTransform and return its results unchanged.
 */
using Mux.Markup;
using UnityEngine;
using MilaBex.Studio.Component;
using MilaBex.Studio.Util;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.ModelIR.Builder.Unity;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    public sealed partial class EditModelTransform : Mux.Markup.Transform
    {

        /// <summary>
        /// Always the identity rotation; no angle is applied to the model.
        /// </summary>
        public Quaternion ModelRotation => Quaternion.Euler(0, 0, 0);

        /// <summary>
        /// Read from _modelTransform on each access rather than cached.
        /// </summary>
        public bool IsUpdatingModel => _modelTransform.IsUpdatingModel;

        public EditModelTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects a MainViewModel context with an open file. The cast fails for any other context
        /// type, and a null CurrentFile throws on access.
        /// </summary>
        private void OnUpdateSkeleton(MilaBex.Studio.Component.CyveZoModelUpdater.SkeletonUpdateEventArgs args)
        {
            var vm = (MainViewModel) BindingContext;
            vm.CurrentFile.Engine.OnUpdateSkeleton(args);
        }

        /// <summary>
        /// Once a model has been built, the engine is asked to start its initial animation.
        /// </summary>
        private void OnCreateModel()
        {
            var vm = (MainViewModel) BindingContext;
            vm.CurrentFile.Engine.TriggerInitialAnimation();
        }

        /// <summary>
        /// Loading state is recomputed from the engine on every status change rather than passed
        /// in. A file closed while its update runs stops the update with no engine left to tell.
        /// </summary>
        private void OnModelUpdateStatusUpdate()
        {
            var vm = (MainViewModel) BindingContext;
            vm.CurrentFile?.Engine.UpdateIsLoading();
        }

        /// <summary>
        /// Same precondition as OnUpdateSkeleton: unlike the status handler, this one does not
        /// tolerate a missing CurrentFile.
        /// </summary>
        private void OnModelUpdateComplete(MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs args)
        {
            var vm = (MainViewModel) BindingContext;
            vm.CurrentFile.Engine.OnModelUpdateComplete(args);
        }

        public void AnimatorTrigger(string triggerName)
        {
            _modelTransform.AnimatorTrigger(triggerName);
        }

        public void AnimatorSetBool(string propertyName, bool value)
        {
            _modelTransform.AnimatorSetBool(propertyName, value);
        }

        public ResolvedMesh DangerouslyGetSkinnedHairGuideReferenceMesh()
        {
            return _modelTransform.DangerouslyGetSkinnedHairGuideReferenceMesh();
        }

        public ResolvedMesh DangerouslyGetBaseHairMesh()
        {
            return _modelTransform.DangerouslyGetBaseHairMesh();
        }

        public string[] DangerouslyGetUVGuideTextureAssetIds(TexturePath texturePath)
        {
            return _modelTransform.DangerouslyGetUVGuideTextureAssetIds(texturePath);
        }

        /// <summary>
        /// mergeAllMeshes is passed through as given; any merging happens inside _modelTransform.
        /// </summary>
        public ResolvedMesh[] DangerouslyGetTextureReferringMesh(TexturePath texturePath, bool mergeAllMeshes)
        {
            return _modelTransform.DangerouslyGetTextureReferringMesh(texturePath, mergeAllMeshes);
        }

        public CyveZo.Common.AssetTypes.Avatar DangerouslyGetAvatar()
        {
            return _modelTransform.DangerouslyGetAvatar();
        }

        public ResolvedSkeleton GetAnimatedSkeleton()
        {
            return _modelTransform.GetAnimatedSkeleton();
        }
    }
}
