/*
 * Rebuilds a Unity avatar under one target transform from avatar state, reusing cached materials,
 * meshes and part objects between calls. Build runs a fixed sequence: attachment delegates get
 * PreBuild, the animator is torn down when a full update is requested, the skeleton and parts are
 * built, bone poses and blend shape weights are written, the animator is rebuilt, and cache
 * entries not touched during this build are destroyed. The skeleton structure, the build cache and
 * the animator from the last build are shared by all steps and by the bone and animator query
 * methods. PostBuild notifications run even when a step throws.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.Types;
using CyveZo.Common.Unity;
using CyveZo.ModelIR.Attachment;
using CyveZo.ModelIR.Builder.Unity.Utils;
using Transform = UnityEngine.Transform;

namespace CyveZo.ModelIR.Builder.Unity
{
    /// <summary>
    /// Holds state between builds, so one instance serves one target transform and must be disposed
    /// to tear the built hierarchy down.
    /// </summary>
    public sealed class UnityAvatarBuilder : IAvatarBuilder
    {
        private ShaderLibrary shaderLibrary;
        private Transform targetTransform;
        private IBuildModifier buildModifier;

        /// <summary>
        /// Bone layout from the last skeleton build; stays null until the first Build reaches
        /// BuildSkeleton, so the bone queries return null before that.
        /// </summary>
        private SkeletonStructure skeletonStructure;
        /// <summary>
        /// Material, mesh and part caches keyed by cache id; entries survive across builds until a
        /// build does not touch them.
        /// </summary>
        private BuildCache buildCache;
        /// <summary>
        /// Set from the last successful BuildAnimator; GetAnimator falls back to a component lookup
        /// while it is unset.
        /// </summary>
        private Animator cachedAnimator;
        /// <summary>
        /// Copy of the skeleton used for the last skeleton build, compared against the incoming
        /// skeleton to skip rebuilding.
        /// </summary>
        private ResolvedSkeleton _prevSkeleton;
        
        public UnityAvatarBuilder(
            ShaderLibrary shaderLibrary,
            Transform targetTransform,
            IBuildModifier buildModifier = null)
        {
            this.shaderLibrary = shaderLibrary;
            this.targetTransform = targetTransform;
            this.buildModifier = buildModifier ?? new NullBuildModifier();
            this.buildCache = new BuildCache();
        }

        /// <summary>
        /// Unity's overloaded null check makes a destroyed cached animator compare equal to null,
        /// so the lookup then goes to the component on the target transform.
        /// </summary>
        private Animator GetAnimator()
        {
            if (cachedAnimator != null)
            {
                return cachedAnimator;
            }
            return targetTransform.GetComponent<Animator>();
        }

        /// <summary>
        /// Destroys the whole built hierarchy and then every cached resource; the builder should
        /// not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            CleanupTargetTransform();

            buildCache.Dispose();
        }

        /// <summary>
        /// needsUpdateAvatar forces the skeleton, bone poses and Unity avatar to be rebuilt even
        /// when the skeleton is unchanged.
        /// </summary>
        public void Build(Context.State.AvatarState avatarState, Context.State.BlendShapeState blendShapeState, bool needsUpdateAvatar)
        {
            // Runs before the try block, so delegates see the objects from the previous build; on
            // the first build the part cache is empty and no delegate runs.
            InvokePreBuild(avatarState, needsUpdateAvatar);

            // Collects every cache id used during this build; CleanupBuildCache destroys cached
            // entries whose ids are absent.
            var accessedCacheList = new AccessedCacheList();

            try
            {
                // Captures and disables the animator and destroys its avatar before bones change;
                // the captured state is handed to BuildAnimator to restore.
                var animatorState = CleanupAnimator(avatarState, needsUpdateAvatar);

                var skeletonTopologyUpdated = BuildSkeleton(avatarState, needsUpdateAvatar);

                // Parts need the skeleton structure from the step above to bind to bones, and
                // skeletonTopologyUpdated forces their meshes to rebuild.
                BuildParts(accessedCacheList, avatarState, skeletonTopologyUpdated, buildModifier);

                // Must precede BuildAnimator, because the human description reads each bone's
                // current local position, rotation and scale.
                ApplyBoneTransform(avatarState, needsUpdateAvatar);

                ApplyBlendShape(blendShapeState);

                this.cachedAnimator = BuildAnimator(avatarState, needsUpdateAvatar, animatorState);

                // Runs only after all parts are built so that entries used by any part are marked;
                // if an earlier step throws, this is skipped and no entry is destroyed in that
                // build.
                CleanupBuildCache(accessedCacheList);

                this.buildModifier.NotifyUpdated();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers get no failure signal and
                // cachedAnimator keeps its previous value.
                UnityEngine.Debug.LogException(ex);
                return;
            }
            finally
            {
                // Runs on success and failure alike, so delegates get PostBuild or Detached after
                // every PreBuild round.
                InvokePostBuild(avatarState, needsUpdateAvatar);
            }
        }

        /// <summary>
        /// Returns true only when the skeleton build reports changed topology; an unchanged
        /// skeleton without a forced update keeps the existing structure and returns false.
        /// </summary>
        private bool BuildSkeleton(Context.State.AvatarState avatarState, bool needsUpdateAvatar)
        {
            var skeleton = avatarState.GetSkeleton();
            // This is the static object.Equals, so on the first call, where _prevSkeleton is null,
            // only a null skeleton matches.
            if(Equals(_prevSkeleton, skeleton) && !needsUpdateAvatar)
            {
                return false;
            }

            var structure = SkeletonBuildUtil.Build(targetTransform, skeleton, needsUpdateAvatar, out var skeletonTopologyUpdated);
            this.skeletonStructure = structure;
            // A clone is stored as the comparison base so later changes made to the state's
            // skeleton object still show up as a difference.
            this._prevSkeleton = skeleton.CloneDeep();

            return skeletonTopologyUpdated;
        }

        /// <summary>
        /// Each entry's GameObject is overwritten every build and becomes null for parts the
        /// modifier hides.
        /// </summary>
        private void BuildParts(AccessedCacheList accessedCacheList, Context.State.AvatarState avatarState, bool skeletonTopologyUpdated, IBuildModifier buildModifier)
        {
            foreach (var partEntry in avatarState.GetPartEntries())
            {
                partEntry.GameObject = BuildPart(accessedCacheList, partEntry.PartState, skeletonTopologyUpdated, buildModifier);
            }
        }

        private GameObject BuildPart(AccessedCacheList accessedCacheList, Context.State.IPartState part, bool skeletonTopologyUpdated, IBuildModifier buildModifier)
        {
            // The modifier decides per build whether the part exists; a hidden part is not marked
            // as accessed, so its cached objects are destroyed at cleanup.
            if (!buildModifier.ModifyExistence(part.Marker, part.GetIsDummyPart()))
            {
                return null;
            }
            
            return PartBuildUtil.Build(buildCache, accessedCacheList, shaderLibrary, targetTransform, part, skeletonStructure, skeletonTopologyUpdated, buildModifier);
        }

        /// <summary>
        /// needsUpdateAvatar and the state captured by CleanupAnimator decide whether the Unity
        /// avatar is rebuilt and how the controller state comes back.
        /// </summary>
        private Animator BuildAnimator(Context.State.AvatarState avatarState, bool needsUpdateAvatar, AnimatorState animatorState)
        {
            var vroidAvatar = avatarState.GetAvatar();
            var animatorController = avatarState.GetAnimatorController();

            var animator = AvatarBuildUtil.Build(
                targetTransform,
                vroidAvatar,
                skeletonStructure, 
                animatorController,
                needsUpdateAvatar,
                animatorState);
            return animator;
        }

        private AnimatorState CleanupAnimator(Context.State.AvatarState avatarState, bool needsUpdateAvatar)
        {
            return AvatarBuildUtil.Cleanup(targetTransform, needsUpdateAvatar);
        }

        private void ApplyBoneTransform(Context.State.AvatarState avatarState, bool needsUpdateAvatar)
        {
            var skeleton = avatarState.GetSkeleton();
            BoneTransformApplyUtil.Apply(skeletonStructure, skeleton, needsUpdateAvatar);
        }

        /// <summary>
        /// A null state leaves all current weights as they are; otherwise every blend shape of
        /// every cached part is written.
        /// </summary>
        private void ApplyBlendShape(Context.State.BlendShapeState blendShapeState)
        {
            if(blendShapeState == null)
            {
                return;
            }
            // Iterates all part caches still present, including parts from earlier builds, since
            // cleanup has not run yet at this point.
            foreach(var partBuildCache in buildCache.PartBuildCaches.Values)
            {
                var smr = partBuildCache.CachedSkinnedMeshRenderer;

                // Shapes are matched by the names MeshBuildUtil gave the frames. Example: a mesh
                // with shapes A and B and Weights {A: 80} ends with A at 80 and B at 0.
                for(int i = 0 ; i < smr.sharedMesh.blendShapeCount ; i++)
                {
                    var name = smr.sharedMesh.GetBlendShapeName(i);
                    if(blendShapeState.Weights.TryGetValue(name, out var weight))
                    {
                        smr.SetBlendShapeWeight(i, weight);
                    }
                    else
                    {
                        // Shapes absent from the state are reset to zero rather than left at an
                        // old weight.
                        smr.SetBlendShapeWeight(i, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Cleanup with true destroys the animator's avatar first; the predicate accepts every
        /// child, so the whole subtree goes.
        /// </summary>
        private void CleanupTargetTransform()
        {
            AvatarBuildUtil.Cleanup(targetTransform, true);
            TransformUtil.DestroyImmediateAllComponents(targetTransform);
            TransformUtil.DestroyImmediateAllChildren(targetTransform, x => true);
        }

        /// <summary>
        /// Returns null when no skeleton has been built or it has no root bone, otherwise the root
        /// bone's transform.
        /// </summary>
        private static Transform GetTransformForSkeletonStructure(SkeletonStructure skeletonStructure)
        {
            if (skeletonStructure == null)
            {
                return null;
            }
            
            var rootBone = skeletonStructure.RootBoneInfo;

            if (rootBone == null)
            {
                return null;
            }

            return rootBone.Transform;
        }

        /// <summary>
        /// Keys are copied with ToArray because entries are removed while looping. Materials and
        /// meshes go before parts, and parts get a DetachedEventArgs with the avatar root and root
        /// bone so their delegates can undo their attachment.
        /// </summary>
        private void CleanupBuildCache(AccessedCacheList accessedCacheList)
        {
            foreach(var key in buildCache.MaterialBuildCaches.Keys.ToArray())
            {
                if(!accessedCacheList.MaterialBuildCaches.Contains(key))
                {
                    buildCache.MaterialBuildCaches[key].Destroy();
                    buildCache.MaterialBuildCaches.Remove(key);
                }
            }

            foreach(var key in buildCache.MeshBuildCaches.Keys.ToArray())
            {
                if(!accessedCacheList.MeshBuildCaches.Contains(key))
                {
                    buildCache.MeshBuildCaches[key].Destroy();
                    buildCache.MeshBuildCaches.Remove(key);
                }
            }

            foreach(var key in buildCache.PartBuildCaches.Keys.ToArray())
            {
                if(!accessedCacheList.PartBuildCaches.Contains(key))
                {
                    buildCache.PartBuildCaches[key].Destroy(new DetachedEventArgs()
                    {
                        AvatarRoot = targetTransform,
                        RootBone = skeletonStructure.RootBoneInfo.Transform,
                    });
                    buildCache.PartBuildCaches.Remove(key);
                }
            }
        }

        /// <summary>
        /// Exceptions are logged per delegate so one failing delegate does not stop the others or
        /// the build; boneUpdating carries needsUpdateAvatar.
        /// </summary>
        private void InvokePreBuild(Context.State.AvatarState avatarState, bool boneUpdating)
        {
            foreach (var partBuildCache in buildCache.PartBuildCaches.Values)
            {
                foreach (var attachmentDelegate in partBuildCache.AttachmentDelegates)
                {
                    try
                    {
                        attachmentDelegate.PreBuild(new PreBuildEventArgs()
                        {
                            AvatarRoot = targetTransform,
                            RootBone = skeletonStructure.RootBoneInfo.Transform,
                            BoneUpdating = boneUpdating,
                            TargetObject = partBuildCache.CachedGameObject,
                        });
                    }
                    catch (Exception ex)
                    {
                        UnityEngine.Debug.LogException(ex);
                    }
                }
            }
        }

        private void InvokePostBuild(Context.State.AvatarState avatarState, bool boneUpdating)
        {
            foreach (var partBuildCache in buildCache.PartBuildCaches.Values)
            {
                // Parts whose delegates are disabled get Detached with empty arguments instead of
                // PostBuild, and nothing further in this round.
                if (partBuildCache.AttachmentDelegateIsDisabled)
                {
                    foreach (var attachmentDelegate in partBuildCache.AttachmentDelegates)
                    {
                        try
                        {
                            attachmentDelegate.Detached(new DetachedEventArgs());
                        }
                        catch (Exception ex)
                        {
                            UnityEngine.Debug.LogException(ex);
                        }
                    }
                    continue;
                }

                foreach (var attachmentDelegate in partBuildCache.AttachmentDelegates)
                {
                    try
                    {
                        attachmentDelegate.PostBuild(new PostBuildEventArgs()
                        {
                            AvatarRoot = targetTransform,
                            RootBone = skeletonStructure.RootBoneInfo.Transform,
                            BoneUpdating = boneUpdating,
                            TargetObject = partBuildCache.CachedGameObject,
                        });
                    }
                    catch (Exception ex)
                    {
                        UnityEngine.Debug.LogException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Reports world position and rotation but local scale of the humanoid bone the animator
        /// maps.
        /// </summary>
        [Obsolete]
        public Common.Types.Transform? GetHumanoidBoneTransform(HumanBodyBones humanBoneId)
        {
            var animator = GetAnimator();
            if(animator == null)
            {
                return null;
            }
            var boneTransform = animator.GetBoneTransform(humanBoneId);
            if(boneTransform == null)
            {
                return null;
            }
            return new Common.Types.Transform(boneTransform.position, boneTransform.rotation, boneTransform.localScale);
        }

        [Obsolete]
        public Common.Types.Transform? GetBoneTransform(string boneId)
        {
            var animator = GetAnimator();
            if(animator == null)
            {
                return null;
            }
            // Searches by name below the hips bone only, so bones outside the hips subtree are not
            // found.
            var hipsBoneTransform = animator.GetBoneTransform(HumanBodyBones.Hips);
            if(hipsBoneTransform == null)
            {
                return null;
            }
            var boneTransform = TransformUtil.FindRecursive(hipsBoneTransform, boneId);
            if(boneTransform == null)
            {
                return null;
            }
            return new Common.Types.Transform(boneTransform.position, boneTransform.rotation, boneTransform.localScale);
        }

        public TransformMatrix? GetHumanoidBoneTransformMatrix(HumanBodyBones humanBoneId)
        {
            var animator = GetAnimator();
            if(animator == null)
            {
                return null;
            }

            var boneTransform = animator.GetBoneTransform(humanBoneId);
            if(boneTransform == null)
            {
                return null;
            }

            return new TransformMatrix(boneTransform.localToWorldMatrix);
        }

        /// <summary>
        /// Looks the bone up in the built skeleton structure rather than the animator, so it also
        /// serves non-humanoid bones and returns null before the first build or for unknown ids.
        /// </summary>
        public TransformMatrix? GetBoneTransformMatrix(string boneId)
        {
            var unityTransform = skeletonStructure?.GetBoneInfo(new Common.Types.ResolvedBoneId(boneId))?.Transform;
            if(unityTransform == null)
            {
                return null;
            }

            return new TransformMatrix(unityTransform.localToWorldMatrix);
        }

        /// <summary>
        /// Does nothing when there is no animator, such as before the first successful build.
        /// </summary>
        public void AnimatorTrigger(string triggerName)
        {
            var animator = GetAnimator();
            if(animator == null)
            {
                return;
            }
            animator.SetTrigger(triggerName);
        }

        public void AnimatorSetBool(string propertyName, bool value)
        {
            var animator = GetAnimator();
            if(animator == null)
            {
                return;
            }
            animator.SetBool(propertyName, value);
        }
    }
}
