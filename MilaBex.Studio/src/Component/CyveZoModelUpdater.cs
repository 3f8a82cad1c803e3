/*
 * Builds a Unity avatar from an editing context's active model under a separate model-origin
 * GameObject, and reports progress through UnityEvents. Setup supplies the context, shader library
 * and build modifier. Once context, origin and shader library are all present, Initialize creates
 * a fresh avatar builder, avatar context, graph and graph builder, then marks the context as
 * needing an update. Each LateUpdate copies Position, Rotation, Scale and layer onto the origin
 * and asks the context what is pending. It then either only checks the skeleton for changes, or
 * runs the rebuild: graph build, plugin update, render to a state, avatar build, gaze controller
 * upkeep, resolve, skeleton check. The rebuild runs in one frame when the context flags it,
 * otherwise as a time-sliced coroutine. The Dangerously* accessors read the current graph or
 * avatar state for meshes, skeletons, blend shapes and parts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using CyveZo.AssetStorage;
using static CyveZo.AssetStorage.EditableAssetCatalog;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Common.Unity;
using CyveZo.ModelGraph;
using CyveZo.ModelGraph.Utils;
using CyveZo.ModelIR.Builder.Unity;
using CyveZo.ModelIR.Context;
using CyveZo.ModelIR.Context.State;
using Transform = UnityEngine.Transform;

namespace MilaBex.Studio.Component
{
    public sealed class CyveZoModelUpdater : MonoBehaviour
    {
        /// <summary>
        /// Set true by Initialize and false by Deinitialize; LateUpdate does nothing while it is
        /// false.
        /// </summary>
        [SerializeField]
        private bool _initialized;

        /// <summary>
        /// Makes OnCreateModel fire once per initialization: Initialize and Deinitialize reset it,
        /// and the first completed avatar build sets it.
        /// </summary>
        [SerializeField]
        private bool _modelCreateEventTriggered;

        /// <summary>
        /// Supplies the active model, restoration info, image overrides and the needs-update
        /// status. It is null until Setup and again after Clear.
        /// </summary>
        private CyveZo.Editing.Context _context;

        /// <summary>
        /// Parent transform handed to UnityAvatarBuilder. Start creates it as a root-level
        /// GameObject rather than a child of this one, so the lifecycle methods below activate,
        /// hide and destroy it explicitly.
        /// </summary>
        [Space]
        [SerializeField]
        private Transform _modelOrigin;

        [SerializeField]
        private ShaderLibrary _shaderLibrary;

        /// <summary>
        /// Passed straight to UnityAvatarBuilder. InitializeIfAvailable does not require it, so it
        /// may be null.
        /// </summary>
        private IBuildModifier _buildModifier;

        /// <summary>
        /// When false, LateUpdate never starts a rebuild, and pending work waits until the public
        /// DangerouslyRunAvatarUpdateSynchronously is called.
        /// </summary>
        [SerializeField]
        private bool _enablePeriodicalAutoUpdate;

        /// <summary>
        /// Read by ProjectRenderingUtil.Render on every rebuild, so SetAnimatorController takes
        /// effect at the next rebuild, not immediately.
        /// </summary>
        [SerializeField]
        [Space]
        private RuntimeAnimatorController _animatorController;

        [SerializeField]
        private bool _isEditMode;

        /// <summary>
        /// Last seen matrix per humanoid bone, which CheckSkeleton compares against. The same
        /// dictionary instance is handed to OnUpdateSkeleton listeners, so it keeps changing after
        /// the callback returns.
        /// </summary>
        private readonly Dictionary<HumanBodyBones, TransformMatrix> _humanoidSkeleton = new Dictionary<HumanBodyBones, TransformMatrix>();
        /// <summary>
        /// Bone ids whose matrices CheckSkeleton tracks in _skeleton. Ids dropped from this set are
        /// also removed from _skeleton on the next check.
        /// </summary>
        private HashSet<string> _boneIdsToObserve = new HashSet<string>();
        private readonly Dictionary<string, TransformMatrix> _skeleton = new Dictionary<string, TransformMatrix>();

        public Transform ModelOrigin => this._modelOrigin;

        /// <summary>
        /// Wraps the live cache dictionaries by reference, not copies; a listener that keeps the
        /// data past the callback must copy it.
        /// </summary>
        public sealed class SkeletonUpdateEventArgs
        {
            public IReadOnlyDictionary<HumanBodyBones, TransformMatrix> HumanoidSkeleton { get; private set; }

            public IReadOnlyDictionary<string, TransformMatrix> Skeleton { get; private set; }

            public SkeletonUpdateEventArgs(
                IReadOnlyDictionary<HumanBodyBones, TransformMatrix> humanoidSkeleton,
                IReadOnlyDictionary<string, TransformMatrix> skeleton)
            {
                HumanoidSkeleton = humanoidSkeleton;
                Skeleton = skeleton;
            }
        }

        public sealed class ModelUpdateCompleteEventArgs
        {
            /// <summary>
            /// Carries the needsUpdateAvatar flag of the finished run, not the result of any
            /// skeleton comparison.
            /// </summary>
            public bool IsSkeletonUpdated { get; }

            public ModelUpdateCompleteEventArgs(bool isSkeletonUpdated)
            {
                IsSkeletonUpdated = isSkeletonUpdated;
            }
        }

        /// <summary>
        /// Scratch list reused by CheckSkeleton to collect stale keys. _skeleton cannot be modified
        /// while its Keys are being enumerated, and reusing the list avoids allocating one on every
        /// call.
        /// </summary>
        private readonly List<string> _CheckSkeleton_boneIdsToRemove = new List<string>();

        public sealed class SkeletonUpdateEvent : UnityEvent<SkeletonUpdateEventArgs> { }

        public SkeletonUpdateEvent OnUpdateSkeleton;

        public sealed class ModelCreateEvent : UnityEvent { }

        public ModelCreateEvent OnCreateModel;

        private UnityAvatarBuilder _avatarBuilder = null;

        private AvatarContext _avatarContext = null;

        private CyveZo.ModelGraph.Graph _graph = null;

        private CyveZo.Editing.GraphBuilder _graphBuilder = null;

        /// <summary>
        /// Quantum in milliseconds passed to CoroutineUtil.ScheduleGreedilyWithTimeQuantum on the
        /// coroutine rebuild path.
        /// </summary>
        private const long timeQuantumMillisecondsLowPriority = 10;

        /// <summary>
        /// Re-applied to the origin every LateUpdate and at the start of each synchronous run, so
        /// renaming takes effect on the next frame.
        /// </summary>
        public string ModelOriginTransformName { get; set; } = "ModelOrigin";

        /// <summary>
        /// Position, Rotation and Scale are copied to the origin's local transform each initialized
        /// LateUpdate and before each synchronous rebuild.
        /// </summary>
        public Vector3 Position { get; set; } = Vector3.zero;

        public Quaternion Rotation { get; set; } = Quaternion.identity;

        public Vector3 Scale { get; set; } = Vector3.one;

        /// <summary>
        /// All HumanBodyBones values cached once, including the LastBone sentinel, which
        /// CheckSkeleton stops at.
        /// </summary>
        private static readonly HumanBodyBones[] s_humanBodyBones = ((HumanBodyBones[])System.Enum.GetValues(typeof(HumanBodyBones)))
            .Cast<HumanBodyBones>()
            .ToArray();

        public HashSet<string> BoneIdsToObserve { get => this._boneIdsToObserve; set => this._boneIdsToObserve = value; }

        /// <summary>
        /// Stores the dependencies and then initializes or tears down via InitializeIfAvailable.
        /// When called before Start, _modelOrigin is normally still null, so this deinitializes and
        /// Start retries once the origin exists.
        /// </summary>
        public void Setup(
            CyveZo.Editing.Context context,
            CyveZo.Common.ScriptableObjects.ShaderLibrary shaderLibrary,
            CyveZo.ModelIR.Builder.Unity.IBuildModifier buildModifier,
            bool enablePeriodicalAutoUpdate,
            bool isEditMode)
        {
            this._context = context;
            this._shaderLibrary = shaderLibrary;
            this._buildModifier = buildModifier;
            this._enablePeriodicalAutoUpdate = enablePeriodicalAutoUpdate;
            this._isEditMode = isEditMode;

            this.InitializeIfAvailable();
        }

        /// <summary>
        /// Tears everything down, destroys the origin object and creates a fresh empty one, so the
        /// built avatar disappears but a later Setup still has an origin. With _context null, the
        /// component stays deinitialized until Setup runs again.
        /// </summary>
        public void Clear()
        {
            this.Deinitialize();

            this._context = null;
            if (this._modelOrigin != null)
            {
                Destroy(this._modelOrigin.gameObject);
                this.InitializeModelOrigin();
            }
            this._shaderLibrary = null;
            this._buildModifier = null;
            this._enablePeriodicalAutoUpdate = false;
        }

        /// <summary>
        /// Disposes any previous avatar context and graph first, so calling Setup repeatedly does
        /// not leak them. It then builds a new, empty set of builder objects.
        /// </summary>
        private void Initialize()
        {
            this._avatarContext?.Dispose();
            this._graph?.Dispose();

            this._avatarBuilder = new UnityAvatarBuilder(this._shaderLibrary, this._modelOrigin, this._buildModifier);
            this._avatarContext = new AvatarContext(this._avatarBuilder);
            this._graph = new Graph();
            this._graphBuilder = new CyveZo.Editing.GraphBuilder(
                this._context.RestorationInfo,
                null,
                100
            );

            this._initialized = true;
            this._modelCreateEventTriggered = false;

            // Running coroutines hold the old graph and builder; stopping them and clearing the
            // flag lets LateUpdate start a fresh rebuild.
            StopAllCoroutines();
            IsUpdatingModel = false;

            // Requests a rebuild so the next LateUpdate fills the new, empty graph.
            this._context.MarkNeedsUpdate(updateAvatar: false, prioritized: false);
        }

        /// <summary>
        /// Clears the flags before disposal. Setting IsUpdatingModel to false fires
        /// OnModelUpdateStatusUpdate only if an update was running. Afterwards the animator calls
        /// only log warnings, and the accessors that check _graph return null.
        /// </summary>
        private void Deinitialize()
        {
            this._initialized = false;
            this._modelCreateEventTriggered = false;

            StopAllCoroutines();
            IsUpdatingModel = false;

            this._avatarContext?.Dispose();
            this._graph?.Dispose();
            this._avatarBuilder = null;
            this._avatarContext = null;
            this._graph = null;
            this._graphBuilder = null;
        }

        public void SetAnimatorController(RuntimeAnimatorController animatorController)
        {
            _animatorController = animatorController;
        }

        /// <summary>
        /// Forwards to the avatar builder. Before initialization, or after teardown, it logs a
        /// warning and does nothing.
        /// </summary>
        public void AnimatorTrigger(string triggerName)
        {
            if (_avatarBuilder == null)
            {
                Debug.LogWarningFormat("Animation trigger '{0}' triggered. However model is not initialized", triggerName);
                return;
            }
            _avatarBuilder.AnimatorTrigger(triggerName);
        }

        public void AnimatorSetBool(string propertyName, bool value)
        {
            if (_avatarBuilder == null)
            {
                Debug.LogWarningFormat("Animation property '{0}' set. However model is not initialized", propertyName);
                return;
            }
            _avatarBuilder.AnimatorSetBool(propertyName, value);
        }

        /// <summary>
        /// Creates a new GameObject with no parent and points _modelOrigin at it. It does not
        /// remove any previous origin; Clear destroys that before calling this.
        /// </summary>
        private void InitializeModelOrigin()
        {
            var obj = new GameObject(ModelOriginTransformName);
            this._modelOrigin = obj.transform;
        }

        /// <summary>
        /// All three of context, origin and shader library are required. If any is missing, it
        /// deinitializes instead, which also serves as the path back to a clean state.
        /// </summary>
        private void InitializeIfAvailable()
        {
            if (this._context != null && this._modelOrigin != null && this._shaderLibrary != null)
            {
                Initialize();
            }
            else
            {
                Deinitialize();
            }
        }

        /// <summary>
        /// Compares the avatar builder's current bone matrices with the cached ones and fires
        /// OnUpdateSkeleton at most once per call. A change is any new bone, a changed matrix, a
        /// bone that disappeared, or an observed id that was removed. For example, with "a" and "b"
        /// cached and BoneIdsToObserve reduced to {"a"}, "b" is collected and removed in the second
        /// pass and the event fires. This requires a non-null _avatarBuilder, which both callers
        /// guarantee.
        /// </summary>
        private void CheckSkeleton()
        {
            bool updated = false;

            foreach (var humanoidBone in s_humanBodyBones)
            {
                // LastBone is the enum's count sentinel, not a real bone, so iteration ends there.
                if (humanoidBone == HumanBodyBones.LastBone)
                {
                    break;
                }

                var boneTransformMatrix = this._avatarBuilder.GetHumanoidBoneTransformMatrix(humanoidBone);
                if (boneTransformMatrix != null)
                {
                    // A missing cache entry counts as a change, so the first check after a build
                    // always fires the event when any bone exists.
                    if (!this._humanoidSkeleton.TryGetValue(humanoidBone, out var prev) || !prev.Equals(boneTransformMatrix.Value))
                    {
                        updated = true;
                    }

                    this._humanoidSkeleton[humanoidBone] = boneTransformMatrix.Value;
                }
                else
                {
                    // A bone that stops resolving is reported only if it was previously cached.
                    if (this._humanoidSkeleton.ContainsKey(humanoidBone))
                    {
                        updated = true;
                    }

                    this._humanoidSkeleton.Remove(humanoidBone);
                }
            }

            foreach (var boneId in this._boneIdsToObserve)
            {
                var boneTransformMatrix = this._avatarBuilder.GetBoneTransformMatrix(boneId);
                if (boneTransformMatrix != null)
                {
                    if (!this._skeleton.TryGetValue(boneId, out var prev) || !prev.Equals(boneTransformMatrix.Value))
                    {
                        updated = true;
                    }

                    this._skeleton[boneId] = boneTransformMatrix.Value;
                }
                else
                {
                    if (this._skeleton.ContainsKey(boneId))
                    {
                        updated = true;
                    }

                    this._skeleton.Remove(boneId);
                }
            }

            // Two passes are used because removing from _skeleton while enumerating its keys would
            // throw.
            this._CheckSkeleton_boneIdsToRemove.Clear();
            foreach (var boneId in this._skeleton.Keys)
            {
                if (!this._boneIdsToObserve.Contains(boneId))
                {
                    this._CheckSkeleton_boneIdsToRemove.Add(boneId);
                }
            }
            foreach (var boneId in this._CheckSkeleton_boneIdsToRemove)
            {
                this._skeleton.Remove(boneId);
                updated = true;
            }

            if (updated)
            {
                // Listener exceptions are logged so that a faulty subscriber cannot abort the
                // rebuild that called this.
                try { 
                    OnUpdateSkeleton?.Invoke(new SkeletonUpdateEventArgs(this._humanoidSkeleton, this._skeleton));
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }
        }
       
        public sealed class ModelUpdateStatusUpdateEvent : UnityEvent { }

        public ModelUpdateStatusUpdateEvent OnModelUpdateStatusUpdate;

        public sealed class ModelUpdateCompleteEvent : UnityEvent<ModelUpdateCompleteEventArgs> { }

        public ModelUpdateCompleteEvent OnModelUpdateComplete;

        public sealed class ModelUpdateFailEvent : UnityEvent<Exception> { }

        public ModelUpdateFailEvent OnModelUpdateFail;

        /// <summary>
        /// Before Start, the origin does not exist yet, so this returns and Start performs the
        /// first initialization. Later enables re-run Initialize, which rebuilds from a fresh
        /// graph.
        /// </summary>
        private void OnEnable()
        {
            if (this._modelOrigin == null)
            {
                return;
            }

            this._modelOrigin.gameObject.SetActive(true);
            this.InitializeIfAvailable();
        }

        /// <summary>
        /// The origin is not a child of this object, so it has to be hidden explicitly to disappear
        /// with this component.
        /// </summary>
        private void OnDisable()
        {
            if (this._modelOrigin == null)
            {
                return;
            }

            this.Deinitialize();
            this._modelOrigin.gameObject.SetActive(false);
        }

        /// <summary>
        /// Destroys the origin, since being a root object it would otherwise outlive this
        /// component.
        /// </summary>
        private void OnDestroy()
        {
            if (this._modelOrigin == null)
            {
                return;
            }

            this.Deinitialize();
            Destroy(this._modelOrigin.gameObject);
        }

        private void Start()
        {
            this.InitializeModelOrigin();
            this.InitializeIfAvailable();
        }

        /// <summary>
        /// While nothing needs a graph update, only the skeleton is polled. Otherwise a rebuild
        /// starts unless auto update is off or one is already running; in those cases the request
        /// stays pending in the context and is re-read next frame.
        /// </summary>
        private void LateUpdate()
        {
            if (!this._initialized)
            {
                return;
            }

            this._modelOrigin.name = this.ModelOriginTransformName;
            this._modelOrigin.localPosition = this.Position;
            this._modelOrigin.localRotation = this.Rotation;
            this._modelOrigin.localScale = this.Scale;
            this._modelOrigin.gameObject.layer = this.gameObject.layer;

            bool needsUpdateGraph;
            bool needsUpdateAvatar;
            bool needsUpdateSV;
            long needsUpdateResolvingRevision;
            this._context.GetNeedsUpdateStatus(out needsUpdateGraph, out needsUpdateAvatar, out needsUpdateSV, out needsUpdateResolvingRevision);
            if (!needsUpdateGraph)
            {
                this.CheckSkeleton();
                return;
            }

            if (!this._enablePeriodicalAutoUpdate)
            {
                return;
            }

            if (this.IsUpdatingModel)
            {
                return;
            }

            // needsUpdateSV selects a rebuild finished within this frame; otherwise the rebuild is
            // spread over frames by a coroutine.
            if (needsUpdateSV)
            {
                DangerouslyRunAvatarUpdateSynchronously(needsUpdateAvatar, needsUpdateResolvingRevision);
            }
            else
            {
                StartAvatarUpdateCoroutine(needsUpdateAvatar, needsUpdateResolvingRevision);
            }
        }

        /// <summary>
        /// The setter fires OnModelUpdateStatusUpdate only on an actual change, so setting false
        /// twice raises one event at most.
        /// </summary>
        public bool IsUpdatingModel
        {
            get => this._isModelUpdateCoroutineRunning;
            private set
            {
                if (value != this._isModelUpdateCoroutineRunning)
                {
                    this._isModelUpdateCoroutineRunning = value;
                    try 
                    {
                        OnModelUpdateStatusUpdate?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex);
                    }
                }
            }
        }
        private bool _isModelUpdateCoroutineRunning = false;

        private Coroutine _modelUpdateCoroutine = null;

        /// <summary>
        /// Runs the rebuild with the flags the context currently reports, even when no graph update
        /// is pending. It does not check _initialized, so it needs a prior successful Initialize
        /// for _graphBuilder and _context to exist.
        /// </summary>
        public void DangerouslyRunAvatarUpdateSynchronously()
        {
            bool needsUpdateAvatar;
            long needsUpdateResolvingRevision;
            bool needsUpdateGraph, needsUpdateSV;
            this._context.GetNeedsUpdateStatus(out needsUpdateGraph, out needsUpdateAvatar, out needsUpdateSV, out needsUpdateResolvingRevision);
            this.DangerouslyRunAvatarUpdateSynchronously(needsUpdateAvatar, needsUpdateResolvingRevision);
        }
        /// <summary>
        /// Refuses while a coroutine rebuild is running. It drains the same body as the coroutine
        /// with synchronous set to true, ignoring every yield, so the whole rebuild completes
        /// before returning. An exception from the body goes to OnModelUpdateFail; exceptions from
        /// a completion listener are caught inside and do not count as failure. finally always
        /// clears the flag.
        /// </summary>
        private void DangerouslyRunAvatarUpdateSynchronously(bool needsUpdateAvatar, long needsUpdateResolvingRevision)
        {
            if (this.IsUpdatingModel)
            {
                Debug.LogWarning("Already updating model, ignoring avatar update request.");

                return;
            }

            this._modelOrigin.name = this.ModelOriginTransformName;
            this._modelOrigin.localPosition = this.Position;
            this._modelOrigin.localRotation = this.Rotation;
            this._modelOrigin.localScale = this.Scale;
            this._modelOrigin.gameObject.layer = this.gameObject.layer;

            try
            {
                this.IsUpdatingModel = true;

                var coroutine = this.AvatarUpdateCoroutineBody(true, needsUpdateAvatar, needsUpdateResolvingRevision);
                while (coroutine.MoveNext())
                {
                }

                try
                {
                    OnModelUpdateComplete?.Invoke(new ModelUpdateCompleteEventArgs(needsUpdateAvatar));
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    OnModelUpdateFail?.Invoke(ex);
                }
                catch (Exception exx)
                {
                    Debug.LogException(exx);
                }
            }
            finally 
            {
                this.IsUpdatingModel = false;
            }
        }


        /// <summary>
        /// The flag is set before the coroutine starts, so the next LateUpdate sees an update in
        /// progress and does not start another.
        /// </summary>
        private void StartAvatarUpdateCoroutine(bool needsUpdateAvatar, long needsUpdateResolvingRevision)
        {
            this.IsUpdatingModel = true;
            this._modelUpdateCoroutine = StartCoroutine(this.AvatarUpdateCoroutine(needsUpdateAvatar, needsUpdateResolvingRevision));
        }

        /// <summary>
        /// Does nothing when no update is flagged. Otherwise it clears the flag and stops the
        /// tracked coroutine if one is stored.
        /// </summary>
        private void StopAvatarUpdateCoroutine()
        {
            if (!this.IsUpdatingModel)
            {
                return;
            }

            this.IsUpdatingModel = false;

            if(this._modelUpdateCoroutine != null)
            {
                StopCoroutine(this._modelUpdateCoroutine);
                this._modelUpdateCoroutine = null;
            }
        }

        /// <summary>
        /// Wraps the body in the time-quantum scheduler and steps it manually. C# forbids yield
        /// return inside a try that has a catch, so only MoveNext sits in the try and the yield
        /// happens outside it.
        /// </summary>
        private IEnumerator AvatarUpdateCoroutine(bool needsUpdateAvatar, long needsUpdateResolvingRevision)
        {
            long intervalMilliseconds = timeQuantumMillisecondsLowPriority;
            var cor = CoroutineUtil.ScheduleGreedilyWithTimeQuantum(this.AvatarUpdateCoroutineBody(false, needsUpdateAvatar, needsUpdateResolvingRevision), intervalMilliseconds);
            while (true)
            {
                bool hasNext;
                try
                {
                    hasNext = cor.MoveNext();
                }
                catch (Exception ex)
                {
                    // The flag is cleared before notifying, so failure listeners already see
                    // IsUpdatingModel as false.
                    this.IsUpdatingModel = false;
                    try
                    {
                        OnModelUpdateFail?.Invoke(ex);
                    }
                    catch (Exception exx)
                    {
                        Debug.LogException(exx);
                    }
                    // Rethrowing ends this coroutine, so the completion event below is never
                    // reached on failure.
                    throw;
                }

                if (!hasNext)
                {
                    break;
                }

                yield return cor.Current;
            }

            this.IsUpdatingModel = false;
            try
            {
                OnModelUpdateComplete?.Invoke(new ModelUpdateCompleteEventArgs(needsUpdateAvatar));
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }

        /// <summary>
        /// Each stage ends with a yield so the scheduler can split work across frames. In the
        /// synchronous path these yields are simply consumed.
        /// </summary>
        private IEnumerator AvatarUpdateCoroutineBody(bool synchronous, bool needsUpdateAvatar, long needsUpdateResolvingRevision)
        {
            var model = this._context.ActiveModel;

            var cor = this._graphBuilder.Build(this._graph, model, this._context.GetImageOverrides(), synchronous, this._isEditMode);
            while (cor.MoveNext())
            {
                yield return cor.Current;
            }

            this._graph.UpdateAllPluginsSync();
            yield return null;

            // The previous state is kept alive until Build has consumed the new one, and is
            // disposed only afterwards.
            var previousState = this._avatarContext.State;
            this._avatarContext.State = ProjectRenderingUtil.Render(this._graph, this._animatorController);
            yield return null;

            this._avatarContext.Build(needsUpdateAvatar);
            // Fires only for the first successful build since the last Initialize or Deinitialize.
            if (!this._modelCreateEventTriggered)
            {
                this._modelCreateEventTriggered = true;
                try
                {
                    OnCreateModel?.Invoke();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }
            yield return null;

            previousState?.Dispose();
            this._graphBuilder.CleanupCache(this._graph);
            yield return null;

            // Creates the gaze controller when a target is set but no controller exists, refreshes
            // it when both exist, and removes it when the target is cleared.
            if (this.GazeTarget != null && this._gazeController == null)
            {
                this.SetupGazeController();
            }
            else if (this.GazeTarget != null)
            {
                this.UpdateGazeController();
            }
            else
            {
                this.DestroyGazeController();
            }
            yield return null;

            // Passes the revision captured when this rebuild was scheduled, not one read now.
            this._context.ResolveNeedsUpdate(needsUpdateResolvingRevision);

            this.CheckSkeleton();
        }

        /// <summary>
        /// Reads the skeleton from the built transforms under the origin's "Root" child, so it
        /// reflects the current animated pose. It returns null when either the origin or that child
        /// is missing.
        /// </summary>
        internal ResolvedSkeleton GetAnimatedSkeleton()
        {
            if (this._modelOrigin == null)
            {
                return null;
            }
            var root = this._modelOrigin.transform.Find("Root");
            if (root == null)
            {
                return null;
            }

            return SkeletonConversionUtil.ConvertToResolvedSkeleton(this._modelOrigin.transform.Find("Root"));
        }

        /// <summary>
        /// Collects every part in the active part set that has the HairGuideReference category,
        /// bakes each mesh against the current animated skeleton, and merges the results. GetSync
        /// waits for each resolved mesh inside this call.
        /// </summary>
        public ResolvedMesh DangerouslyGetSkinnedHairGuideReferenceMesh()
        {
            if (this._graph == null)
            {
                return null;
            }

            var cat = new PartCategory("HairGuideReference");
            var skeleton = this.GetAnimatedSkeleton();

            var partSet = this._graph.PartSetCollection.Get(this._graph.ActivePartSetId);
            var meshes = new List<ResolvedMesh>();
            foreach (var cpId in partSet.PartInstanceIds)
            {
                var cp = this._graph.PartInstanceCollection.Get(cpId);
                if (cp.PartCategories.Contains(cat))
                {
                    var mesh = this._graph.GetResolvedMesh(cp.MeshId).GetSync().MeshBody;
                    var skinned = SkinningUtil.Bake(mesh, skeleton);
                    meshes.Add(skinned);
                }
            }

            return MeshMergingUtil.Merge<ResolvedMesh, ResolvedBoneId>(meshes, true);
        }

        /// <summary>
        /// Looks the mesh up by asset name once and caches it. The cache is not reset by Clear or
        /// Setup, so later calls reuse the first context's mesh.
        /// </summary>
        public ResolvedMesh DangerouslyGetBaseHairMesh()
        {
            if (_cachedBaseHairMesh == null)
            {
                string id = this._context.RestorationInfo.AssetStorage.AssetCatalog.GetAssetByName("N00/N00_BaseHair/N00_BaseHair/M_N00_000_00_HairBack.mesh").id;
                var meshAsset = this._context.RestorationInfo.AssetStorage.GetAsset<MeshAsset, CyveZo.Protobuf.Mesh>(id);
                _cachedBaseHairMesh = meshAsset.Mesh;
            }
            
            var skeleton = this.GetAnimatedSkeleton();
            return SkinningUtil.Bake(this._cachedBaseHairMesh.ToResolvedShallow("Base"), skeleton);
        }

        private UnresolvedMesh _cachedBaseHairMesh;

        /// <summary>
        /// For each material of each part in the active part set whose source textures include
        /// texturePath, adds its guide texture id when present. Ids are not deduplicated, so two
        /// materials sharing a guide produce two entries.
        /// </summary>
        public string[] DangerouslyGetUVGuideTextureAssetIds(TexturePath texturePath)
        {
            var partSet = this._graph.PartSetCollection.Get(this._graph.ActivePartSetId);

            var guideTextureIds = new List<string>();

            foreach (var cpId in partSet.PartInstanceIds)
            {
                var cp = this._graph.PartInstanceCollection.Get(cpId);
                foreach (var matId in cp.MaterialIds)
                {
                    var mat = this._graph.MaterialCollection.Get(matId.Value);
                    if (mat.SourceTexturePaths.Contains(texturePath))
                    {
                        var guideTextureId = mat.SourceAsset?.GuideTextureId;
                        if (guideTextureId != null)
                        {
                            guideTextureIds.Add(guideTextureId);
                        }
                    }
                }
            }

            return guideTextureIds.ToArray();
        }

        /// <summary>
        /// Skips dummy parts and bakes every material submesh whose source textures include
        /// texturePath. It returns the baked meshes either merged into one, or separately in part
        /// and material order.
        /// </summary>
        public ResolvedMesh[] DangerouslyGetTextureReferringMesh(TexturePath texturePath, bool mergeAllMeshes)
        {
            var skeleton = this.GetAnimatedSkeleton();

            var partSet = this._graph.PartSetCollection.Get(this._graph.ActivePartSetId);

            var meshes = new List<ResolvedMesh>();

            foreach (var cpId in partSet.PartInstanceIds)
            {
                var cp = this._graph.PartInstanceCollection.Get(cpId);
                if (cp.IsDummyPart)
                {
                    continue;
                }

                {
                    var mesh = this._graph.GetResolvedMeshBody(cp.MeshId, cp.TransferableId);
                    foreach (var matId in cp.MaterialIds)
                    {
                        var mat = this._graph.MaterialCollection.Get(matId.Value);
                        if (mat.SourceTexturePaths.Contains(texturePath))
                        {

                            // A single-submesh mesh is used whole. For example, a mesh with three
                            // submeshes has only the one keyed by this material extracted.
                            var submeshMesh = (mesh.Submeshes.Length == 1) ? mesh : mesh.ExtractSubmesh(matId.SubmeshKey);

                            var skinned = SkinningUtil.Bake(submeshMesh, skeleton);
                            
                            meshes.Add(skinned);
                        }
                    }
                }
            }

            if (mergeAllMeshes)
            {
                return new[] { MeshMergingUtil.Merge<ResolvedMesh, ResolvedBoneId>(meshes, false) };
            }
            else
            {
                return meshes.ToArray();
            }
        }

        /// <summary>
        /// Derives the skeleton from the graph, not from the animated transforms that
        /// GetAnimatedSkeleton reads.
        /// </summary>
        public ResolvedSkeleton DangerouslyGetInitialSkeleton()
        {
            if (this._graph == null)
            {
                return null;
            }

            return ProjectRenderingUtil.RenderSkeleton(this._graph);
        }

        /// <summary>
        /// Flattens blend-shape values from all part entries into a new dictionary. When two parts
        /// use the same name, the entry enumerated later wins.
        /// </summary>
        public IReadOnlyDictionary<string, float> DangerouslyGetBlendShapeState()
        {
            if (this._avatarContext?.State == null)
            {
                return null;
            }
            var dic = new Dictionary<string, float>();
            foreach (var stateEntry in this._avatarContext.State.GetPartEntries())
            {
                foreach (var kv in stateEntry.PartState.GetBlendShapeValues())
                {
                    dic[kv.Key] = kv.Value;
                }
            }
            return dic;
        }

        public PartSet DangerouslyGetPartSet()
        {
            if (this._graph == null)
            {
                return null;
            }
            
            return this._graph.PartSetCollection.Get(this._graph.ActivePartSetId);
        }

        public ConcretePart DangerouslyGetConcretePart(ConcretePartId concretePartId)
        {
            if (this._graph == null)
            {
                return null;
            }

            return this._graph.PartInstanceCollection.Get(concretePartId);
        }

        public CyveZo.Common.AssetTypes.Avatar DangerouslyGetAvatar()
        {
            return this._avatarContext?.State?.GetAvatar();
        }

        /// <summary>
        /// Added to the origin GameObject, so destroying the origin destroys it too.
        /// </summary>
        public GazeController _gazeController;
        private Transform _gazeTarget;

        public Transform GazeTarget
        {
            get
            {
                return _gazeTarget;
            }
            // Marks the context for an update, so the gaze step of the next rebuild creates,
            // refreshes or removes the controller.
            set
            {
                _gazeTarget = value;
                if (_context != null) 
                {
                    _context.MarkNeedsUpdate(updateAvatar: false, prioritized: false);
                }
            }
        }

        /// <summary>
        /// Replaces any existing controller immediately so that only one exists on the origin, then
        /// initializes it from the current target and the model's eye excursion parameters.
        /// </summary>
        private void SetupGazeController()
        {
            if(ModelOrigin == null)
            {
                return;
            }

            if (_gazeController != null)
            {
                DestroyImmediate(_gazeController);
                _gazeController = null;
            }

            var excursionParameters = GetEyeExcursionParameters();

            _gazeController = ModelOrigin.gameObject.AddComponent<GazeController>();
            _gazeController.Initialize(GazeTarget);
            _gazeController.UpdateExcursion(excursionParameters);
            _gazeController.SetLookAtCamera(true);
        }

        /// <summary>
        /// Assumes a controller exists; the rebuild body only calls this when one does.
        /// </summary>
        private void UpdateGazeController()
        {
            var excursionParameters = GetEyeExcursionParameters();

            _gazeController.UpdateExcursion(excursionParameters);
            _gazeController.SetLookAtCamera(true);
        }

        private void DestroyGazeController()
        {
            if (_gazeController == null)
            {
                return;
            }

            DestroyImmediate(_gazeController);
            _gazeController = null;
        }

        /// <summary>
        /// Reads the parameters from the active model's global settings on every call, so each
        /// rebuild picks up edits to them.
        /// </summary>
        private EyeExcursionParameters GetEyeExcursionParameters()
        {
            return _context.ActiveModel.BaseCollection.Global.EyeExcursionParameters;
        }
    }
}
