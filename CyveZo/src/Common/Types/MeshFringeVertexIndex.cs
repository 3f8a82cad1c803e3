namespace CyveZo.Common.Types
{
    /// <summary>
    /// One corner of a fringe triangle: an index into the fringe's own vertices when isFringe,
    /// else into the source mesh's vertices.
    /// </summary>
    public struct MeshFringeVertexIndex
    {
        public bool isFringe;
        public int index;
    }
}
