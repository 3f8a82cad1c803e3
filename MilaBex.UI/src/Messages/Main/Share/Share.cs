/*
 * Groups Broadcaster, Consumer and Receiver under one object that cannot change, storing each
 * reference as passed to the constructor. Readers reach the innermost strings through these
 * properties, for example Share.Receiver.ReceiverModel.name.CharacterShare.
 */
namespace MilaBex.UI.Messages.Main.Share
{
    public sealed class Share
    {
        public MilaBex.UI.Messages.Main.Share.Broadcaster.Broadcaster Broadcaster
        {
            get;
        }

        public MilaBex.UI.Messages.Main.Share.Consumer.Consumer Consumer
        {
            get;
        }

        public MilaBex.UI.Messages.Main.Share.Receiver.Receiver Receiver
        {
            get;
        }

        public Share(MilaBex.UI.Messages.Main.Share.Broadcaster.Broadcaster Broadcaster, MilaBex.UI.Messages.Main.Share.Consumer.Consumer Consumer, MilaBex.UI.Messages.Main.Share.Receiver.Receiver Receiver)
        {
            this.Broadcaster = Broadcaster;
            this.Consumer = Consumer;
            this.Receiver = Receiver;
        }
    }
}
