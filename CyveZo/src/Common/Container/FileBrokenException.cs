/*
 * Container exception raised when a required archive entry is missing.
 */
namespace CyveZo.Common.Container
{
    public sealed class FileBrokenException : ContainerException
    {
        public FileBrokenException(string message) : base(message)
        {
        }
    }
}
