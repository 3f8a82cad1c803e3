/*
 * Empty sealed class that declares no members or state.
 */
namespace CyveZo.Editing
{
    public sealed class Resources
    {
    }
}
