/*
 * Wraps one string as a float path that is both a leaf and a root path; Key returns the wrapped
 * Value unchanged.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class FloatPath
        : PrimitiveWrapper<string>
        , ILeafPath
        , IPath
        , IRootPath
        , IFloatPath
    {
        public string Key
        {
            get { return Value; }
        }

        private FloatPath()
        {
        }

        public FloatPath(string value) : base(value)
        {
        }
    }
}
