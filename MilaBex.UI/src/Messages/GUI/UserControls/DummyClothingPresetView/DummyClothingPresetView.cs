/*
 * Holds two strings, Customize and Preset, which the constructor stores without checks; they
 * cannot be reassigned later.
 */
namespace MilaBex.UI.Messages.GUI.UserControls.DummyClothingPresetView
{
    public sealed class DummyClothingPresetView
    {
        public string Customize { get; }
        public string Preset { get; }

        public DummyClothingPresetView(string Customize, string Preset)
        {
            this.Customize = Customize;
            this.Preset = Preset;
        }
    }
}
