/*
 * Pairs a TemplatePath with an ImagePath. TemplateContentPathBase supplies equality and hashing;
 * this class only fixes the element type.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class TemplateImagePath
        : TemplateContentPathBase<ImagePath>
        , IImagePath
        , IPath
    {
        public TemplateImagePath(TemplatePath templatePath, ImagePath editableElementPath)
            : base(templatePath, editableElementPath)
        {
        }
    }
}
