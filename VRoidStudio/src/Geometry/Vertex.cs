/*
 * A mesh vertex with position, texture coordinate, bone influences and one outgoing half-edge,
 * from which it walks neighbouring half-edges to find free incident edges, adjacent vertices and
 * adjacent faces. VertexHandle pairs a Vertex with a Mesh.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UnityEngine;
using System.Linq;

namespace VRoidStudio.Geometry
{
    class VertexHandle
    {
        Mesh mesh;
        public Vertex Vertex { get; }

        public VertexHandle(Mesh mesh, Vertex vertex)
        {
            this.mesh = mesh;
            Vertex = vertex;
        }
    }

    class Vertex
    {
        public int Id { get; set; }

        public Vector3 Position { get; set; }

        public Vector2 TexCoord { get; set; }

        public IImmutableList<int> BoneIndices { get; set; }

        public IImmutableList<float> BoneWeights { get; set; }

        public HalfEdge Outgoing { get; set; }

        public Vertex(Vector3 p)
        {
            Position = p;
        }

        public bool IsIsolated()
        {
            return Outgoing == null;
        }

        /// <summary>
        /// Needs Outgoing set, i.e. IsIsolated false. RotateLeft keeps seek ending at this vertex;
        /// returns the first without a left face, or null after a full turn.
        /// </summary>
        public HalfEdge FindFreeIncident()
        {
            HalfEdge seek = Outgoing.Pair;
            do
            {
                if (seek.IsFree())
                    return seek;
                seek = seek.RotateLeft();
            } while (seek != Outgoing.Pair);
            return null;
        }

        /// <summary>
        /// Steps with RotateRight from from up to but not including to; if from equals to, returns
        /// null at once.
        /// </summary>
        public HalfEdge FindFreeIncident(HalfEdge from, HalfEdge to)
        {
            HalfEdge seek = from;
            while (seek != to)
            {
                if (seek.IsFree())
                    return seek;
                seek = seek.RotateRight();
            }
            return null;
        }

        public HashSet<Vertex> GetAdjacentVertices()
        {
            // The HashSet drops vertices reached more than once during the walk.
            HashSet<Vertex> vs = new HashSet<Vertex>();
            HalfEdge seek = Outgoing;
            do
            {
                vs.Add(seek.Toward);
                seek = seek.RotateLeft();
            } while (seek != Outgoing);
            return vs;
        }

        public HashSet<Face> GetAdjacentFaces()
        {
            HashSet<Face> faces = new HashSet<Face>();
            HalfEdge seek = Outgoing;
            do
            {
                // Each edge adds up to two faces; the set keeps each face once.
                faces.UnionWith(seek.Edge.GetFaces());
                seek = seek.RotateLeft();
            } while (seek != Outgoing);
            return faces;
        }
    }
}
