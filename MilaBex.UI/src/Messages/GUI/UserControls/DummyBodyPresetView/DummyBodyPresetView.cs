/*
 * Pairs two strings, Customize and Preset, which are fixed at construction, stored without checks
 * and never changed afterwards.
 */
namespace MilaBex.UI.Messages.GUI.UserControls.DummyBodyPresetView
{
    public sealed class DummyBodyPresetView
    {
        public string Customize { get; }
        public string Preset { get; }

        public DummyBodyPresetView(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}
