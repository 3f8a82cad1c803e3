/*
 * Keeps two strings, Customize and Preset, which are set once by the constructor, stored as given,
 * and read-only from then on.
 */
namespace MilaBex.UI.Messages.GUI.UserControls.DummyFacePresetView
{
    public sealed class DummyFacePresetView
    {
        public string Customize { get; }
        public string Preset { get; }

        public DummyFacePresetView(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}
