/*
 * Three sealed revision exceptions, each passing a fixed message to InvalidRevisionException. Only
 * the underflow exception takes an argument, and it puts the offending value into its message.
 */
namespace CyveZo.Common.Revision
{
    public sealed class RevisionOverflowException : InvalidRevisionException
    {
        public RevisionOverflowException() : base("Revision overflown") { }
    }

    public sealed class RevisionUnderflowException : InvalidRevisionException
    {
        public RevisionUnderflowException(long value)
            : base($"Revision underflown (value: {value})") { }
    }

    public sealed class RevisionUninitializedException : InvalidRevisionException
    {
        public RevisionUninitializedException() : base("Revision  uninitialized") { }
    }
}
