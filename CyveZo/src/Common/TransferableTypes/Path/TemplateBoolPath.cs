/*
 * Pairs a TemplatePath with a BoolPath. Unlike its siblings it is not sealed, but subclasses never
 * equal it.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public class TemplateBoolPath
        : TemplateContentPathBase<BoolPath>
        , IBoolPath
        , IPath
    {
        public TemplateBoolPath(TemplatePath templatePath, BoolPath editableElementPath)
            : base(templatePath, editableElementPath)
        {
        }
    }
}
