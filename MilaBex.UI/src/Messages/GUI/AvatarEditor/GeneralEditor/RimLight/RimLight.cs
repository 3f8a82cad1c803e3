/*
 * Holds eight read-only strings reached through GeneralEditor.RimLight, each assigned once by the
 * constructor and unchangeable afterwards.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.RimLight
{
    public sealed class RimLight
    {
        public string BaseColor { get; }
        /// <summary>
        /// Body, Face and Hair repeat names used in OutlineParameter and ShadingParameter, but each
        /// class holds its own values, so the same name can carry a different string in each group.
        /// </summary>
        public string Body { get; }
        public string Compression { get; }
        public string Face { get; }
        public string Flip { get; }
        public string Hair { get; }
        public string Rotation { get; }
        public string Strength { get; }

        public RimLight(
            string BaseColor,
            string Body,
            string Compression,
            string Face,
            string Flip,
            string Hair,
            string Rotation,
            string Strength)
        {
            this.BaseColor = BaseColor;
            this.Body = Body;
            this.Compression = Compression;
            this.Face = Face;
            this.Flip = Flip;
            this.Hair = Hair;
            this.Rotation = Rotation;
            this.Strength = Strength;
        }
    }
}
