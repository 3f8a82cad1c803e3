/*
 * Declares an empty private IState interface nested in EventSystem3D.
 */
namespace MilaBex.UI.Component
{
    public sealed partial class EventSystem3D
    {
        private interface IState
        {
        }
    }
}
