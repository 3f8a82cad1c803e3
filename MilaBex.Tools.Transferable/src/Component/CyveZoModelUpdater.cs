/*
 * Keeps a built avatar model under its own origin GameObject in step with an editing context.
 * Setup supplies the context, shader library and build modifier, and Start creates the origin;
 * once all three exist, InitializeIfAvailable creates the builder, avatar context, graph and graph
 * builder, then marks the context for an update. Each LateUpdate copies the pose properties onto
 * the origin and polls the context. A pending update then runs UpdateBody either to completion
 * within the frame (prioritized) or as a coroutine in 10 ms time slices. Results go out through
 * UnityEvents wrapped by Raise; disabling or destroying tears the state down through Deinitialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.Types;
using CyveZo.Common.Unity;
using CyveZo.ModelGraph;
using CyveZo.ModelGraph.Utils;
using CyveZo.ModelIR.Builder.Unity;
using CyveZo.ModelIR.Context;
using Transform = UnityEngine.Transform;

namespace MilaBex.Tools.Transferable.Component
{
    /// <summary>
    /// Builds the preview model of a context under its own origin and rebuilds it whenever the
    /// context asks for an update.
    /// </summary>
    public sealed class CyveZoModelUpdater : MonoBehaviour
    {
        /// <summary>
        /// Per-frame time budget handed to the coroutine scheduler in UpdateCoroutine.
        /// </summary>
        private const long TimeQuantumMilliseconds = 10;

        /// <summary>
        /// The context, origin and shader library together gate initialization; a missing one keeps
        /// the component uninitialized.
        /// </summary>
        private CyveZo.Editing.Context _context;
        private ShaderLibrary _shaderLibrary;
        private IBuildModifier _buildModifier;
        /// <summary>
        /// When false, LateUpdate never starts a build, so requests from the context stay pending;
        /// nothing else in this class starts one.
        /// </summary>
        private bool _enablePeriodicalAutoUpdate;
        /// <summary>
        /// Read only when UpdateBody renders, so a new controller takes effect on the next rebuild;
        /// setting it does not request one.
        /// </summary>
        private RuntimeAnimatorController _animatorController;
        private Transform _modelOrigin;

        /// <summary>
        /// True only between a completed InitializeIfAvailable and the next Deinitialize;
        /// LateUpdate does nothing while it is false.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Makes OnCreateModel fire once per initialization; Deinitialize resets it, so a
        /// re-initialization fires it again.
        /// </summary>
        private bool _modelCreateEventTriggered;
        private UnityAvatarBuilder _avatarBuilder;
        private AvatarContext _avatarContext;
        private Graph _graph;
        private CyveZo.Editing.GraphBuilder _graphBuilder;
        /// <summary>
        /// Handle of the running time-sliced build, or null, kept so StopModelUpdateCoroutine can
        /// cancel it.
        /// </summary>
        private Coroutine _modelUpdateCoroutine;
        private bool _isUpdatingModel;

        /// <summary>
        /// Last matrices seen by CheckSkeleton; these same instances go to listeners, so what they
        /// receive keeps changing on later checks.
        /// </summary>
        private readonly Dictionary<HumanBodyBones, TransformMatrix> _humanoidSkeleton = new Dictionary<HumanBodyBones, TransformMatrix>();
        private readonly Dictionary<string, TransformMatrix> _skeleton = new Dictionary<string, TransformMatrix>();

        /// <summary>
        /// Holds references to the updater's two cached dictionaries rather than snapshots of them.
        /// </summary>
        public sealed class SkeletonUpdateEventArgs
        {
            public IReadOnlyDictionary<HumanBodyBones, TransformMatrix> HumanoidSkeleton { get; }

            public IReadOnlyDictionary<string, TransformMatrix> Skeleton { get; }

            public SkeletonUpdateEventArgs(
                IReadOnlyDictionary<HumanBodyBones, TransformMatrix> humanoidSkeleton,
                IReadOnlyDictionary<string, TransformMatrix> skeleton)
            {
                HumanoidSkeleton = humanoidSkeleton;
                Skeleton = skeleton;
            }
        }

        public sealed class SkeletonUpdateEvent : UnityEvent<SkeletonUpdateEventArgs> { }

        public sealed class ModelCreateEvent : UnityEvent { }

        public sealed class ModelUpdateStatusUpdateEvent : UnityEvent { }

        public sealed class ModelUpdateCompleteEvent : UnityEvent { }

        public sealed class ModelUpdateFailEvent : UnityEvent<Exception> { }

        public SkeletonUpdateEvent OnUpdateSkeleton;

        public ModelCreateEvent OnCreateModel;

        public ModelUpdateStatusUpdateEvent OnModelUpdateStatusUpdate;

        public ModelUpdateCompleteEvent OnModelUpdateComplete;

        public ModelUpdateFailEvent OnModelUpdateFail;

        public Transform ModelOrigin => _modelOrigin;

        public string ModelOriginTransformName { get; set; } = "ModelOrigin";

        public Vector3 Position { get; set; } = Vector3.zero;

        public Quaternion Rotation { get; set; } = Quaternion.identity;

        public Vector3 Scale { get; set; } = Vector3.one;

        /// <summary>
        /// Removing an id from this set drops its cached entry on the next check, which counts as a
        /// change and raises OnUpdateSkeleton.
        /// </summary>
        public HashSet<string> BoneIdsToObserve { get; set; } = new HashSet<string>();

        /// <summary>
        /// The status event fires only when the value changes.
        /// </summary>
        public bool IsUpdatingModel
        {
            get => _isUpdatingModel;
            private set
            {
                if (value == _isUpdatingModel)
                {
                    return;
                }

                _isUpdatingModel = value;
                // Set before raising, so listeners reading IsUpdatingModel see the new value.
                Raise(() => OnModelUpdateStatusUpdate?.Invoke());
            }
        }

        /// <summary>
        /// May run before or after Start; whichever call finds all inputs present builds the state,
        /// and calling it again rebuilds from scratch.
        /// </summary>
        public void Setup(
            CyveZo.Editing.Context context,
            ShaderLibrary shaderLibrary,
            IBuildModifier buildModifier,
            bool enablePeriodicalAutoUpdate)
        {
            _context = context;
            _shaderLibrary = shaderLibrary;
            _buildModifier = buildModifier;
            _enablePeriodicalAutoUpdate = enablePeriodicalAutoUpdate;
            InitializeIfAvailable();
        }

        public void SetAnimatorController(RuntimeAnimatorController animatorController)
        {
            _animatorController = animatorController;
        }

        public void AnimatorTrigger(string triggerName)
        {
            // The builder is null before initialization and after Deinitialize, so these calls are
            // logged and ignored then.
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
        /// A context, an origin and a shader library are all needed; otherwise the build state is
        /// dropped.
        /// </summary>
        private void InitializeIfAvailable()
        {
            // Deinitializing here too means clearing an input stops any running build and drops
            // the model.
            if (_context == null || _modelOrigin == null || _shaderLibrary == null)
            {
                Deinitialize();
                return;
            }

            // Any running coroutine is stopped and the old graph and avatar context are disposed
            // before replacements are made.
            Deinitialize();
            _avatarBuilder = new UnityAvatarBuilder(_shaderLibrary, _modelOrigin, _buildModifier);
            _avatarContext = new AvatarContext(_avatarBuilder);
            _graph = new Graph();
            _graphBuilder = new CyveZo.Editing.GraphBuilder(_context.RestorationInfo, null, 100);
            _initialized = true;
            // Requests the first build, including the avatar.
            _context.MarkNeedsUpdate(updateAvatar: true);
        }

        private void Deinitialize()
        {
            _initialized = false;
            _modelCreateEventTriggered = false;
            // Stopped before disposal so no coroutine step can touch a disposed graph; this also
            // clears IsUpdatingModel, raising the status event if a build was running.
            StopModelUpdateCoroutine();
            _avatarContext?.Dispose();
            _graph?.Dispose();
            _avatarBuilder = null;
            _avatarContext = null;
            _graph = null;
            _graphBuilder = null;
        }

        private void Start()
        {
            // The origin is a separate root object; its name is taken here and refreshed from the
            // property in every LateUpdate.
            _modelOrigin = new GameObject(ModelOriginTransformName).transform;
            InitializeIfAvailable();
        }

        private void OnEnable()
        {
            // On the first enable this runs before Start, while the origin is still null, so Start
            // does the initialization.
            if (_modelOrigin == null)
            {
                return;
            }

            _modelOrigin.gameObject.SetActive(true);
            InitializeIfAvailable();
        }

        private void OnDisable()
        {
            if (_modelOrigin == null)
            {
                return;
            }

            Deinitialize();
            _modelOrigin.gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            if (_modelOrigin == null)
            {
                return;
            }

            Deinitialize();
            Destroy(_modelOrigin.gameObject);
        }

        private void LateUpdate()
        {
            if (!_initialized)
            {
                return;
            }

            // Applied every frame, so changing these properties needs no other call; the origin
            // also follows this object's layer.
            _modelOrigin.name = ModelOriginTransformName;
            _modelOrigin.localPosition = Position;
            _modelOrigin.localRotation = Rotation;
            _modelOrigin.localScale = Scale;
            _modelOrigin.gameObject.layer = gameObject.layer;

            // The revision captured here travels to ResolveNeedsUpdate at the end of the build.
            _context.GetNeedsUpdateStatus(out var needsUpdate, out var needsUpdateAvatar, out var prioritized, out var revision);
            if (!needsUpdate)
            {
                // Checked on idle frames as well, so bones moved by the animator are reported
                // without a rebuild.
                CheckSkeleton();
                return;
            }

            // Only one build runs at a time; a request arriving meanwhile is picked up on a later
            // frame after the flag clears.
            if (!_enablePeriodicalAutoUpdate || IsUpdatingModel)
            {
                return;
            }

            IsUpdatingModel = true;
            if (prioritized)
            {
                // A prioritized request is built within this frame.
                var body = UpdateBody(true, needsUpdateAvatar, revision);
                try
                {
                    // Drains the enumerator, discarding its yielded values, so the whole build
                    // finishes in this frame.
                    while (body.MoveNext())
                    {
                    }
                }
                catch (Exception e)
                {
                    // ResolveNeedsUpdate is not reached on failure, so the request is left
                    // unresolved.
                    IsUpdatingModel = false;
                    Raise(() => OnModelUpdateFail?.Invoke(e));
                    return;
                }

                IsUpdatingModel = false;
                Raise(() => OnModelUpdateComplete?.Invoke());
            }
            else
            {
                _modelUpdateCoroutine = StartCoroutine(UpdateCoroutine(needsUpdateAvatar, revision));
            }
        }

        private void StopModelUpdateCoroutine()
        {
            if (_modelUpdateCoroutine != null)
            {
                // Cancelling skips the coroutine's completion and fail events; only the status
                // event fires, through the flag reset below.
                StopCoroutine(_modelUpdateCoroutine);
                _modelUpdateCoroutine = null;
            }

            IsUpdatingModel = false;
        }

        /// <summary>
        /// Spreads the build over frames; a failure raises the fail event and ends the update.
        /// </summary>
        private IEnumerator UpdateCoroutine(bool needsUpdateAvatar, long revision)
        {
            // UpdateBody is built with synchronous false here, unlike the prioritized path.
            var scheduled = CoroutineUtil.ScheduleGreedilyWithTimeQuantum(UpdateBody(false, needsUpdateAvatar, revision), TimeQuantumMilliseconds);
            while (true)
            {
                bool hasNext;
                // C# forbids yield return inside a try with a catch, so only MoveNext is guarded
                // and the yield happens outside it.
                try
                {
                    hasNext = scheduled.MoveNext();
                }
                catch (Exception e)
                {
                    // The handle is cleared before the flag so the status listeners see no running
                    // coroutine.
                    _modelUpdateCoroutine = null;
                    IsUpdatingModel = false;
                    Raise(() => OnModelUpdateFail?.Invoke(e));
                    yield break;
                }

                if (!hasNext)
                {
                    break;
                }

                yield return scheduled.Current;
            }

            _modelUpdateCoroutine = null;
            IsUpdatingModel = false;
            Raise(() => OnModelUpdateComplete?.Invoke());
        }

        /// <summary>
        /// Graph build, rendering into a new state, avatar build, then the old state goes. The
        /// revision read before the build is resolved, so edits made meanwhile stay pending.
        /// </summary>
        private IEnumerator UpdateBody(bool synchronous, bool needsUpdateAvatar, long revision)
        {
            var build = _graphBuilder.Build(_graph, _context.ActiveModel, _context.GetImageOverrides(), synchronous);
            while (build.MoveNext())
            {
                yield return build.Current;
            }

            // Plugins are updated only after the graph build has finished.
            _graph.UpdateAllPluginsSync();
            yield return null;

            // The old state stays alive until the new avatar is built, then is disposed one frame
            // later, after the following yield.
            var previousState = _avatarContext.State;
            _avatarContext.State = ProjectRenderingUtil.Render(_graph, _animatorController);
            _avatarContext.Build(needsUpdateAvatar);
            if (!_modelCreateEventTriggered)
            {
                _modelCreateEventTriggered = true;
                Raise(() => OnCreateModel?.Invoke());
            }
            yield return null;

            previousState?.Dispose();
            _graphBuilder.CleanupCache(_graph);
            _context.ResolveNeedsUpdate(revision);
            CheckSkeleton();
        }

        /// <summary>
        /// Raises OnUpdateSkeleton only when a humanoid or observed bone was added, moved or
        /// removed.
        /// </summary>
        private void CheckSkeleton()
        {
            bool updated = false;
            // Walks every humanoid bone from Hips up to, but not including, LastBone.
            for (var bone = HumanBodyBones.Hips; bone < HumanBodyBones.LastBone; bone++)
            {
                // Uses |= rather than ||, so every bone is stored even after a change has been
                // found.
                updated |= Store(_humanoidSkeleton, bone, _avatarBuilder.GetHumanoidBoneTransformMatrix(bone));
            }

            foreach (var boneId in BoneIdsToObserve)
            {
                updated |= Store(_skeleton, boneId, _avatarBuilder.GetBoneTransformMatrix(boneId));
            }

            // Removals are collected first because removing from a dictionary while enumerating
            // its Keys throws.
            var unobserved = new List<string>();
            foreach (var boneId in _skeleton.Keys)
            {
                if (!BoneIdsToObserve.Contains(boneId))
                {
                    unobserved.Add(boneId);
                }
            }

            foreach (var boneId in unobserved)
            {
                _skeleton.Remove(boneId);
                updated = true;
            }

            if (updated)
            {
                Raise(() => OnUpdateSkeleton?.Invoke(new SkeletonUpdateEventArgs(_humanoidSkeleton, _skeleton)));
            }
        }

        /// <summary>
        /// Returns true when an entry is added, changed or removed; a null matrix for an absent key
        /// returns false from Remove, so a bone missing both times is no change.
        /// </summary>
        private static bool Store<TKey>(Dictionary<TKey, TransformMatrix> skeleton, TKey key, TransformMatrix? matrix)
        {
            if (matrix == null)
            {
                return skeleton.Remove(key);
            }

            // Compares with TransformMatrix.Equals, so a bone at an identical transform reports
            // nothing.
            var changed = !skeleton.TryGetValue(key, out var previous) || !previous.Equals(matrix.Value);
            skeleton[key] = matrix.Value;
            return changed;
        }

        /// <summary>
        /// A listener's exception is logged so it never breaks the update.
        /// </summary>
        private static void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception e)
            {
                // Logged rather than rethrown, so a failing listener cannot abort a build midway
                // or leave IsUpdatingModel set.
                Debug.LogException(e);
            }
        }
    }
}
