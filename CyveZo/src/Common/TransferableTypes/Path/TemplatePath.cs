/*
 * Wraps a string naming a template. It is the first half of every template content path pair and
 * is a root path only, not a leaf.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class TemplatePath
        : PrimitiveWrapper<string> 
        , IRootPath
        , IPath
    {
        private TemplatePath()
        {
        }
        
        public TemplatePath(string value) : base(value)
        {
        }
    }
}
