/*
 * Keeps three strings that are set once in the constructor.
 */
namespace MilaBex.UI.Messages.GUI.Welcome.Preferences.PreviewQuality
{
    public sealed class PreviewQuality
    {
        public string High { get; }
        public string Normal { get; }
        /// <summary>
        /// The trailing underscore is there because a member cannot share the name PreviewQuality
        /// with its enclosing class.
        /// </summary>
        public string PreviewQuality_ { get; }

        public PreviewQuality(string High, string Normal, string PreviewQuality_)
        {
            this.High = High;
            this.Normal = Normal;
            this.PreviewQuality_ = PreviewQuality_;
        }
    }
}
