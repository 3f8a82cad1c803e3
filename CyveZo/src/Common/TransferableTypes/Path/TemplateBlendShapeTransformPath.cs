/*
 * Pairs a TemplatePath with a BlendShapeTransformPath. Equality and hashing come from
 * TemplateContentPathBase; this class only fixes the element type.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class TemplateBlendShapeTransformPath
        : TemplateContentPathBase<BlendShapeTransformPath>
        , IBlendShapeTransformPath
        , IPath
    {
        public TemplateBlendShapeTransformPath(TemplatePath templatePath, BlendShapeTransformPath editableElementPath)
            : base(templatePath, editableElementPath)
        {
        }
    }
}
