/*
 * Keeps one VRMSpringBone component on the avatar root in step with serialized spring bone
 * settings across rebuilds. PreBuild calls Setup(false) on an existing component and disables it.
 * PostBuild creates the component on the first build, along with collider groups on the bones it
 * finds. It enables the component unless Amplitude is below 0.01, reapplies every setting,
 * refreshes collider data only when bones are updating, and gives a new component five warm-up
 * steps. Stiffness is divided by Amplitude and capped at 4, and the hit radius is scaled by the
 * root bones' size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VRM;
using CyveZo.Common;
using CyveZo.Common.Unity;

namespace CyveZo.ModelIR.Attachment.Unity
{
    public sealed class VRMSpringBoneAttachmentDelegate : IAttachmentDelegate
    {
        private const float maxStiffness = 4.0F; // スプリングボーンの実装上、これより大きい値をStiffnessとして与えても効果はない

        public float Amplitude { get; set; }
        public bool ErrorReduction { get; set; }

        List<ColliderGroupEntry> colliderGroups;

        SerializableVRMSpringBoneAttachmentSettings settings;
        readonly string transferableId;
        /// <summary>
        /// One cached Transform per root bone name, passed by ref to FindRecursiveWithCache; the
        /// array is reallocated only when the number of names changes.
        /// </summary>
        Transform[] rootBonesCache = new Transform[] { };
        VRMSpringBone springBoneObject;
        Transform centerCache;
        /// <summary>
        /// Below 0.01 the component is disabled and its stiffness is pinned at maxStiffness.
        /// </summary>
        bool DisabledByAmplitude => (this.Amplitude < 0.01F);

        public VRMSpringBoneAttachmentDelegate(SerializableVRMSpringBoneAttachmentSettings settings, string transferableId)
        {
            this.settings = settings;
            this.transferableId = transferableId;
            this.springBoneObject = null;
        }

        public void PreBuild(PreBuildEventArgs e)
        {
            // Null before the first PostBuild, in which case there is nothing to reset.
            if (this.springBoneObject != null)
            {
                springBoneObject.Setup(false);
                springBoneObject.enabled = false;
            }
        }

        public void PostBuild(PostBuildEventArgs e)
        {
            var justCreated = (springBoneObject == null);

            if (justCreated)
            {
                CreateComponent(e.AvatarRoot.gameObject, e.RootBone);
            }

            if (this.DisabledByAmplitude)
            {
                springBoneObject.enabled = false;
            }
            else
            {
                springBoneObject.enabled = true;
            }
           
            // A component created in this call was already set up with true in CreateComponent, so
            // here it gets false; an existing one gets the BoneUpdating flag.
            springBoneObject.Setup(!justCreated && e.BoneUpdating);

            if (e.BoneUpdating)
            {
                // ボーン更新時のみ, コライダーの位置を更新
                UpdateColliderGroups();
            }

            // Settings are written on every build, so Amplitude and ErrorReduction changes made
            // between builds take effect here.
            VRMSpringBoneToComponent(this.settings, springBoneObject, e.RootBone);

            if (justCreated)
            {
                // 作成時に何回もEvaluateしてあげると最初からいい計算を行ってくれる。
                for (int i = 0; i < 5; ++i)
                {
                    // Five steps of 1/60 s simulate about 0.083 s of motion right after creation.
                    springBoneObject.Evaluate(1 / 60.0F);
                }
            }
        }

        public void Detached(DetachedEventArgs e)
        {
            DestroyComponent();
        }

        public void Dispose()
        {
            DestroyComponent();
        }

        /// <summary>
        /// A throwing Setup(false) is only logged, so the component is still cleaned up and
        /// destroyed and its reference cleared; a second call finds null and does nothing.
        /// </summary>
        private void DestroyComponent()
        {
            if (springBoneObject != null)
            {
                try
                {
                    springBoneObject.Setup(false);
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.LogWarning($" {ex}");
                }
                SerializableVRMSpringBoneAttachmentSettings.Cleanup(springBoneObject);

                UnityEngine.Object.DestroyImmediate(springBoneObject);
                springBoneObject = null;
            }
        }

        private void CreateComponent(GameObject go, Transform rootBone)
        {
            springBoneObject = go.AddComponent<VRMSpringBone>();
            Setup(springBoneObject, rootBone);
            VRMSpringBoneToComponent(this.settings, springBoneObject, rootBone);
            springBoneObject.Setup(true);
        }

        /// <summary>
        /// Runs only from CreateComponent, so the collider group list is built once per component.
        /// A group whose bone name, resolved with transferableId, matches no transform under
        /// rootBone is skipped and left out of ColliderGroups.
        /// </summary>
        private void Setup(VRMSpringBone vrmSpringBone, Transform rootBone)
        {
            colliderGroups = new List<ColliderGroupEntry>();
            foreach (var colliderGroup in settings.ColliderGroups)
            {
                var boneTransform = TransformUtil.FindRecursive(rootBone, colliderGroup.AttachedBoneName.ToResolvedAdditional(transferableId).Value);

                if (boneTransform == null)
                {
                    continue;
                }

                var vrmSpringBoneColliderGroup = boneTransform.gameObject.AddComponent<VRMSpringBoneColliderGroup>();
                colliderGroup.ToComponent(vrmSpringBoneColliderGroup);

                var colliderGroupEntry = new ColliderGroupEntry
                {
                    colliderGroupSetting = colliderGroup,
                    colliderGroup = vrmSpringBoneColliderGroup
                };

                colliderGroups.Add(colliderGroupEntry);
            }

            vrmSpringBone.ColliderGroups = colliderGroups.Select((entry) => entry.colliderGroup).ToArray();
        }

        /// <summary>
        /// Rewrites each stored setting into its existing component; it adds no groups for bones
        /// that were missing at creation.
        /// </summary>
        private void UpdateColliderGroups()
        {
            foreach (var colliderGroup in colliderGroups)
            {
                colliderGroup.colliderGroupSetting.ToComponent(colliderGroup.colliderGroup);
            }
        }

        private void VRMSpringBoneToComponent(SerializableVRMSpringBoneAttachmentSettings springBoneSettings, VRMSpringBone vrmSpringBone, Transform rootBone)
        {
            vrmSpringBone.m_comment = springBoneSettings.Comment;

            if (this.DisabledByAmplitude)
            {
                vrmSpringBone.m_stiffnessForce = maxStiffness;
            }
            else
            {
                // Stiffnessを変化量の大きさで割ることで, 相対的にStiffnessが一定になるように調整する
                vrmSpringBone.m_stiffnessForce = Mathf.Min(maxStiffness, springBoneSettings.StiffnessForce / this.Amplitude);
            }

            vrmSpringBone.m_gravityPower = springBoneSettings.GravityPower;
            vrmSpringBone.m_gravityDir = springBoneSettings.GravityDir;
            vrmSpringBone.m_dragForce = springBoneSettings.DragForce;

            // With ErrorReduction the center is the transform named Root instead of the settings'
            // CenterId; both lookups share centerCache.
            vrmSpringBone.m_center = this.ErrorReduction ? TransformUtil.FindRecursiveWithCache(rootBone, "Root", ref this.centerCache) :
                TransformUtil.FindRecursiveWithCache(rootBone, springBoneSettings.CenterId, ref this.centerCache);

            if (rootBonesCache.Length != springBoneSettings.RootBonesId.Length)
            {
                rootBonesCache = new Transform[springBoneSettings.RootBonesId.Length];
            }

            // Index i ties each name to its cache slot, so slot order follows RootBonesId order.
            vrmSpringBone.RootBones = springBoneSettings.RootBonesId.Select((name, i) =>
                TransformUtil.FindRecursiveWithCache(rootBone, name.ToResolvedAdditional(this.transferableId).Value, ref this.rootBonesCache[i])).ToList();

            // スケールが1のときは, hitRadiusに設定した値が半径として使用されるが, スケールが小さくなるほど, 半径が0に近づく.
            // つまり, hitRadiusの値に応じてスケールを上げるほど, hitRadiusの変化を小さくできる.
            // スケールを透過的に扱うため, 以下の式でキャリブレーションを行う.
            var avgBoneScale = 1.0F;

            // With no root bones the scale stays 1, and HitRadius is used unchanged.
            if (vrmSpringBone.RootBones.Count > 0)
            {
                var avgBoneLossyScale = 
                    vrmSpringBone.RootBones.Aggregate(Vector3.zero,
                        (lossyScale, bone) => lossyScale + bone.lossyScale) / vrmSpringBone.RootBones.Count;

                // Geometric mean of the averaged lossy scale; e.g. (0.5, 0.5, 0.5) gives 0.5 and
                // (2, 1, 0.5) gives 1.
                avgBoneScale = Mathf.Pow(avgBoneLossyScale.x * avgBoneLossyScale.y * avgBoneLossyScale.z, 1.0F / 3.0F);

                if (avgBoneScale < 1.0F)
                {
                    // Scales below 1 are remapped by 2^(10s-10), so 0.9 gives 0.5 and 0.5 gives
                    // 0.03125, and Epsilon keeps the result above zero. Scales of 1 or more pass
                    // through, so 2 doubles the radius.
                    avgBoneScale =
                        Mathf.Max(Mathf.Pow(2.0F, 10.0F * avgBoneScale - 10.0F), Mathf.Epsilon);
                }
            }


            vrmSpringBone.m_hitRadius = springBoneSettings.HitRadius * avgBoneScale;
        }


        /// <summary>
        /// Pairs each settings entry with the component built from it, so UpdateColliderGroups can
        /// rewrite that component later.
        /// </summary>
        private class ColliderGroupEntry
        {
            public SerializableVRMSpringBoneColliderGroup colliderGroupSetting;
            public VRMSpringBoneColliderGroup colliderGroup;
        }
    }
}
