/*
 * Holds four read-only strings, two Horizontal and two Vertical, reached through
 * GeneralEditor.EyeExcursion; the constructor stores each one unchanged and accepts null or empty
 * values.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.EyeExcursion
{
    public sealed class EyeExcursion
    {
        public string HorizontalInner { get; }
        public string HorizontalOuter { get; }
        public string VerticalLower { get; }
        public string VerticalUpper { get; }

        /// <summary>
        /// The parameters follow alphabetical order, so positional callers must match it.
        /// </summary>
        public EyeExcursion(
            string HorizontalInner,
            string HorizontalOuter,
            string VerticalLower,
            string VerticalUpper)
        {
            this.HorizontalInner = HorizontalInner;
            this.HorizontalOuter = HorizontalOuter;
            this.VerticalLower = VerticalLower;
            this.VerticalUpper = VerticalUpper;
        }
    }
}
