/*
 * Wraps one string as a boolean path that is both leaf and root; Key returns the wrapped Value
 * unchanged.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class BoolPath
        : PrimitiveWrapper<string>
        , ILeafPath
        , IPath
        , IRootPath
        , IBoolPath
    {
        public string Key
        {
            get { return Value; }
        }

        private BoolPath()
        {
        }

        public BoolPath(string value) : base(value)
        {
        }
    }
}
