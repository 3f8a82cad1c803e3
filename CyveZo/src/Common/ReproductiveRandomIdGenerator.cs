/*
 * Produces a repeatable sequence of IDs from a Guid key. Each call hashes the key's 16 bytes
 * followed by the counter's 4 bytes with SHA-1 and returns the hash as hex. Two generators with
 * the same key yield the same sequence.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CyveZo.Common
{
    public sealed class ReproductiveRandomIdGenerator
    {
        private readonly Guid reproductionKey;
        private int counter;

        public ReproductiveRandomIdGenerator(Guid reproductionKey)
        {
            this.reproductionKey = reproductionKey;
            counter = 0;
        }

        public string GetNext()
        {
            // The post-increment means the first ID uses 0. The bytes are forced to little-endian
            // so IDs match across platforms, e.g. 1 becomes 01 00 00 00.
            var counterAsByteArray = BitConverter.GetBytes(counter++);

            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(counterAsByteArray);
            }

            using (SHA1 sha1Hash = SHA1.Create())
            {
                return BytesToHexString(sha1Hash.ComputeHash(reproductionKey.ToByteArray().Concat(counterAsByteArray).ToArray()));
            }
        }

        // https://stackoverflow.com/questions/311165/how-do-you-convert-a-byte-array-to-a-hexadecimal-string-and-vice-versa
        private static string BytesToHexString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);

            foreach (byte b in bytes)
            {
                // Each byte becomes two lowercase hex digits, so a 20-byte SHA-1 hash gives a
                // 40-character string.
                sb.AppendFormat("{0:x2}", b);
            }

            return sb.ToString();
        }
    }
}
