/*
 * Lowers the bone count of the avatar's hair parts by a strength percentage and regenerates their
 * hair joints. Init clones the original model as a reference and records the largest bone count of
 * any hair skeleton. Each change of HairReductionStrength caps every hair bone group against that
 * maximum and rebuilds its skeleton on the active model. It then forces an avatar update,
 * refreshes the triangle, vertex and bone totals on the view model, and notifies MeshReduction.
 * SaveSettings and LoadSettings carry the strength across instances through a static field.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.PhotoBooth;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using VRoidStudio.Application;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;

namespace VRoidStudio.PhotoBooth
{
    class HairBoneReduction: BindableBase
    {
        readonly PhotoBoothViewModel _photoBoothViewModel;
        readonly MeshReduction _meshReduction;

        /// <summary>
        /// Deep clone of the original context's active model. It is the untouched source for
        /// restoring bones and for each group's original bone count.
        /// </summary>
        private Model originalModel;
        /// <summary>
        /// Largest bone count of any single hair skeleton across all hair types. It stays 0 when
        /// the model has no hair parts.
        /// </summary>
        private int _maxHairBoneCount;


        private ViewModel V1PhotoBooth => _photoBoothViewModel.V1PhotoBooth;

        public HairBoneReduction(PhotoBoothViewModel photoBoothViewModel, MeshReduction meshReduction)
        {
            _photoBoothViewModel = photoBoothViewModel;
            _meshReduction = meshReduction;

            Init();
        }

        public void Init()
        {
            InitHairs();
        }

        private void InitHairs()
        {
            originalModel = V1PhotoBooth.GetOriginalContext().ActiveModel.CloneSpecificDeep();
            _maxHairBoneCount = 0;

            // Types without a transferable id are skipped, and the maximum covers every hair bone
            // group's additional skeleton. For example, groups of 4 and 7 bones record 7.
            foreach (string currentHairTransferableType in MeshReduction.s_hairTransferableTypes)
            {
                string modelTransferableId = originalModel.GetTransferableIdOfType(currentHairTransferableType);

                if (modelTransferableId == null)
                {
                    continue;
                }

                Transferable transferable = originalModel.Transferables[modelTransferableId];

                // ヘアボーン数
                foreach (HairBoneGroup hairBoneGroup in transferable.Collection.Addition.Hair.HairBoneGroups.Values)
                {
                    UnresolvedSkeleton unresolvedSkeleton = transferable.Collection.Addition.Skeleton.Skeletons[hairBoneGroup.AdditionalSkeletonId];

                    _maxHairBoneCount = Mathf.Max(_maxHairBoneCount, unresolvedSkeleton.CountBones());
                }
            }
        }

        /// <summary>
        /// Static, so the saved strength is shared by every instance and outlives the one that
        /// saved it.
        /// </summary>
        private static int _hairReductionStrengthTmp;

        public void SaveSettings()
        {
            _hairReductionStrengthTmp = HairReductionStrength;
        }

        public void LoadSettings()
        {
            // Init runs first so the reference model and maximum are snapshotted again before the
            // strength is reapplied. The setter rebuilds only if the restored value differs from
            // the current one.
            Init();
            HairReductionStrength = _hairReductionStrengthTmp;
        }

        private void ResetSettings()
        {
            // Goes through the property, so bones are rebuilt only when the strength was not
            // already 0.
            HairReductionStrength = 0;
        }

        public void Reset()
        {
            ResetSettings();
        }

        private void UpdateComposition()
        {
            // Totals are measured on the model returned by RebuildReference and copied field by
            // field onto the view model's Composition. A single notification for Composition
            // follows.
            var prevModel = _meshReduction.RebuildReference();
            var composition = AvatarComposition.GetModelComposition(prevModel);
            _photoBoothViewModel.Composition.Triangles = composition.Triangles;
            _photoBoothViewModel.Composition.Vertices = composition.Vertices;
            _photoBoothViewModel.Composition.Bones = composition.Bones;
            _photoBoothViewModel.OnPropertyChanged(nameof(_photoBoothViewModel.Composition));
        }

        private void UpdateBoneCount()
        {
            // Strength is a percentage turned into a remaining fraction. Strength 25 gives t =
            // 0.75, and with a maximum of 12 the cast truncates 9.0 to 9. Mathf.Lerp clamps its
            // factor, so strengths above 100 give 0 bones and negative ones keep all.
            float t = Mathf.Lerp(1f, 0f, (float)_hairReductionStrength / 100f);
            int boneCount = (int)(_maxHairBoneCount * t);

            Model curModel = V1PhotoBooth.Context.ActiveModel;
            foreach (string currentHairTransferableType in MeshReduction.s_hairTransferableTypes)
            {
                string modelTransferableId = curModel.GetTransferableIdOfType(currentHairTransferableType);

                if (modelTransferableId == null)
                {
                    continue;
                }

                Transferable currentTransferable = curModel.Transferables[modelTransferableId];
                Transferable originalTransferable = originalModel.Transferables[modelTransferableId];

                // When nothing is removed (strength 0 or below, or a maximum of 0), groups and
                // skeleton are replaced by fresh clones of the original. This undoes earlier
                // reductions.
                if (boneCount == _maxHairBoneCount)
                {
                    currentTransferable.Collection.Addition.Hair.HairBoneGroups = originalTransferable.Collection.Addition.Hair.CloneSpecificDeep().HairBoneGroups;
                    currentTransferable.Collection.Addition.Skeleton = originalTransferable.Collection.Addition.Skeleton.CloneSpecificDeep();
                }
                else
                {
                    // Maps each strand id to an axis hint built from the strand and its group
                    // body. ToDictionary throws if two strands share an id.
                    Dictionary<string, HairBoneGenerationUtil.AxisHintHair> hairStrandDictionary = currentTransferable.Collection.Addition.Hair.HairGroups.Values
                        .SelectMany(hairGroup => hairGroup.Body.HairStrands.Select(h => new HairBoneGenerationUtil.AxisHintHair(hairGroup.Body, h)))
                        .ToDictionary(axisHintHair => axisHintHair.hairStrand.Id);

                    foreach (HairBoneGroup hairBoneGroup in currentTransferable.Collection.Addition.Hair.HairBoneGroups.Values)
                    {
                        HairBoneGroup originalHairBoneGroup = originalTransferable.Collection.Addition.Hair.HairBoneGroups[hairBoneGroup.Id];
                        HairBoneGroup modifiedHairBoneGroup = hairBoneGroup;
                        // A group never gains bones: an original count of 5 with a target of 9
                        // stays 5, while 12 drops to 9. The count comes from the snapshot, so
                        // repeated changes start from the unreduced value.
                        modifiedHairBoneGroup.BoneCount = Mathf.Min(originalHairBoneGroup.BoneCount, boneCount);

                        // Hint ids with no matching strand in the current hair groups are dropped
                        // instead of failing the lookup.
                        var axisHintHairs = hairBoneGroup.AxisHintHairIds
                            .Where(hairId => hairStrandDictionary.ContainsKey(hairId))
                            .Select(hairId => hairStrandDictionary[hairId])
                            ;

                        HairBoneGenerationUtil.ParameterGenerationInfo info = V1PhotoBooth.GetParameterGenerationInfo();

                        const string HeadBoneName = "J_Bip_C_Head";
                        UnresolvedSkeleton unresolvedSkeleton;

                        // Joints are regenerated with the head bone as root in Inherit mode. The
                        // result replaces the skeleton stored under the group's additional
                        // skeleton id.
                        HairBoneGenerationUtil.GenerateJointsAutomatically(modifiedHairBoneGroup, new UnresolvedBoneId(HeadBoneName),
                            HairBoneGenerationUtil.HairBoneGenerateMode.Inherit, axisHintHairs, modifiedHairBoneGroup.Id, info, out unresolvedSkeleton);

                        currentTransferable.Collection.Addition.Skeleton.Skeletons[modifiedHairBoneGroup.AdditionalSkeletonId] = unresolvedSkeleton;
                    }
                }
            }

            // 更新しないとボーンに表示が反映されない
            V1PhotoBooth.Context.MarkNeedsUpdate(true, false);
            // Runs the avatar update within this call, so the rebuilt bones are in place before
            // the setter measures the composition.
            V1PhotoBooth.DangerouslyRunAvatarUpdateSynchronously();
        }

        public void UpdateBone()
        {
            UpdateBoneCount();
        }

        private int _hairReductionStrength;
        public int HairReductionStrength
        {
            get => _hairReductionStrength;
            set
            {
                // An unchanged value returns early, skipping the bone rebuild and the composition
                // refresh.
                if (_hairReductionStrength == value)
                {
                    return;
                }

                _hairReductionStrength = value;
                // Bones are rebuilt before the composition is read so the totals include them.
                // MeshReduction is notified last, after the view model already shows the new
                // totals.
                UpdateBone();
                UpdateComposition();
                OnPropertyChanged(nameof(HairReductionStrength));
                _meshReduction.TriggerOptimizationParameterUpdated();
            }
        }
    }
}
