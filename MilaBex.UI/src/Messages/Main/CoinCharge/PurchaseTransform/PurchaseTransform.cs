/*
 * Pairs an Item bundle with a MessageItem bundle. Both are built first and stored by reference
 * without checks, and each carries one string.
 */
using MilaBex.UI.Messages.Main.CoinCharge.PurchaseTransform.Item;
using MilaBex.UI.Messages.Main.CoinCharge.PurchaseTransform.MessageItem;

namespace MilaBex.UI.Messages.Main.CoinCharge.PurchaseTransform
{
    public sealed class PurchaseTransform
    {
        public Item.Item Item { get; }
        public MessageItem.MessageItem MessageItem { get; }

        public PurchaseTransform(Item.Item Item, MessageItem.MessageItem MessageItem)
        {
            this.Item = Item;
            this.MessageItem = MessageItem;
        }
    }
}
