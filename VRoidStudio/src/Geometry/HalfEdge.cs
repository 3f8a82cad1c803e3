/*
 * A half-edge is one direction of an edge, linked into its face loop by Next and Prev and to its
 * opposite by Pair.
 */
using System;
using UnityEngine;

namespace VRoidStudio.Geometry
{
    class HalfEdgeHandle
    {
        Mesh mesh;
        public HalfEdge HalfEdge;

        public HalfEdgeHandle(Mesh mesh, HalfEdge halfEdge)
        {
            this.mesh = mesh;
            HalfEdge = halfEdge;
        }
    }

    class HalfEdge
    {
        public string Uuid { get; set; }
        public int Id { get; set; }
        public Vertex Toward { get; set; }
        /// <summary>
        /// Origin is not stored; it comes from Prev, so Prev must be set before reading it.
        /// </summary>
        public Vertex Origin { get { return Prev.Toward; } }
        public Face LeftFace { get; set; }
        public HalfEdge Pair { get; set; }
        public HalfEdge Next { get; set; }
        public HalfEdge Prev { get; set; }
        public Edge Edge { get; set; }

        public HalfEdge()
        {
            Uuid = Guid.NewGuid().ToString();
        }

        public bool IsFree()
        {
            return this.LeftFace == null;
        }

        /// <summary>
        /// Next starts at Toward, so its Pair is another half-edge ending at Toward.
        /// </summary>
        public HalfEdge RotateRight()
        {
            return Next.Pair;
        }

        public HalfEdge RotateLeft()
        {
            return Pair.Prev;
        }

        /// <summary>
        /// Pair ends at Origin, so its Next leaves Origin.
        /// </summary>
        public HalfEdge RotateNext()
        {
            return Pair.Next;
        }
    }
}
