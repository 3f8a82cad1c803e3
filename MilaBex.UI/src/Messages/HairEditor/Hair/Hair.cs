/*
 * Stores two strings, HairLabel and HairWithNumber, which are fixed once the constructor runs and
 * are not validated.
 */
namespace MilaBex.UI.Messages.HairEditor.Hair
{
    public sealed class Hair
    {
        public string HairLabel { get; }
        public string HairWithNumber { get; }

        public Hair(string HairLabel, string HairWithNumber)
        {
            this.HairLabel = HairLabel;
            this.HairWithNumber = HairWithNumber;
        }
    }
}
