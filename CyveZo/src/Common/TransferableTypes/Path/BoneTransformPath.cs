/*
 * Wraps one string as a bone transform path that serves as both a leaf and a root path; Key just
 * returns the wrapped Value.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class BoneTransformPath
        : PrimitiveWrapper<string>
        , ILeafPath
        , IPath
        , IRootPath
        , IBoneTransformPath
    {
        public string Key
        {
            get { return Value; }
        }

        private BoneTransformPath()
        {
        }

        public BoneTransformPath(string value) : base(value)
        {
        }
    }
}
