/*
 * Builds a new hair bone group, with its own generated skeleton, from the selected strands of one
 * transferable. Fresh ids are made for the group and its skeleton, and the usable strands are
 * resolved and filtered into axis hints. A group with fixed default spring parameters is passed to
 * GenerateJointsAutomatically. The resulting skeleton and group are then added to the collection's
 * Addition data. Nothing is added when no selected strand is usable.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Protobuf;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class CreateHairBoneGroupCommand
         : EasyTransferableModificationSyncCommandBase
    {
        private readonly IHairStrandPath[] hairStrandPaths;
        private readonly HairBoneGenerationUtil.ParameterGenerationInfo parameterGenerationInfo;
        private readonly LocalizedString name;


        public CreateHairBoneGroupCommand(
            IEnumerable<IHairStrandPath> hairStrandPaths,
            HairBoneGenerationUtil.ParameterGenerationInfo parameterGenerationInfo,            
            LocalizedString name)
            : base(GetTransferableId(hairStrandPaths), true)
        {
            this.hairStrandPaths = hairStrandPaths.ToArray();            
            this.parameterGenerationInfo = parameterGenerationInfo;
            this.name = name;
        }


        /// <summary>
        /// Throws unless all paths share exactly one TransferableId, so an empty selection or
        /// strands from two transferables fail when the command is constructed.
        /// </summary>
        private static string GetTransferableId(IEnumerable<IHairStrandPath> hairStrandPaths)
        {
            var ids = hairStrandPaths.Select(h => h.TransferableId).Distinct().ToArray();
            if (ids.Length != 1) throw new System.ArgumentException(nameof(hairStrandPaths));
            return ids[0];
        }
                        
        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            // Format N gives 32 hex digits without hyphens. Both ids are new on every call, even
            // when the method returns false below.
            var newBoneGroupId = System.Guid.NewGuid().ToString("N");

            var newSkeletonId = System.Guid.NewGuid().ToString("N");


            // Strands whose group or strand does not resolve, or that have fewer than two control
            // points, are dropped here only for joint generation.
            var axisHintHairs = hairStrandPaths.Select(p =>               
                new HairBoneGenerationUtil.AxisHintHair(model.GetHairGroup(p.HairGroupPath), model.GetHairStrand(p)))
                .Where(x => x.hairStrand != null && x.hairGroup != null)
                .Where(x => x.hairStrand.ControlPoints.Count > 1)
                .ToList();
            //毛が一本も選択されていない場合、キャンセル
            if(!axisHintHairs.Any())
            {
                return false;
            }

            //選択された毛に対して以下のパラメータにより新しいHairBoneGroupを形成する
            var specificCollection = model.Transferables[transferableId].Collection;
            // HairIds and AxisHintHairIds take every selected strand id, including strands
            // filtered out above. For example, three selected strands where one has a single point
            // give three ids but only two hints.
            HairBoneGroup newHairBoneGroup = new HairBoneGroup()
            {
                Id = newBoneGroupId,
                Name = new LocalizedString(name),
                AdditionalSkeletonId = newSkeletonId,
                HairIds = hairStrandPaths.Select(p => p.HairStrandId).ToList(),
                AxisHintHairIds = hairStrandPaths.Select(p => p.HairStrandId).ToList(),
                BoneCount = 4,                
                SpringRootRate = 0.25f,                
                VRMSpringBoneStiffness = 0.4f,
                VRMSpringBoneGravity = 0f,
                VRMSpringBoneColliderRadius = 0.01f,
                WeightAnchorPoints = new List<UnityEngine.Vector3>(),
            };
            // The root bone id and Manual mode are fixed, the same values the axis-hint command
            // uses.
            var rootBoneId = new UnresolvedBoneId("J_Bip_C_Head");
            HairBoneGenerationUtil.HairBoneGenerateMode mode = HairBoneGenerationUtil.HairBoneGenerateMode.Manual;

            HairBoneGenerationUtil.GenerateJointsAutomatically(
                newHairBoneGroup, rootBoneId, mode, axisHintHairs, newBoneGroupId, parameterGenerationInfo, out UnresolvedSkeleton unresolvedSkeleton);
            // The skeleton is stored under newSkeletonId, which the group already carries as
            // AdditionalSkeletonId, so the two stay linked.
            specificCollection.Addition.Skeleton.Skeletons.Add(newSkeletonId, unresolvedSkeleton);
            // The group is keyed by its own Id, the same value passed to
            // GenerateJointsAutomatically above.
            specificCollection.Addition.Hair.HairBoneGroups.AddLast(newHairBoneGroup.Id, newHairBoneGroup);


            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} (hairStrandPaths: {hairStrandPaths})";
        }
    }
}
