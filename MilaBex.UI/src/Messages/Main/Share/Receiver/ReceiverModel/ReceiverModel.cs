/*
 * Wraps one instance of the nested name type. That type is separate from the ModelEditor type with
 * the same simple name; only the namespace tells them apart.
 */
namespace MilaBex.UI.Messages.Main.Share.Receiver.ReceiverModel
{
    public sealed class ReceiverModel
    {
        public MilaBex.UI.Messages.Main.Share.Receiver.ReceiverModel.name.name name
        {
            get;
        }

        public ReceiverModel(MilaBex.UI.Messages.Main.Share.Receiver.ReceiverModel.name.name name)
        {
            this.name = name;
        }
    }
}
