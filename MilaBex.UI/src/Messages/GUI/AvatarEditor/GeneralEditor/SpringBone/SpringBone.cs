/*
 * Holds five read-only strings reached through GeneralEditor.SpringBone, with Accessory, Body and
 * Clothing alongside Amplitude and ErrorReduction, all set once in the constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.SpringBone
{
    public sealed class SpringBone
    {
        public string Accessory { get; }
        public string Amplitude { get; }
        public string Body { get; }
        public string Clothing { get; }
        public string ErrorReduction { get; }

        /// <summary>
        /// The arguments are stored without validation, so null or empty strings pass through.
        /// </summary>
        public SpringBone(
            string Accessory,
            string Amplitude,
            string Body,
            string Clothing,
            string ErrorReduction)
        {
            this.Accessory = Accessory;
            this.Amplitude = Amplitude;
            this.Body = Body;
            this.Clothing = Clothing;
            this.ErrorReduction = ErrorReduction;
        }
    }
}
