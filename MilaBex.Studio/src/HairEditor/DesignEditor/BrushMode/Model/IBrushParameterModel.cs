/*
 * Creates a StrokeHairParameter for a given brush hair group path.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.DesignEditor.BrushMode.Model
{
    public interface IBrushParameterModel
    {
        StrokeHairParameter CreateStrokeHairParameter(BrushHairGroupPath hairGroupPath);
    }
}
