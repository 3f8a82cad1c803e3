/*
 * Wraps one string as an image path that is both a root and a leaf path; Key returns the wrapped
 * Value unchanged.
 */
namespace CyveZo.Common.TransferableTypes.Path
{
    public sealed class ImagePath
        : PrimitiveWrapper<string>
        , IRootPath
        , IPath
        , ILeafPath
        , IImagePath
    {
        public string Key
        {
            get { return Value; }
        }

        private ImagePath()
        {
        }

        public ImagePath(string value) : base(value)
        {
        }
    }
}
