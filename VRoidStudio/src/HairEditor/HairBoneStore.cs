/*
 * Serializable data describing hair bone groups: a root bone name plus groups, each listing hair
 * ids, joints, weight anchor points, axis-hint hair ids, a bone count and physics settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    [Serializable]
    class HairBoneStore
    {
        public string RootBoneName;
        public List<HairBoneGroupStore> Groups = new List<HairBoneGroupStore>();
    }

    [Serializable]
    class HairBoneGroupStore
    {
        public string Id;
        public string DisplayName;
        public List<string> Hairs = new List<string>();

        public List<JointStore> Joints = new List<JointStore>();
        public List<Vector3> WeightAnchorPoints = new List<Vector3>();
        public List<string> AxisHintHairIds = new List<string>();
        public string RootBoneName;

        public int BoneCount;
        public float SpringRootRate;
        public float VRMStiffness;
        public float VRMGravity;
        public float VRMColliderRadius;

        public bool autoGrouping;

        /// <summary>
        /// Copies each list into a new list, so adding or removing entries on the clone leaves the
        /// original untouched; JointStore entries are carried over by the list constructor rather
        /// than cloned one by one.
        /// </summary>
        public HairBoneGroupStore CloneDeep()
        {
            var store = new HairBoneGroupStore();
            store.Id = Id;
            store.DisplayName = DisplayName;
            store.Hairs = Hairs.Select(h => h).ToList();
            store.Joints = new List<JointStore>(Joints);
            store.WeightAnchorPoints = new List<Vector3>(WeightAnchorPoints);
            store.AxisHintHairIds = AxisHintHairIds.Select(h => h).ToList();
            store.RootBoneName = RootBoneName;
            store.BoneCount = BoneCount;
            store.SpringRootRate = SpringRootRate;
            store.VRMStiffness = VRMStiffness;
            store.VRMGravity = VRMGravity;
            store.VRMColliderRadius = VRMColliderRadius;

            return store;
        }
    }

}
