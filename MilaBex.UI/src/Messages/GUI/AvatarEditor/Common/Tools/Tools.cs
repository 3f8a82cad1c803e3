/*
 * Holds six read-only strings reached through Common.Tools; the constructor stores each argument
 * as given, with no null or empty check.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.Common.Tools
{
    public sealed class Tools
    {
        public string Blur { get; }
        public string Brush { get; }
        public string ControlPoint { get; }
        public string Erase { get; }
        public string Retouch { get; }
        public string Select { get; }

        /// <summary>
        /// The parameters are all strings in alphabetical order, so positional callers must match
        /// that order exactly.
        /// </summary>
        public Tools(
            string Blur,
            string Brush,
            string ControlPoint,
            string Erase,
            string Retouch,
            string Select)
        {
            this.Blur = Blur;
            this.Brush = Brush;
            this.ControlPoint = ControlPoint;
            this.Erase = Erase;
            this.Retouch = Retouch;
            this.Select = Select;
        }
    }
}
