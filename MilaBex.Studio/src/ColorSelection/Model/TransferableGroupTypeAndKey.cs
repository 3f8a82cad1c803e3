/*
 * An immutable pair of a transferable group type and a key that compares by value, so two
 * separately built pairs with equal strings match, for instance as dictionary or set keys.
 */
namespace MilaBex.Studio.ColorSelection.Model
{
    public sealed class TransferableGroupTypeAndKey : System.IEquatable<TransferableGroupTypeAndKey>
    {
        public string TransferableGroupType { get; }
        public string Key { get; }
        public TransferableGroupTypeAndKey(string transferableGroupType, string key)
        {
            TransferableGroupType = transferableGroupType;
            Key = key;
        }

        public bool Equals(TransferableGroupTypeAndKey other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Ordinary string equality, so pairs with equal texts match.
            return TransferableGroupType == other.TransferableGroupType && Key == other.Key;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is TransferableGroupTypeAndKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing. For example, field hashes 2 and 5 give (2*397)^5
            // = 794^5 = 799.
            unchecked
            {
                return (TransferableGroupType.GetHashCode() * 397) ^ Key.GetHashCode();
            }
        }
    }
}
