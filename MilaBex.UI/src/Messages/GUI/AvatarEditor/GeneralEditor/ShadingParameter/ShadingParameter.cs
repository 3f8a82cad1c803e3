/*
 * Holds seven read-only strings reached through GeneralEditor.ShadingParameter, stored unchanged
 * by the constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.ShadingParameter
{
    public sealed class ShadingParameter
    {
        public string Body { get; }
        public string Face { get; }
        public string Hair { get; }
        /// <summary>
        /// NormalSmoothing, NormalStrength, ShadingShift and ShadingToony follow Body, Face and
        /// Hair, and the constructor takes them in the same alphabetical order, so positional
        /// callers must match it.
        /// </summary>
        public string NormalSmoothing { get; }
        public string NormalStrength { get; }
        public string ShadingShift { get; }
        public string ShadingToony { get; }

        public ShadingParameter(
            string Body,
            string Face,
            string Hair,
            string NormalSmoothing,
            string NormalStrength,
            string ShadingShift,
            string ShadingToony)
        {
            this.Body = Body;
            this.Face = Face;
            this.Hair = Hair;
            this.NormalSmoothing = NormalSmoothing;
            this.NormalStrength = NormalStrength;
            this.ShadingShift = ShadingShift;
            this.ShadingToony = ShadingToony;
        }
    }
}
