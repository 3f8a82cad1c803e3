/*
 * Pairs a TemplatePath with a FloatPath. TemplateContentPathBase supplies equality and hashing;
 * this class only fixes the element type.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class TemplateFloatPath
        : TemplateContentPathBase<FloatPath>
        , IFloatPath
        , IPath
    {
        public TemplateFloatPath(TemplatePath templatePath, FloatPath editableElementPath)
            : base(templatePath, editableElementPath)
        {
        }
    }
}
