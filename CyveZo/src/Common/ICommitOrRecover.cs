/*
 * Declares a pair of parameterless operations, Commit and Recover, for an implementer to provide.
 */
namespace CyveZo.Common
{
    public interface ICommitOrRecover
    {
        void Commit();
        void Recover();
    }
}
