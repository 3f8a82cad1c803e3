/*
 * Holds three read-only strings, Rotate, Scale and Translate, reached through Common.Gizmos and
 * set only by the constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.Common.Gizmos
{
    public sealed class Gizmos
    {
        public string Rotate { get; }
        public string Scale { get; }
        public string Translate { get; }

        public Gizmos(
            string Rotate,
            string Scale,
            string Translate)
        {
            this.Rotate = Rotate;
            this.Scale = Scale;
            this.Translate = Translate;
        }
    }
}
