/*
 * An edge joins its two opposite half-edges; GetFaces yields the face on each side that has one,
 * so zero to two faces.
 */
using System.Collections.Generic;

namespace VRoidStudio.Geometry
{
    class Edge
    {
        public int Id { get; set; }
        public HalfEdge First { get; set; }
        public HalfEdge Second { get; set; }

        public IEnumerable<Face> GetFaces()
        {
            if (First.LeftFace != null)
                yield return First.LeftFace;
            if (Second.LeftFace != null)
                yield return Second.LeftFace;
        }
    }
}
