/*
 * Tools of the hair design editor: hand, brush, retouch and control point.
 */
namespace MilaBex.Studio.HairEditor.DesignEditor
{
    public enum Tool
    {
        Hand,
        Brush,
        Retouch,
        ControlPoint,
    }
}
