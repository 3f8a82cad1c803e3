/*
 * Copies a managed List into a new NativeArray of the same length, using the given allocator. The
 * caller owns the result and must dispose it. An empty list yields a zero-length array.
 */
using System.Collections.Generic;
using Unity.Collections;

namespace CyveZo.Common
{
    public static class NativeArrayUtil
    {
        public static NativeArray<T> ConvertToNativeArray<T>(List<T> list, Allocator allocator) where T : struct
        {
            var result = new NativeArray<T>(list.Count, allocator, NativeArrayOptions.ClearMemory);
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = list[i];
            }

            return result;
        }
    }
}
