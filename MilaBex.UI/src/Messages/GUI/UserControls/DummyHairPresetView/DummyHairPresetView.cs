/*
 * Stores two strings, Customize and Preset, which are copied in unchecked by the constructor and
 * fixed for the object's lifetime.
 */
namespace MilaBex.UI.Messages.GUI.UserControls.DummyHairPresetView
{
    public sealed class DummyHairPresetView
    {
        public string Customize { get; }
        public string Preset { get; }

        public DummyHairPresetView(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}
