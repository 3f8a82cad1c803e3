/*
 * Wraps a model-updater component, reached through Body, as a markup view element whose bindable
 * properties are pushed into that component. The five setup values (context, shader library, build
 * modifier, auto-update flag, edit mode) travel together through one SetupUpdater call, so
 * changing any one of them re-runs the whole setup. Position, rotation, scale and origin name
 * share one handler that copies the full transform group. Events are relayed through UnityEvent
 * instances owned here and handed to Body at awake. Every member that checks for a null Body logs
 * or skips instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.Studio.Component;
using Xamarin.Forms;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.ModelGraph;
using CyveZo.ModelIR.Builder.Unity;
using Mux.Markup;

namespace MilaBex.Studio.View
{
    internal sealed class CyveZoModelUpdater : Behaviour<MilaBex.Studio.Component.CyveZoModelUpdater>
    {
        /// <summary>
        /// Has no default value, so Body.Setup receives null for the context until one is bound;
        /// the same holds for the shader library and build modifier below.
        /// </summary>
        public static readonly BindableProperty CyveZoContextProperty =
            BindableProperty.Create(
                "CyveZoContext",
                typeof(Context),
                typeof(CyveZoModelUpdater),
                propertyChanged: OnCyveZoContextPropertyChanged
            );

        public static readonly BindableProperty CyveZoShaderLibraryProperty =
            BindableProperty.Create(
                "CyveZoShaderLibrary",
                typeof(ShaderLibrary),
                typeof(CyveZoModelUpdater),
                propertyChanged: OnCyveZoShaderLibraryPropertyChanged
            );

        public static readonly BindableProperty BuildModifierProperty =
            BindableProperty.Create(
                "BuildModifier",
                typeof(IBuildModifier),
                typeof(CyveZoModelUpdater),
                propertyChanged: OnBuildModifierPropertyChanged
            );

        public static readonly BindableProperty ModelAnimatorControllerProperty =
            BindableProperty.Create(
                "ModelAnimatorController",
                typeof(RuntimeAnimatorController),
                typeof(CyveZoModelUpdater),
                propertyChanged: OnModelAnimatorControllerPropertyChanged
            );

        /// <summary>
        /// Defaults to "ModelOrigin". This and the three properties below share
        /// OnModelOriginTransformPropertyChanged, so a change to any one of them re-sends all of
        /// them.
        /// </summary>
        public static readonly BindableProperty ModelOriginTransformNameProperty =
            BindableProperty.Create(
                "ModelOriginTransformName",
                typeof(string),
                typeof(CyveZoModelUpdater),
                "ModelOrigin",
                propertyChanged: OnModelOriginTransformPropertyChanged
            );

        /// <summary>
        /// Together with the Rotation and Scale defaults (identity, one), an unset origin places
        /// the model with no offset, rotation or scaling.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(
                "Position",
                typeof(Vector3),
                typeof(CyveZoModelUpdater),
                Vector3.zero,
                propertyChanged: OnModelOriginTransformPropertyChanged
            );

        public static readonly BindableProperty RotationProperty =
            BindableProperty.Create(
                "Rotation",
                typeof(Quaternion),
                typeof(CyveZoModelUpdater),
                Quaternion.identity,
                propertyChanged: OnModelOriginTransformPropertyChanged
            );

        public static readonly BindableProperty ScaleProperty =
            BindableProperty.Create(
                "Scale",
                typeof(Vector3),
                typeof(CyveZoModelUpdater),
                Vector3.one,
                propertyChanged: OnModelOriginTransformPropertyChanged
            );

        /// <summary>
        /// The default is the single List created here. Body never receives it directly, because
        /// every setter copies the value into a fresh HashSet.
        /// </summary>
        public static readonly BindableProperty BoneIdsToObserveProperty =
            BindableProperty.Create(
                "BoneIdsToObserve",
                typeof(IReadOnlyCollection<string>),
                typeof(CyveZoModelUpdater),
                new List<string>(),
                propertyChanged: OnBoneIdsToObservePropertyChanged
            );

        /// <summary>
        /// Defaults to true, while IsEditMode defaults to false. Both are read only by
        /// SetupUpdater, so toggling either one runs a full Setup call.
        /// </summary>
        public static readonly BindableProperty EnablePeriodicalAutoUpdateProperty =
            BindableProperty.Create(
                "EnablePeriodicalAutoUpdate",
                typeof(bool),
                typeof(CyveZoModelUpdater),
                true,
                propertyChanged: OnEnablePeriodicalAutoUpdatePropertyChanged
            );

        public static readonly BindableProperty IsEditModeProperty =
            BindableProperty.Create(
                "IsEditMode",
                typeof(bool),
                typeof(CyveZoModelUpdater),
                false,
                propertyChanged: OnIsEditModePropertyChanged
            );

        public UnityEngine.Transform ModelOrigin => Body.ModelOrigin;

        /// <summary>
        /// Created together with this object rather than taken from Body, so listeners added
        /// through the events below are kept even while Body is null. At awake, SetEventListener
        /// gives Body these same instances, so those earlier listeners receive Body's invocations.
        /// </summary>
        private MilaBex.Studio.Component.CyveZoModelUpdater.SkeletonUpdateEvent _onUpdateSkeleton = new MilaBex.Studio.Component.CyveZoModelUpdater.SkeletonUpdateEvent();
        private MilaBex.Studio.Component.CyveZoModelUpdater.ModelCreateEvent _onCreateModel = new MilaBex.Studio.Component.CyveZoModelUpdater.ModelCreateEvent();
        private MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateStatusUpdateEvent _onModelUpdateStatusUpdate = new MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateStatusUpdateEvent();
        private MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEvent _onModelUpdateComplete = new MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEvent();
        private MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateFailEvent _onModelUpdateFail = new MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateFailEvent();

        /// <summary>
        /// Each event has no backing delegate field. Add and remove go straight to the matching
        /// UnityEvent's AddListener and RemoveListener.
        /// </summary>
        public event UnityAction<MilaBex.Studio.Component.CyveZoModelUpdater.SkeletonUpdateEventArgs> OnUpdateSkeleton
        {
            add => _onUpdateSkeleton.AddListener(value);
            remove => _onUpdateSkeleton.RemoveListener(value);
        }

        public event UnityAction OnCreateModel
        {
            add => _onCreateModel.AddListener(value);
            remove => _onCreateModel.RemoveListener(value);
        }

        public event UnityAction OnModelUpdateStatusUpdate
        {
            add => _onModelUpdateStatusUpdate.AddListener(value);
            remove => _onModelUpdateStatusUpdate.RemoveListener(value);
        }

        public event UnityAction<MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs> OnModelUpdateComplete
        {
            add => _onModelUpdateComplete.AddListener(value);
            remove => _onModelUpdateComplete.RemoveListener(value);
        }

        public event UnityAction<System.Exception> OnModelUpdateFail
        {
            add => _onModelUpdateFail.AddListener(value);
            remove => _onModelUpdateFail.RemoveListener(value);
        }

        public bool IsUpdatingModel => Body.IsUpdatingModel;

        /// <summary>
        /// Property-changed handlers that fired while Body was null were skipped by their null
        /// checks, so every current value is applied here in one pass. SetBoneIdsToObserve is not
        /// called because SetModelOriginTransformProperty also assigns the bone set.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            SetupUpdater();
            SetAnimatorController();
            SetModelOriginTransformProperty();
            SetEventListener();
        }

        /// <summary>
        /// Always reads all five setup values, whichever property changed, and passes them to
        /// Body.Setup in one call. Before Body exists, the null-conditional call does nothing, and
        /// AwakeInMainThread applies the values later.
        /// </summary>
        private void SetupUpdater()
        {
            var context = (Context)GetValue(CyveZoContextProperty);
            var shaderLibrary = (ShaderLibrary)GetValue(CyveZoShaderLibraryProperty);
            var modifier = (IBuildModifier)GetValue(BuildModifierProperty);
            var enablePeriodicalAutoUpdate = (bool)GetValue(EnablePeriodicalAutoUpdateProperty);
            var isEditMode = (bool)GetValue(IsEditModeProperty);
            Body?.Setup(context, shaderLibrary, modifier, enablePeriodicalAutoUpdate, isEditMode);
        }

        /// <summary>
        /// A null controller is passed to Body as it is; it is not filtered out here.
        /// </summary>
        private void SetAnimatorController()
        {
            var animatorController = (RuntimeAnimatorController)GetValue(ModelAnimatorControllerProperty);
            Body?.SetAnimatorController(animatorController);
        }

        /// <summary>
        /// When Body is null, the trigger is logged and dropped rather than queued, so it has no
        /// effect even after Body becomes available.
        /// </summary>
        public void AnimatorTrigger(string triggerName)
        {
            if (Body == null)
            {
                Debug.LogWarningFormat("Animation trigger '{0}' triggered. However CyveZoModelUpdater is not initialized", triggerName);
                return;
            }
            Body.AnimatorTrigger(triggerName);
        }

        /// <summary>
        /// As with AnimatorTrigger, a value set before Body exists is only logged and is not stored
        /// for a later replay.
        /// </summary>
        public void AnimatorSetBool(string propertyName, bool value)
        {
            if (Body == null)
            {
                Debug.LogWarningFormat("Animation property '{0}' set. However CyveZoModelUpdater is not initialized", propertyName);
                return;
            }
            Body.AnimatorSetBool(propertyName, value);
        }

        /// <summary>
        /// Assigns this object's event instances to Body instead of adding listeners, so whatever
        /// event objects Body held before are replaced by these.
        /// </summary>
        private void SetEventListener()
        {
            if (Body != null)
            {
                Body.OnUpdateSkeleton = _onUpdateSkeleton;
                Body.OnCreateModel = _onCreateModel;
                Body.OnModelUpdateStatusUpdate = _onModelUpdateStatusUpdate;
                Body.OnModelUpdateComplete = _onModelUpdateComplete;
                Body.OnModelUpdateFail = _onModelUpdateFail;
            }
        }

        /// <summary>
        /// Copies the bound collection into a new HashSet on each change, so duplicate ids
        /// collapse. For example, ["a", "b", "a"] becomes the set {a, b}.
        /// </summary>
        private void SetBoneIdsToObserve()
        {
            if (Body != null)
            {
                Body.BoneIdsToObserve = new HashSet<string>((IReadOnlyCollection<string>)GetValue(BoneIdsToObserveProperty));
            }
        }

        /// <summary>
        /// Every handler casts sender to this type, which holds because each one is registered only
        /// on a property declared by this class.
        /// </summary>
        private static void OnCyveZoContextPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetupUpdater();
        }

        private static void OnCyveZoShaderLibraryPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetupUpdater();
        }

        private static void OnBuildModifierPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetupUpdater();
        }

        private static void OnModelAnimatorControllerPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetAnimatorController();
        }

        /// <summary>
        /// Shared by Position, Rotation, Scale and ModelOriginTransformName. For example, a change
        /// to Scale alone re-sends all four values and also re-copies the bone id set.
        /// </summary>
        private static void OnModelOriginTransformPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetModelOriginTransformProperty();
        }

        /// <summary>
        /// Touches only the bone set. The transform values are left alone, unlike the shared
        /// transform handler, which re-sends both.
        /// </summary>
        private static void OnBoneIdsToObservePropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetBoneIdsToObserve();
        }

        private static void OnEnablePeriodicalAutoUpdatePropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetupUpdater();
        }

        private static void OnIsEditModePropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            var updater = (CyveZoModelUpdater)sender;
            updater.SetupUpdater();
        }

        /// <summary>
        /// Returns early while Body is null, and AwakeInMainThread calls this again once Body is
        /// available. Writing BoneIdsToObserve here as well keeps the bone set current after any
        /// transform-related change.
        /// </summary>
        private void SetModelOriginTransformProperty()
        {
            if (Body == null)
            {
                return;
            }

            Body.Position = (Vector3) GetValue(PositionProperty);
            Body.Rotation = (Quaternion) GetValue(RotationProperty);
            Body.Scale = (Vector3) GetValue(ScaleProperty);
            Body.ModelOriginTransformName = (string) GetValue(ModelOriginTransformNameProperty);
            Body.BoneIdsToObserve = new HashSet<string>((IReadOnlyCollection<string>)GetValue(BoneIdsToObserveProperty));
        }

        /// <summary>
        /// This and the Dangerously* methods below all follow one pattern. When Body is null they
        /// log a warning naming the method and return null (or nothing for void), so callers must
        /// handle a null result before Body is set up.
        /// </summary>
        public ResolvedMesh DangerouslyGetSkinnedHairGuideReferenceMesh()
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetSkinnedHairGuideReferenceMesh: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetSkinnedHairGuideReferenceMesh();
        }

        public ResolvedMesh DangerouslyGetBaseHairMesh()
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetBaseHairMesh: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetBaseHairMesh();
        }

        /// <summary>
        /// Before Body exists, the result is null rather than an empty array.
        /// </summary>
        public string[] DangerouslyGetUVGuideTextureAssetIds(TexturePath texturePath)
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetUVGuideTextureAssetIds: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetUVGuideTextureAssetIds(texturePath);
        }

        /// <summary>
        /// mergeAllMeshes is passed to Body unchanged; with a null Body the result is null no
        /// matter which flag is given.
        /// </summary>
        public ResolvedMesh[] DangerouslyGetTextureReferringMesh(TexturePath texturePath, bool mergeAllMeshes)
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetTextureReferringMesh: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetTextureReferringMesh(texturePath, mergeAllMeshes);
        }

        public ResolvedSkeleton DangerouslyGetInitialSkeleton()
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetInitialSkeleton: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetInitialSkeleton();
        }


        /// <summary>
        /// With a null Body, no update runs and the caller gets no signal except the logged
        /// warning.
        /// </summary>
        public void DangerouslyRunAvatarUpdateSynchronously()
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyRunAvatarUpdateSynchronously: Body is not initialized yet");
                return;
            }
            Body.DangerouslyRunAvatarUpdateSynchronously();
        }

        /// <summary>
        /// The dictionary comes straight from Body.DangerouslyGetBlendShapeState. With a null Body
        /// the caller gets null, not an empty dictionary.
        /// </summary>
        public IReadOnlyDictionary<string, float> DangerouslyGetBlendShapeState()
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetBlendShapeState: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetBlendShapeState();
        }

        public PartSet DangerouslyGetPartSet()
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetPartSet: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetPartSet();
        }

        public ConcretePart DangerouslyGetConcretePart(ConcretePartId concretePartId)
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetConcretePart: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetConcretePart(concretePartId);
        }

        public CyveZo.Common.AssetTypes.Avatar DangerouslyGetAvatar()
        {
            if (Body == null)
            {
                Debug.LogWarning("DangerouslyGetAvatar: Body is not initialized yet");
                return null;
            }
            return Body.DangerouslyGetAvatar();
        }

        /// <summary>
        /// Follows the same null-Body pattern as the Dangerously* methods, logging a warning and
        /// returning null.
        /// </summary>
        public ResolvedSkeleton GetAnimatedSkeleton()
        {
            if (Body == null)
            {
                Debug.LogWarning("GetAnimatedSkeleton: Body is not initialized yet");
                return null;
            }
            return Body.GetAnimatedSkeleton();
        }
    }
}
