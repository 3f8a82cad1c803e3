/*
 * A pass-through ICryptable whose encrypt and decrypt both return the given array itself, neither
 * copied nor transformed.
 */
namespace CyveZo.Common.Crypt
{
    public sealed class NullEncryption : ICryptable
    {
        public byte[] EncryptBinary(byte[] rawBinary)
        {
            return rawBinary;
        }

        public byte[] DecryptBinary(byte[] encryptedBinary)
        {
            return encryptedBinary;
        }
    }
}
