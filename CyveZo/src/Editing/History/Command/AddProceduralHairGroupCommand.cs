/*
 * Adds a procedural hair group to one transferable, in the same way as the brush variant but with
 * the procedural default parameter set and the model's procedural add. Two fresh hex GUIDs are
 * made. One names a new curve, which is stored in the transferable's common collection and
 * referenced from the parameter set. The other becomes the new group's id when the model creates
 * the group with the given transform, name and guide.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using Curve = CyveZo.Common.SpecificTypes.Curve;

namespace CyveZo.Editing.History.Command
{
    public sealed class AddProceduralHairGroupCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly string transformId;
        private readonly LocalizedString name;
        private readonly SharedHairMaterialPath materialId;
        private readonly Guide guide;

        public AddProceduralHairGroupCommand(string transferableId, string transformId, LocalizedString name, SharedHairMaterialPath materialId,
            Guide guide) : base(transferableId, true)
        {
            this.transformId = transformId;
            this.name = name;
            this.materialId = materialId;
            this.guide = guide;
        }

        protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo,
            Model model, Common.TransferableTypes.Transferable transferable)
        {
            // Format "N" gives 32 hex digits with no hyphens. The curve id must match in both the
            // parameter set and the stored curve.
            var hairCurveId = Guid.NewGuid().ToString("N");
            var hairBoneGroupId = Guid.NewGuid().ToString("N");
            var parameterSet = HairDefaultUtil.ProceduralHairGroupParameterSet(materialId.GetHairMaterialReference(),
                hairCurveId);
            
            // Five control points starting at (0, 0.2375), peaking at 0.6875 around x = 0.51 and
            // ending at (1, 0), with the same MaxDivision and MinDistance as the brush group
            // curve.
            var curve = new Curve
            {
                Id = hairCurveId,
                Name = new LocalizedString {LocalizationKey = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Fluffy"},
                Value = new Common.Types.Curve
                {
                    RawControlPoints = new[]
                    {
                        new UnityEngine.Vector2(0f, 0.2375f),
                        new UnityEngine.Vector2(0.2011494f, 0.55f),
                        new UnityEngine.Vector2(0.5114943f, 0.6875f),
                        new UnityEngine.Vector2(0.7873563f, 0.3875f),
                        new UnityEngine.Vector2(1f, 0f),
                    },
                    MaxDivision = 100,
                    MinDistance = 0.01f,
                }
            };
            // Stored before the group is added, so the curve the parameter set points to already
            // exists when the model builds the group.
            transferable.Collection.Common.AddCurve(curve);

            // Each run creates a new group id and a new curve, so repeated runs never reuse either
            // one.
            model.AddProceduralHairGroup(transferableId, hairBoneGroupId, transformId, name, parameterSet, guide);
            return true;
        }

        /// <summary>
        /// Only the runtime type and transferable id appear in the text.
        /// </summary>
        public override string ToString() => $"{GetType()} (transferableId: {transferableId})";
    }
}
