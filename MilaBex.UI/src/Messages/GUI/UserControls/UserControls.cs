/*
 * Gathers four two-string view bundles into one read-only object. Each child must already be
 * built, and it is stored by reference exactly as passed, without a null check.
 */
using MilaBex.UI.Messages.GUI.UserControls.DummyBodyPresetView;
using MilaBex.UI.Messages.GUI.UserControls.DummyClothingPresetView;
using MilaBex.UI.Messages.GUI.UserControls.DummyFacePresetView;
using MilaBex.UI.Messages.GUI.UserControls.DummyHairPresetView;

namespace MilaBex.UI.Messages.GUI.UserControls
{
    public sealed class UserControls
    {
        public DummyBodyPresetView.DummyBodyPresetView DummyBodyPresetView { get; }
        public DummyClothingPresetView.DummyClothingPresetView DummyClothingPresetView { get; }
        public DummyFacePresetView.DummyFacePresetView DummyFacePresetView { get; }
        public DummyHairPresetView.DummyHairPresetView DummyHairPresetView { get; }

        /// <summary>
        /// The four parameters have different types, so unlike the string-only bundles a misordered
        /// call fails to compile. The this. prefix is needed because each parameter shadows the
        /// property with its name.
        /// </summary>
        public UserControls(DummyBodyPresetView.DummyBodyPresetView DummyBodyPresetView, DummyClothingPresetView.DummyClothingPresetView DummyClothingPresetView, DummyFacePresetView.DummyFacePresetView DummyFacePresetView, DummyHairPresetView.DummyHairPresetView DummyHairPresetView)
        {
            this.DummyBodyPresetView = DummyBodyPresetView;
            this.DummyClothingPresetView = DummyClothingPresetView;
            this.DummyFacePresetView = DummyFacePresetView;
            this.DummyHairPresetView = DummyHairPresetView;
        }
    }
}
