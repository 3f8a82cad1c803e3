using System.Runtime.InteropServices;

namespace CyveZo.Unsafe
{
    /// <summary>
    /// Pins a managed array so that jobs can read it through a raw pointer; the caller frees the handle.
    /// </summary>
    public static unsafe class PinnedArrayUtil
    {
        public static void GetPinnedArrayPointer<T>(T[] array, out GCHandle handle, out T* pointer) where T : unmanaged
        {
            handle = GCHandle.Alloc(array, GCHandleType.Pinned);
            pointer = array.Length == 0 ? null : (T*)handle.AddrOfPinnedObject();
        }
    }
}
