/*
 * Wraps a single Content string that the constructor sets and nothing changes later.
 */
namespace MilaBex.UI.Messages.Main.CoinCharge.PurchaseTransform.MessageItem
{
    public sealed class MessageItem
    {
        public string Content { get; }

        public MessageItem(string Content)
        {
            this.Content = Content;
        }
    }
}
