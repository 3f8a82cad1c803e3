// Stand-in for Unity's native collections: NativeArray holds managed memory; copies of the struct share it, as native arrays share their buffer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Buffers;
using System.Runtime.InteropServices;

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

    /// <summary>The managed memory behind native containers; every copy of a container refers to one.</summary>
    internal sealed class NativeBuffer<T> where T : struct
    {
        private Memory<T> _memory;
        private bool _disposed;
        private MemoryHandle _pin;
        private Memory<T> _pinned;
        public int Count;

        public NativeBuffer(Memory<T> memory, int count)
        {
            _memory = memory;
            Count = count;
        }

        public bool IsCreated => !_disposed;

        public Memory<T> Memory
        {
            get => !_disposed ? _memory : throw new ObjectDisposedException("The native container has been deallocated");
            set => _memory = value;
        }

        public Span<T> Span => Memory.Span;

        /// <summary>Moves the items to a larger array (lists only).</summary>
        public void Grow(int capacity)
        {
            var items = new T[capacity];
            Span.Slice(0, Count).CopyTo(items);
            _memory = items;
        }

        public unsafe IntPtr Pin(int index)
        {
            var memory = Memory;
            if (!_pinned.Equals(memory))
            {
                _pin.Dispose();
                _pin = memory.Pin();
                _pinned = memory;
            }
            return (IntPtr) ((byte*) _pin.Pointer + MemoryMarshal.AsBytes(memory.Span.Slice(0, index)).Length);
        }

        public void Release()
        {
            if (_disposed) throw new ObjectDisposedException("The native container has already been deallocated");
            _pin.Dispose();
            _pinned = default;
            _disposed = true;
        }
    }

    /// <summary>Elements of type T laid over a byte array, for native arrays that view other data in place.</summary>
    internal sealed class ReinterpretedMemory<T> : MemoryManager<T> where T : struct
    {
        private readonly byte[] _bytes;

        public ReinterpretedMemory(byte[] bytes) => _bytes = bytes;

        public override Span<T> GetSpan() => MemoryMarshal.Cast<byte, T>(_bytes);

        public override unsafe MemoryHandle Pin(int elementIndex = 0)
        {
            var handle = GCHandle.Alloc(_bytes, GCHandleType.Pinned);
            var offset = MemoryMarshal.AsBytes(GetSpan().Slice(0, elementIndex)).Length;
            return new MemoryHandle((byte*) handle.AddrOfPinnedObject() + offset, handle, this);
        }

        public override void Unpin() { }

        protected override void Dispose(bool disposing) { }
    }

    /// <summary>Native arrays over memory that another engine object owns (a texture's raw data, ...).</summary>
    internal static class NativeArrayViews
    {
        /// <summary>A NativeArray whose elements are the given bytes, read and written in place.</summary>
        public static NativeArray<T> Over<T>(byte[] bytes) where T : struct
        {
            var memory = new ReinterpretedMemory<T>(bytes).Memory;
            return new NativeArray<T>(new NativeBuffer<T>(memory, memory.Length), 0, memory.Length);
        }
    }

    public struct NativeArray<T> : IDisposable, IEnumerable<T>, IEquatable<NativeArray<T>> where T : struct
    {
        private NativeBuffer<T> _storage;
        private int _offset;
        private int _length;

        /// <summary>
        /// Allocator and options are ignored here: memory always comes from a new managed array, so
        /// it is zeroed even with UninitializedMemory, and Allocator.Invalid or None is accepted
        /// where Unity throws an ArgumentException.
        /// </summary>
        public NativeArray(int length, Allocator allocator, NativeArrayOptions options = NativeArrayOptions.ClearMemory)
        {
            if (length < 0) throw new ArgumentOutOfRangeException(nameof(length), "Length must be >= 0");
            _storage = new NativeBuffer<T>(new T[length], length);
            _offset = 0;
            _length = length;
        }

        public NativeArray(T[] array, Allocator allocator)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));
            _storage = new NativeBuffer<T>((T[]) array.Clone(), array.Length);
            _offset = 0;
            _length = array.Length;
        }

        public NativeArray(NativeArray<T> array, Allocator allocator) : this(array.ToArray(), allocator) { }

        internal NativeArray(NativeBuffer<T> storage, int offset, int length)
        {
            _storage = storage;
            _offset = offset;
            _length = length;
        }

        /// <summary>
        /// All copies share one buffer, so after Dispose every copy reports false here, whereas in
        /// Unity only the copy that was disposed does.
        /// </summary>
        public bool IsCreated => _storage != null && _storage.IsCreated;

        public int Length => IsCreated ? _length : 0;

        public T this[int index]
        {
            get
            {
                Check(index);
                return Storage.Span[_offset + index];
            }
            set
            {
                Check(index);
                Storage.Span[_offset + index] = value;
            }
        }

        private void Check(int index)
        {
            if ((uint) index >= (uint) _length)
                throw new IndexOutOfRangeException($"Index {index} is out of range of '{_length}' Length.");
        }

        private NativeBuffer<T> Storage => _storage ?? throw new ObjectDisposedException("The NativeArray has been deallocated");

        public Span<T> AsSpan() => Storage.Span.Slice(_offset, _length);

        internal IntPtr Address => Storage.Pin(_offset);

        public T[] ToArray() => AsSpan().ToArray();

        public void CopyFrom(T[] array)
        {
            if (array.Length != Length) throw new ArgumentException("source and destination length must be the same");
            array.AsSpan().CopyTo(AsSpan());
        }

        public static void Copy(T[] src, int srcIndex, NativeArray<T> dst, int dstIndex, int length) =>
            src.AsSpan(srcIndex, length).CopyTo(dst.AsSpan().Slice(dstIndex));

        public void Dispose()
        {
            Storage.Release();
        }

        public IEnumerator<T> GetEnumerator()
        {
            var storage = Storage;
            for (var i = 0; i < _length; i++) yield return storage.Span[_offset + i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public bool Equals(NativeArray<T> other) => ReferenceEquals(_storage, other._storage) && _offset == other._offset && _length == other._length;
        public override bool Equals(object obj) => obj is NativeArray<T> other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(_storage, _offset, _length);
    }

    /// <summary>A growable list; copies of the struct share the same items.</summary>
    public struct NativeList<T> : IDisposable where T : struct
    {
        private NativeBuffer<T> _storage;

        public NativeList(Allocator allocator) : this(1, allocator) { }

        public NativeList(int initialCapacity, Allocator allocator)
        {
            _storage = new NativeBuffer<T>(new T[Math.Max(initialCapacity, 1)], 0);
        }

        private NativeBuffer<T> Storage => _storage ?? throw new ObjectDisposedException("The NativeList has been deallocated");

        public int Length => Storage.Count;

        public T this[int index]
        {
            get => Storage.Span[Check(index)];
            set => Storage.Span[Check(index)] = value;
        }

        private int Check(int index)
        {
            if ((uint) index >= (uint) Storage.Count)
                throw new IndexOutOfRangeException($"Index {index} is out of range in NativeList of '{Storage.Count}' Length.");
            return index;
        }

        public void Add(T value)
        {
            var s = Storage;
            if (s.Count == s.Memory.Length) s.Grow(s.Count * 2);
            s.Span[s.Count++] = value;
        }

        public void Clear() => Storage.Count = 0;

        public void Dispose() => Storage.Release();
    }

    /// <summary>One value that every copy of the struct (and so a job and its scheduler) shares.</summary>
    public struct NativeReference<T> : IDisposable where T : struct
    {
        private NativeBuffer<T> _storage;

        /// <summary>
        /// The options argument is ignored, so the value always starts zeroed, even with
        /// UninitializedMemory, which Unity leaves uninitialised.
        /// </summary>
        public NativeReference(Allocator allocator, NativeArrayOptions options = NativeArrayOptions.ClearMemory)
        {
            _storage = new NativeBuffer<T>(new T[1], 1);
        }

        public T Value
        {
            get => Storage.Span[0];
            set => Storage.Span[0] = value;
        }

        private NativeBuffer<T> Storage => _storage ?? throw new ObjectDisposedException("The NativeReference has been deallocated");

        public void Dispose() => Storage.Release();
    }
}

namespace Unity.Collections.LowLevel.Unsafe
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NativeDisableUnsafePtrRestrictionAttribute : Attribute { }

    public static class NativeArrayUnsafeUtility
    {
        /// <summary>The address of the first element; the managed buffer stays pinned until the array is disposed.</summary>
        public static unsafe void* GetUnsafePtr<T>(this NativeArray<T> nativeArray) where T : struct => (void*) nativeArray.Address;
    }
}
