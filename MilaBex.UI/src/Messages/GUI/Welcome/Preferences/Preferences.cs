/*
 * Combines the Language and PreviewQuality string bundles into one read-only node. Both children
 * are built first and stored by reference, without checks.
 */
using MilaBex.UI.Messages.GUI.Welcome.Preferences.Language;
using MilaBex.UI.Messages.GUI.Welcome.Preferences.PreviewQuality;

namespace MilaBex.UI.Messages.GUI.Welcome.Preferences
{
    public sealed class Preferences
    {
        public Language.Language Language { get; }
        public PreviewQuality.PreviewQuality PreviewQuality { get; }

        public Preferences(Language.Language Language, PreviewQuality.PreviewQuality PreviewQuality)
        {
            this.Language = Language;
            this.PreviewQuality = PreviewQuality;
        }
    }
}
