namespace CyveZo.Common.TransferableTypes.Path
{
    /// <summary>
    /// Any key that addresses an editable value of a transferable group.
    /// </summary>
    public interface IPath
    {
    }

    /// <summary>
    /// A path that stands alone, without a template in front of it.
    /// </summary>
    public interface IRootPath : IPath
    {
    }

    /// <summary>
    /// A path that names one element; Key is the element's id.
    /// </summary>
    public interface ILeafPath : IPath
    {
        string Key { get; }
    }

    public interface IBoolPath : IPath
    {
    }

    public interface IFloatPath : IPath
    {
    }

    public interface IColorPath : IPath
    {
    }

    public interface IImagePath : IPath
    {
    }

    public interface IBoneTransformPath : IPath
    {
    }

    public interface IBlendShapeTransformPath : IPath
    {
    }
}
