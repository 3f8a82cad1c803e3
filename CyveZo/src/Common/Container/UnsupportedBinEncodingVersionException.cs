/*
 * Container exception raised when a meta.json names a binary encoding version other than 1.
 */
namespace CyveZo.Common.Container
{
    public sealed class UnsupportedBinEncodingVersionException : ContainerException
    {
        public UnsupportedBinEncodingVersionException(string message) : base(message)
        {
        }
    }
}
