/*
 * Finds the hair-width curve attached to a hair strand. The strand is fetched by path, and its
 * width-curve id is read from the brush or procedural parameter set, depending on the strand's
 * runtime type. That id is then resolved in the curve table of the transferable the path names.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using Curve = CyveZo.Common.Types.Curve;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairStrandCurveQuery : ISyncQuery<Curve>
    {
        private readonly IHairStrandPath hairStrandPath;
        
        public GetHairStrandCurveQuery(IHairStrandPath hairStrandPath)
        {
            this.hairStrandPath = hairStrandPath;
        }
        
        public Curve Execute(Model model)
        {
            var hairStrand = model.GetHairStrand(hairStrandPath);
            string hairWidthCurveId;
            switch (hairStrand)
            {
                case BrushHair brushHair:
                    hairWidthCurveId = brushHair.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;

                case ProceduralHair proceduralHair:
                    hairWidthCurveId = proceduralHair.ParameterSet.HairParameterSet.HairWidthCurveId;
                    break;

                default:
                    // Only BrushHair and ProceduralHair carry a width-curve id, so any other
                    // strand type throws.
                    throw new System.Exception();
            }

            // A strand with no width curve gives null instead of a curve lookup.
            if (hairWidthCurveId is null) return null;

            return model.Transferables[hairStrandPath.TransferableId].Collection.Common.Curves[hairWidthCurveId]
                         .Value;
        }
    }
}
