/*
 * Regenerates the bones of an existing hair bone group, using a new set of selected strands as
 * axis hints. The constructor requires every path to share one transferable and stores a copy of
 * the paths. ModifyTransferable then resolves each path through the model and keeps the usable
 * strands. It overwrites the group's hint ids, regenerates joints from a fixed root bone in Manual
 * mode, and replaces the group's skeleton entry. It returns false when no strand is usable.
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
    public sealed class CreateHairBoneAxisHintCommand
        : EasyTransferableModificationSyncCommandBase
    {
        private readonly IHairStrandPath[] _hairStrandPaths;
        private readonly HairBoneGenerationUtil.ParameterGenerationInfo _parameterGenerationInfo;
        private readonly HairBoneGroupPath _selectedBoneGroupPath;


        public CreateHairBoneAxisHintCommand(
            IEnumerable<IHairStrandPath> hairStrandPaths,
            HairBoneGenerationUtil.ParameterGenerationInfo parameterGenerationInfo,            
            HairBoneGroupPath selectedBoneGroupPath)
            : base(GetTransferableId(hairStrandPaths), true)
        {
            // ToArray stores a separate array, so later changes to the caller's sequence do not
            // alter what the command uses.
            _hairStrandPaths = hairStrandPaths.ToArray();            
            _parameterGenerationInfo = parameterGenerationInfo;
            _selectedBoneGroupPath = selectedBoneGroupPath;
        }


        /// <summary>
        /// The count of distinct ids decides the outcome. Paths from transferables a, a and b give
        /// two ids and throw. An empty sequence gives zero ids and also throws, so a constructed
        /// command targets exactly one transferable.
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
            var boneGroupId = _selectedBoneGroupPath.BoneGroupId;
            // The collection is looked up from the model by the base's transferableId rather than
            // through the transferable parameter.
            var specificCollection = model.Transferables[transferableId].Collection;


            var boneGroup = specificCollection.Addition.Hair.HairBoneGroups[boneGroupId];            


            var rootBoneId = new UnresolvedBoneId("J_Bip_C_Head");            
            HairBoneGenerationUtil.HairBoneGenerateMode mode = HairBoneGenerationUtil.HairBoneGenerateMode.Manual;


            // A strand is kept only if both its group and its strand resolve and it has at least
            // two control points. For example, of three paths where one strand has a single point,
            // two hints remain.
            var axisHintHairs = _hairStrandPaths.Select(p =>               
                new HairBoneGenerationUtil.AxisHintHair(model.GetHairGroup(p.HairGroupPath), model.GetHairStrand(p)))
                .Where(x => x.hairStrand != null && x.hairGroup != null)
                .Where(x => x.hairStrand.ControlPoints.Count > 1)
                .ToList();
            //毛が一本も選択されていない場合、キャンセル
            if(!axisHintHairs.Any())
            {
                return false;
            }
            // Every selected strand id is recorded as a hint, including strands that the filter
            // above drops.
            boneGroup.AxisHintHairIds = _hairStrandPaths.Select(p => p.HairStrandId).ToList();

            HairBoneGenerationUtil.GenerateJointsAutomatically(
                boneGroup, rootBoneId, mode, axisHintHairs, boneGroupId, _parameterGenerationInfo, out UnresolvedSkeleton unresolvedSkeleton);
            // Indexer assignment replaces the skeleton stored under the group's existing
            // AdditionalSkeletonId, so the group keeps the same skeleton id.
            specificCollection.Addition.Skeleton.Skeletons[boneGroup.AdditionalSkeletonId] = unresolvedSkeleton;


            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} (hairStrandPaths: {_hairStrandPaths})";
        }
    }
}
