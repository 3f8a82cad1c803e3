/*
 * Copies arrays of unmanaged structs to raw bytes and back through MemoryMarshal. Each call
 * returns a new array, and null input yields an empty one.
 */
using System;
using System.Runtime.InteropServices;

namespace CyveZo.Unsafe
{
    /// <summary>
    /// Reinterprets arrays of plain structs as their raw bytes and back (machine byte order).
    /// </summary>
    public static unsafe class UnsafeArrayConversionUtil
    {
        public static byte[] ConvertToBytes<T>(T[] array) where T : unmanaged
        {
            if (array == null)
            {
                return new byte[0];
            }
            return MemoryMarshal.AsBytes(new ReadOnlySpan<T>(array)).ToArray();
        }

        public static T[] ConvertFromBytes<T>(byte[] bytes) where T : unmanaged
        {
            if (bytes == null)
            {
                return new T[0];
            }
            // The byte count must be a whole multiple of the element size: 12 bytes become three
            // 4-byte ints, while 10 bytes throw.
            if (bytes.Length % sizeof(T) != 0)
            {
                throw new ArgumentException($"{bytes.Length} bytes is not a whole number of {typeof(T).Name}");
            }
            return MemoryMarshal.Cast<byte, T>(new ReadOnlySpan<byte>(bytes)).ToArray();
        }
    }
}
