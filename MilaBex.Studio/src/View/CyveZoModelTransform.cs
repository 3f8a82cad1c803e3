/*
 * Wraps a model updater as a bindable transform: context, shader library, build modifier, animator
 * controller, origin name, position, rotation, scale and observed bone ids are exposed as bindable
 * properties. The private handlers re-raise the arguments they receive as public events. Two of
 * those handlers first copy updater state, ModelOrigin and IsUpdatingModel, into read-only
 * bindable properties, so bindings and subscribers already see the new value when the event fires.
 * Every public method after the constructor forwards straight to _updater, so _updater must be
 * assigned before any of them is called, or a NullReferenceException follows.
 */
using System;
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using MilaBex.Studio;
using MilaBex.Studio.Component;
using MilaBex.UI;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.ModelGraph;
using CyveZo.ModelIR.Builder.Unity;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    sealed partial class CyveZoModelTransform : Mux.Markup.Transform
    {
        /// <summary>
        /// Each static BindableProperty below backs the instance property of the same name; the
        /// getters and setters only cast and forward to GetValue and SetValue, with no checks of
        /// their own.
        /// </summary>
        public static readonly BindableProperty CyveZoContextProperty =
            BindableProperty.Create(nameof(CyveZoContext), typeof(Context), typeof(CyveZoModelTransform));

        public static readonly BindableProperty CyveZoShaderLibraryProperty =
            BindableProperty.Create(nameof(CyveZoShaderLibrary), typeof(ShaderLibrary), typeof(CyveZoModelTransform));

        public static readonly BindableProperty BuildModifierProperty =
            BindableProperty.Create(nameof(BuildModifier), typeof(IBuildModifier), typeof(CyveZoModelTransform));

        public static readonly BindableProperty ModelAnimatorControllerProperty =
            BindableProperty.Create(nameof(ModelAnimatorController), typeof(RuntimeAnimatorController), typeof(CyveZoModelTransform));

        /// <summary>
        /// Defaults to "ModelOrigin" when nothing is bound or set.
        /// </summary>
        public static readonly BindableProperty ModelOriginTransformNameProperty =
            BindableProperty.Create(nameof(ModelOriginTransformName), typeof(string), typeof(CyveZoModelTransform), "ModelOrigin");

        /// <summary>
        /// Position, Rotation and Scale default to the identity placement: zero offset, identity
        /// rotation and unit scale.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(Vector3), typeof(CyveZoModelTransform), Vector3.zero);

        public static readonly BindableProperty RotationProperty =
            BindableProperty.Create(nameof(Rotation), typeof(Quaternion), typeof(CyveZoModelTransform), Quaternion.identity);

        public static readonly BindableProperty ScaleProperty =
            BindableProperty.Create(nameof(Scale), typeof(Vector3), typeof(CyveZoModelTransform), Vector3.one);

        /// <summary>
        /// The default is one empty List&lt;string&gt; created when the property is registered, so
        /// the getter returns an empty collection, not null, until a value is assigned.
        /// </summary>
        public static readonly BindableProperty BoneIdsToObserveProperty =
            BindableProperty.Create(nameof(BoneIdsToObserve), typeof(IReadOnlyCollection<string>), typeof(CyveZoModelTransform), new List<string>());

        /// <summary>
        /// Created read-only: the private key is the only way to set ModelOrigin, so code outside
        /// this class can read or bind it but not write it, and SetValue with the public
        /// ModelOriginProperty throws.
        /// </summary>
        private static readonly BindablePropertyKey s_modelOriginPropertyKey =
            BindableProperty.CreateReadOnly(nameof(ModelOrigin), typeof(UnityEngine.Transform), typeof(CyveZoModelTransform), default(UnityEngine.Transform));
        public static readonly BindableProperty ModelOriginProperty =
            s_modelOriginPropertyKey.BindableProperty;

        /// <summary>
        /// OneWayToSource by default, so a binding on this property pushes the value held here out
        /// to the bound source rather than reading from it.
        /// </summary>
        public static readonly BindableProperty ModelUpdaterProperty =
            BindableProperty.Create(nameof(ModelUpdater), typeof(Component.CyveZoModelUpdater), typeof(CyveZoModelTransform), null, BindingMode.OneWayToSource);

        /// <summary>
        /// Read-only and OneWayToSource: only the status handler writes it through this key, and a
        /// binding passes each new value out to its source.
        /// </summary>
        private static readonly BindablePropertyKey s_isUpdatingModelKey =
            BindableProperty.CreateReadOnly(nameof(IsUpdatingModel), typeof(bool), typeof(CyveZoModelTransform), false, BindingMode.OneWayToSource);
        public static readonly BindableProperty IsUpdatingModelProperty =
            s_isUpdatingModelKey.BindableProperty;

        /// <summary>
        /// Periodical auto-update starts enabled, while edit mode below starts disabled.
        /// </summary>
        public static readonly BindableProperty EnablePeriodicalAutoUpdateProperty =
            BindableProperty.Create(nameof(EnablePeriodicalAutoUpdate), typeof(bool), typeof(CyveZoModelTransform), true);

        public static readonly BindableProperty IsEditModeProperty =
            BindableProperty.Create(nameof(IsEditMode), typeof(bool), typeof(CyveZoModelTransform), false);

        public Context CyveZoContext
        {
            get { return (Context)GetValue(CyveZoContextProperty); }
            set { SetValue(CyveZoContextProperty, value); }
        }

        public ShaderLibrary CyveZoShaderLibrary
        {
            get { return (ShaderLibrary)GetValue(CyveZoShaderLibraryProperty); }
            set { SetValue(CyveZoShaderLibraryProperty, value); }
        }

        public IBuildModifier BuildModifier
        {
            get { return (IBuildModifier)GetValue(BuildModifierProperty); }
            set { SetValue(BuildModifierProperty, value); }
        }

        public RuntimeAnimatorController ModelAnimatorController
        {
            get { return (RuntimeAnimatorController)GetValue(ModelAnimatorControllerProperty); }
            set { SetValue(ModelAnimatorControllerProperty, value); }
        }

        public string ModelOriginTransformName
        {
            get { return (string)GetValue(ModelOriginTransformNameProperty); }
            set { SetValue(ModelOriginTransformNameProperty, value); }
        }

        public Vector3 Position
        {
            get { return (Vector3)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public Quaternion Rotation
        {
            get { return (Quaternion)GetValue(RotationProperty); }
            set { SetValue(RotationProperty, value); }
        }

        public Vector3 Scale
        {
            get { return (Vector3)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        public IReadOnlyCollection<string> BoneIdsToObserve
        {
            get { return (IReadOnlyCollection<string>)GetValue(BoneIdsToObserveProperty); }
            set { SetValue(BoneIdsToObserveProperty, value); }
        }

        /// <summary>
        /// Holds null until the create-model handler first runs; after that it takes the updater's
        /// ModelOrigin at each model creation.
        /// </summary>
        public UnityEngine.Transform ModelOrigin => (UnityEngine.Transform)GetValue(ModelOriginProperty);

        /// <summary>
        /// Holds the value copied at the last status event, not a live read of the updater; it is
        /// false before any status event arrives.
        /// </summary>
        public bool IsUpdatingModel => (bool)GetValue(IsUpdatingModelProperty);

        public Component.CyveZoModelUpdater ModelUpdater
        {
            get { return (Component.CyveZoModelUpdater)GetValue(ModelUpdaterProperty); }
            set { SetValue(ModelUpdaterProperty, value); }
        }

        public bool EnablePeriodicalAutoUpdate
        {
            get { return (bool)GetValue(EnablePeriodicalAutoUpdateProperty); }
            set { SetValue(EnablePeriodicalAutoUpdateProperty, value); }
        }

        public bool IsEditMode
        {
            get { return (bool)GetValue(IsEditModeProperty); }
            set { SetValue(IsEditModeProperty, value); }
        }

        /// <summary>
        /// Raised only from the matching private handlers below, with the same arguments they
        /// received; each raise is null-checked, so firing with no subscribers does nothing.
        /// </summary>
        public event Action<MilaBex.Studio.Component.CyveZoModelUpdater.SkeletonUpdateEventArgs> OnUpdateSkeleton;
        public event Action OnCreateModel;
        public event Action OnModelUpdateStatusUpdate;
        public event Action<MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs> OnModelUpdateComplete;
        public event Action<Exception> OnModelUpdateFail;


        public CyveZoModelTransform() 
        {
            InitializeComponent();
        }

        private void OnUpdateSkeletonHandler(MilaBex.Studio.Component.CyveZoModelUpdater.SkeletonUpdateEventArgs skeleton)
        {
            OnUpdateSkeleton?.Invoke(skeleton);
        }

        /// <summary>
        /// ModelOrigin is stored before subscribers run, so an OnCreateModel handler reading
        /// ModelOrigin sees the new transform rather than the previous one.
        /// </summary>
        private void OnCreateModelHandler()
        {
            SetValue(s_modelOriginPropertyKey, _updater.ModelOrigin);
            OnCreateModel?.Invoke();
        }

        /// <summary>
        /// Same ordering as the create handler: the flag is copied first so
        /// OnModelUpdateStatusUpdate subscribers read the current IsUpdatingModel.
        /// </summary>
        private void OnModelUpdateStatusUpdateHandler()
        {
            SetValue(s_isUpdatingModelKey, _updater.IsUpdatingModel);
            OnModelUpdateStatusUpdate?.Invoke();
        }

        private void OnModelUpdateCompleteHandler(MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs modelUpdateCompleteEventArgs)
        {
            OnModelUpdateComplete?.Invoke(modelUpdateCompleteEventArgs);
        }

        private void OnModelUpdateFailHandler(Exception e)
        {
            OnModelUpdateFail?.Invoke(e);
        }

        /// <summary>
        /// Animator calls go straight to the updater; the trigger and parameter names are passed
        /// unchanged.
        /// </summary>
        public void AnimatorTrigger(string triggerName)
        {
            _updater.AnimatorTrigger(triggerName);
        }

        public void AnimatorSetBool(string propertyName, bool value)
        {
            _updater.AnimatorSetBool(propertyName, value);
        }

        /// <summary>
        /// The Dangerously* accessors below add no checks, copies or locking here; each returns
        /// exactly what the updater returns, so callers get whatever the updater hands back.
        /// </summary>
        public ResolvedMesh DangerouslyGetSkinnedHairGuideReferenceMesh()
        {
            return _updater.DangerouslyGetSkinnedHairGuideReferenceMesh();
        }

        public ResolvedMesh DangerouslyGetBaseHairMesh()
        {
            return _updater.DangerouslyGetBaseHairMesh();
        }

        public string[] DangerouslyGetUVGuideTextureAssetIds(TexturePath texturePath)
        {
            return _updater.DangerouslyGetUVGuideTextureAssetIds(texturePath);
        }

        /// <summary>
        /// mergeAllMeshes is passed through unchanged; how it shapes the returned array is decided
        /// by the updater.
        /// </summary>
        public ResolvedMesh[] DangerouslyGetTextureReferringMesh(TexturePath texturePath, bool mergeAllMeshes)
        {
            return _updater.DangerouslyGetTextureReferringMesh(texturePath, mergeAllMeshes);
        }

        public ResolvedSkeleton DangerouslyGetInitialSkeleton()
        {
            return _updater.DangerouslyGetInitialSkeleton();
        }

        /// <summary>
        /// Forwards the synchronous update request; this method returns only when the updater's
        /// call returns.
        /// </summary>
        public void DangerouslyRunAvatarUpdateSynchronously()
        {
            _updater.DangerouslyRunAvatarUpdateSynchronously();
        }

        public IReadOnlyDictionary<string, float> DangerouslyGetBlendShapeState()
        {
            return _updater.DangerouslyGetBlendShapeState();
        }

        public PartSet DangerouslyGetPartSet()
        {
            return _updater.DangerouslyGetPartSet();
        }

        public ConcretePart DangerouslyGetConcretePart(ConcretePartId concretePartId)
        {
            return _updater.DangerouslyGetConcretePart(concretePartId);
        }

        public CyveZo.Common.AssetTypes.Avatar DangerouslyGetAvatar()
        {
            return _updater.DangerouslyGetAvatar();
        }

        /// <summary>
        /// Forwards to the updater like the accessors above.
        /// </summary>
        public ResolvedSkeleton GetAnimatedSkeleton()
        {
            return _updater.GetAnimatedSkeleton();
        }
    }
}
