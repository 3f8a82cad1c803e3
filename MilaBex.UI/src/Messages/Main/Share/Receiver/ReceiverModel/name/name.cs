/*
 * Holds the single CharacterShare string, set by the constructor and read through a get-only
 * property.
 */
namespace MilaBex.UI.Messages.Main.Share.Receiver.ReceiverModel.name
{
    public sealed class name
    {
        public string CharacterShare
        {
            get;
        }

        public name(string CharacterShare)
        {
            this.CharacterShare = CharacterShare;
        }
    }
}
