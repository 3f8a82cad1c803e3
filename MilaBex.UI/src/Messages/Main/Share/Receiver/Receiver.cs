/*
 * Wraps one ReceiverModel, giving the path Receiver.ReceiverModel.name.CharacterShare to the
 * single string stored deeper down. The reference is set once at construction.
 */
namespace MilaBex.UI.Messages.Main.Share.Receiver
{
    public sealed class Receiver
    {
        public MilaBex.UI.Messages.Main.Share.Receiver.ReceiverModel.ReceiverModel ReceiverModel
        {
            get;
        }

        public Receiver(MilaBex.UI.Messages.Main.Share.Receiver.ReceiverModel.ReceiverModel ReceiverModel)
        {
            this.ReceiverModel = ReceiverModel;
        }
    }
}
