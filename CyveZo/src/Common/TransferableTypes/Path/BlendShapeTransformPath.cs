/*
 * Wraps one string as a blend-shape transform path that serves as both a leaf and a root path; Key
 * returns the wrapped Value.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class BlendShapeTransformPath : PrimitiveWrapper<string>, ILeafPath, IPath, IRootPath, IBlendShapeTransformPath
    {
        public string Key
        {
            get { return Value; }
        }

        private BlendShapeTransformPath()
        {
        }

        public BlendShapeTransformPath(string value) : base(value)
        {
        }
    }
}
