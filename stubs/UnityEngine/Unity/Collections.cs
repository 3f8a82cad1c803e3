// Stand-in for Unity's native collections (shared/PLAN.md, stubs/UnityEngine): NativeArray holds
// managed memory; copies of the struct share it, as native arrays share their buffer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Unity.Collections
{
    public enum Allocator
    {
        Invalid = 0,
        None = 1,
        Temp = 2,
        TempJob = 3,
        Persistent = 4,
    }

    public enum NativeArrayOptions
    {
        UninitializedMemory = 0,
        ClearMemory = 1,
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ReadOnlyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class WriteOnlyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class DeallocateOnJobCompletionAttribute : Attribute { }

    public struct NativeArray<T> : IDisposable, IEnumerable<T>, IEquatable<NativeArray<T>> where T : struct
    {
        private T[] _buffer;

        public NativeArray(int length, Allocator allocator, NativeArrayOptions options = NativeArrayOptions.ClearMemory)
        {
            if (length < 0) throw new ArgumentOutOfRangeException(nameof(length), "Length must be >= 0");
            _buffer = new T[length];
        }

        public NativeArray(T[] array, Allocator allocator)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));
            _buffer = (T[]) array.Clone();
        }

        public NativeArray(NativeArray<T> array, Allocator allocator)
        {
            _buffer = array.ToArray();
        }

        public bool IsCreated => _buffer != null;

        public int Length => _buffer?.Length ?? 0;

        public T this[int index]
        {
            get => Buffer[index];
            set => Buffer[index] = value;
        }

        private T[] Buffer => _buffer ?? throw new ObjectDisposedException("The NativeArray has been deallocated");

        public Span<T> AsSpan() => Buffer;

        public T[] ToArray() => (T[]) Buffer.Clone();

        public void CopyFrom(T[] array)
        {
            if (array.Length != Length) throw new ArgumentException("source and destination length must be the same");
            Array.Copy(array, Buffer, array.Length);
        }

        public void CopyFrom(NativeArray<T> array) => CopyFrom(array.Buffer);

        public void CopyTo(T[] array)
        {
            if (array.Length != Length) throw new ArgumentException("source and destination length must be the same");
            Array.Copy(Buffer, array, array.Length);
        }

        public void CopyTo(NativeArray<T> array) => CopyTo(array.Buffer);

        public NativeArray<TU> Reinterpret<TU>() where TU : struct
        {
            var bytes = System.Runtime.InteropServices.MemoryMarshal.AsBytes(AsSpan());
            return new NativeArray<TU>(System.Runtime.InteropServices.MemoryMarshal.Cast<byte, TU>(bytes).ToArray(), Allocator.None);
        }

        public void Dispose()
        {
            if (_buffer == null) throw new ObjectDisposedException("The NativeArray has already been deallocated");
            _buffer = null;
        }

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>) Buffer).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public bool Equals(NativeArray<T> other) => ReferenceEquals(_buffer, other._buffer);
        public override bool Equals(object obj) => obj is NativeArray<T> other && Equals(other);
        public override int GetHashCode() => _buffer?.GetHashCode() ?? 0;
    }
}
