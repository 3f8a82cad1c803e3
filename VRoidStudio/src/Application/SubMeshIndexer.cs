/*
 * Pairs a private copy of an int index array with a payload of type T; a null array throws.
 */
namespace VRoidStudio.Application
{
    class SubMeshIndexer<T>
    {
        public int[] Indices { get; }
        public T Body { get; }

        public SubMeshIndexer(int[] indices, T body)
        {
            Indices = new int[indices.Length];
            indices.CopyTo(Indices, 0);

            Body = body;
        }
    }
}
