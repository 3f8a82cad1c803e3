/*
 * Fetches the hair width curve of a brush or procedural hair group. The group's hair parameter set
 * names a curve id, which is looked up in the common curve table of the transferable named in the
 * path. The curve's value is returned.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using Curve = CyveZo.Common.Types.Curve;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairGroupCurveQuery : ISyncQuery<Curve>
    {
        private readonly IHairGroupPath hairGroupPath;

        public GetHairGroupCurveQuery(IHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }

        public Curve Execute(Model model)
        {
            var hairGroup = model.GetHairGroup(hairGroupPath);
            string curveId;

            // Brush and procedural groups keep the width curve id in the same field of differently
            // typed parameter sets, so each type is unwrapped separately.
            switch (hairGroup)
            {
                case BrushHairGroup brush:
                {
                    curveId = brush.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                }
                case ProceduralHairGroup procedural:
                {
                    curveId = procedural.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;
                }
                default:
                {
                    // Any other hair group type throws, since no curve id can be read from it.
                    throw new Exception();
                }
            }

            var common = model
                .Transferables[hairGroupPath.TransferableId]
                .Collection.Common;
            return common.Curves[curveId].Value;
        }
    }
}
