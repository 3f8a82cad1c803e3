/*
 * Holds eleven label strings, one for each post-process parameter named by its properties, from
 * Bloom to Vignette. Each is stored by the constructor into a get-only property and read back
 * unchanged. There are no defaults, so every construction supplies all eleven.
 */
namespace MilaBex.UI.Messages.Main.Studio.Stage.PostProcessParameter.PostProcessParameterViewModel.Label
{
    public sealed class Label
    {
        public string Bloom
        {
            get;
        }

        public string ChromaticAberration
        {
            get;
        }

        public string ColorTemperature
        {
            get;
        }

        public string Contrast
        {
            get;
        }

        public string DepthOfField
        {
            get;
        }

        public string Frame
        {
            get;
        }

        public string Grain
        {
            get;
        }

        public string Hue
        {
            get;
        }

        public string Light
        {
            get;
        }

        public string Saturation
        {
            get;
        }

        public string Vignette
        {
            get;
        }

        /// <summary>
        /// Parameter order is alphabetical and matches the declarations, so a new label goes at its
        /// sorted spot in the property list, the parameters and the assignments alike. Mismatched
        /// positions still compile because every parameter is a string.
        /// </summary>
        public Label(string Bloom, string ChromaticAberration, string ColorTemperature, string Contrast, string DepthOfField, string Frame, string Grain, string Hue, string Light, string Saturation, string Vignette)
        {
            this.Bloom = Bloom;
            this.ChromaticAberration = ChromaticAberration;
            this.ColorTemperature = ColorTemperature;
            this.Contrast = Contrast;
            this.DepthOfField = DepthOfField;
            this.Frame = Frame;
            this.Grain = Grain;
            this.Hue = Hue;
            this.Light = Light;
            this.Saturation = Saturation;
            this.Vignette = Vignette;
        }
    }
}
