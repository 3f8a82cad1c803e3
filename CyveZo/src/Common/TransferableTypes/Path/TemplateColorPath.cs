/*
 * Pairs a TemplatePath with a ColorPath. TemplateContentPathBase supplies equality and hashing;
 * this class only fixes the element type.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class TemplateColorPath
        : TemplateContentPathBase<ColorPath>
        , IColorPath
        , IPath
    {
        public TemplateColorPath(TemplatePath templatePath, ColorPath editableElementPath)
            : base(templatePath, editableElementPath)
        {
        }
    }
}
