/*
 * Wraps one string as a color path that is both a leaf and a root path; Key returns the wrapped
 * Value unchanged.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class ColorPath
        : PrimitiveWrapper<string>
        , ILeafPath
        , IPath
        , IRootPath
        , IColorPath
    {
        public string Key
        {
            get { return Value; }
        }

        private ColorPath()
        {
        }

        public ColorPath(string value) : base(value)
        {
        }
    }
}
