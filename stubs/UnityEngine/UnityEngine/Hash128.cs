// Stand-in for the Unity engine's Hash128, a 128-bit value written as 32 hex digits.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Hash128 : IEquatable<Hash128>
    {
        private ulong u64_0, u64_1;

        /// <summary>False for the all-zero hash, which is also what text that is not hex parses to.</summary>
        public bool isValid => u64_0 != 0 || u64_1 != 0;

        /// <summary>Reads hex digits pairwise as bytes in memory order; parsing stops at the first character that is not hex.</summary>
        public static Hash128 Parse(string hashString)
        {
            var result = new Hash128();
            for (var i = 0; hashString != null && i < 16 && 2 * i + 1 < hashString.Length; i++)
            {
                int hi = Hex(hashString[2 * i]), lo = Hex(hashString[2 * i + 1]);
                if (hi < 0 || lo < 0) break;
                var b = (ulong) (hi << 4 | lo) << (8 * (i % 8));
                if (i < 8) result.u64_0 |= b;
                else result.u64_1 |= b;
            }
            return result;
        }

        private static int Hex(char c) =>
            c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10 : c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1;

        public override string ToString()
        {
            var text = new System.Text.StringBuilder(32);
            for (var i = 0; i < 16; i++) text.Append(((byte) ((i < 8 ? u64_0 : u64_1) >> (8 * (i % 8)))).ToString("x2"));
            return text.ToString();
        }

        public bool Equals(Hash128 other) => u64_0 == other.u64_0 && u64_1 == other.u64_1;
        public override bool Equals(object obj) => obj is Hash128 other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(u64_0, u64_1);
    }
}
