/*
 * Holds five read-only strings reached through GeneralEditor.OutlineParameter: Accessory, Body,
 * Face and Hair plus OutlineWidth, each set once in the constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.OutlineParameter
{
    public sealed class OutlineParameter
    {
        public string Accessory { get; }
        public string Body { get; }
        public string Face { get; }
        public string Hair { get; }
        public string OutlineWidth { get; }

        /// <summary>
        /// No value is checked, so null passes straight through.
        /// </summary>
        public OutlineParameter(
            string Accessory,
            string Body,
            string Face,
            string Hair,
            string OutlineWidth)
        {
            this.Accessory = Accessory;
            this.Body = Body;
            this.Face = Face;
            this.Hair = Hair;
            this.OutlineWidth = OutlineWidth;
        }
    }
}
