/*
 * Holds a polygon mesh as a half-edge structure. Each edge owns two opposite half-edges, each face
 * is bounded by a loop of half-edges linked through Next and Prev, and edgeTable maps ordered
 * vertex-id pairs to edges so that neighbouring faces share an edge. Faces are added as vertex
 * lists: AddFace finds or creates each edge, picks a free half-edge on it with the right
 * direction, and links them into a loop through MakeAdjacent. FromUnityMesh builds a mesh from
 * triangles, and ToUnityMesh, Raycast and the dump methods read it back. Faces are prepared lazily
 * before a raycast or export, and adding faces or moving vertices marks them for preparation
 * again.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using UnityEngine;

namespace VRoidStudio.Geometry
{
	/**
	 * <summary>
	 * A mesh is an abstract representation of a polyhedron surface + UV mapping.
	 * In order to represent polyhedron topology, we use a variation of "half-edge data structure".
	 * </summary>
	 */
	internal class Mesh
	{
		/// <summary>
		/// Insertion order in these lists sets the vertex indices used by ToUnityMesh, DumpObj,
		/// GetNearestVertex and SetVertexPositions.
		/// </summary>
		private readonly LinkedList<Vertex> vertices = new LinkedList<Vertex>();
		private readonly LinkedList<HalfEdge> halfEdges = new LinkedList<HalfEdge>();
		private readonly LinkedList<Edge> edges = new LinkedList<Edge>();
		private readonly LinkedList<Face> faces = new LinkedList<Face>();
		/// <summary>
		/// Each edge is stored under both (from,to) and (to,from), so a lookup finds it in either
		/// direction.
		/// </summary>
		private readonly Dictionary<(int, int), Edge> edgeTable = new Dictionary<(int, int), Edge>();

		/// <summary>
		/// These counters are static, so every Mesh instance shares them, and vertex ids are unique
		/// across meshes rather than starting at zero in each one.
		/// </summary>
		private static int nextVertexId;
		private static int nextHalfEdgeId;
		private static int nextEdgeId;
		private static int nextFaceId;

		private static int GetNextVertexId()
		{
			return nextVertexId++;
		}

		private static int GetNextHalfEdgeId()
		{
			return nextHalfEdgeId++;
		}

		private static int GetNextEdgeId()
		{
			return nextEdgeId++;
		}

		private static int GetNextFaceId()
		{
			return nextFaceId++;
		}

		private UnityEngine.Mesh nativeMesh;
		private bool prepared;

		public Mesh()
		{
		}

		private Vertex AddVertexInner(Vertex v)
		{
			vertices.AddLast(v);
			v.Id = GetNextVertexId();
			return v;
		}

		/// <summary>
		/// Starts the two half-edges as a two-element loop, then links that loop into the existing
		/// edges at each endpoint. A pair of vertices that already has an edge only logs an error,
		/// and the passed edge gets no half-edges.
		/// </summary>
		protected void AddEdge(Edge edge, Vertex from, Vertex to)
		{
			if (!edgeTable.ContainsKey((from.Id, to.Id)))
			{
				edge.First = new HalfEdge();
				edge.Second = new HalfEdge();

				edge.First.Toward = to;
				edge.First.Pair = edge.Second;
				edge.First.Next = edge.Second;
				edge.First.Prev = edge.Second;
				edge.First.Edge = edge;

				edge.Second.Toward = from;
				edge.Second.Pair = edge.First;
				edge.Second.Next = edge.First;
				edge.Second.Prev = edge.First;
				edge.Second.Edge = edge;

				if (from.IsIsolated())
				{
					from.Outgoing = edge.First;
				}
				else
				{
					var free = from.FindFreeIncident();
					var free2 = free.Next;
					// After this, a walk that reached from by way of free leaves along the new
					// edge and returns on Second to where free used to lead.
					free.Next = edge.First;
					edge.First.Prev = free;
					free2.Prev = edge.Second;
					edge.Second.Next = free2;
				}

				if (to.IsIsolated())
				{
					to.Outgoing = edge.Second;
				}
				else
				{
					var free = to.FindFreeIncident();
					var free2 = free.Next;
					free.Next = edge.Second;
					edge.Second.Prev = free;
					free2.Prev = edge.First;
					edge.First.Next = free2;
				}

				edgeTable.Add((from.Id, to.Id), edge);
				edgeTable.Add((to.Id, from.Id), edge);

				halfEdges.AddLast(edge.First);
				halfEdges.AddLast(edge.Second);
				edges.AddLast(edge);

				// Half-edge and edge ids come from the list counts at insertion, not from the
				// static counters.
				edge.First.Id = halfEdges.Count - 2;
				edge.Second.Id = halfEdges.Count - 1;
				edge.Id = edges.Count - 1;
			}
			else
			{
				Debug.LogError("Parallel edges are not allowed!");
			}
		}

		/// <summary>
		/// Reorders the links so that o directly follows i. The stretch that used to follow i is
		/// moved to follow another free half-edge coming into o's origin. Returns false when no
		/// such half-edge exists.
		/// </summary>
		protected bool MakeAdjacent(HalfEdge i, HalfEdge o)
		{
			if (i.Next == o)
			{
				return true;
			}

			var in_next = i.Next;
			var out_prev = o.Prev;
			var @out = o.Origin.FindFreeIncident(o.Pair, i);
			if (@out == null)
			{
				return false;
			}

			var out2 = @out.Next;

			i.Next = o;
			o.Prev = i;

			@out.Next = in_next;
			in_next.Prev = @out;

			out_prev.Next = out2;
			out2.Prev = out_prev;
			return true;
		}

		private Face AddFace(Face face, IReadOnlyCollection<Vertex> vs)
		{
			var edge_array = new Edge[vs.Count];
			for (var i = 0; i < vs.Count; i++)
			{
				var sv = vs.ElementAt(i);
				// The modulo closes the polygon: for [a,b,c] the edges are a-b, b-c and c-a.
				var tv = vs.ElementAt((i + 1) % vs.Count);
				if (edgeTable.TryGetValue((sv.Id, tv.Id), out var found))
				{
					edge_array[i] = found;
				}
				else
				{
					var created = new Edge();
					AddEdge(created, sv, tv);
					edge_array[i] = created;
				}
			}

			var selected_array = new HalfEdge[edge_array.Length];
			var can_be_selected_array = new bool[edge_array.Length];
			var first = 0;
			for (var i = 0; i < edge_array.Length; i++)
			{
				// first ends up as the last edge that already borders a face, or 0 if none does,
				// so the direction check below starts from an edge whose side is already fixed.
				var can_be_selected_as_first = !edge_array[i].First.IsFree() || !edge_array[i].Second.IsFree();
				can_be_selected_array[i] = can_be_selected_as_first;
				if (can_be_selected_as_first)
				{
					first = i;
				}

				// Prefers First when both sides are free; if both sides already have faces, a
				// third face cannot be added on that edge.
				if (edge_array[i].First.IsFree())
				{
					selected_array[i] = edge_array[i].First;
				}
				else if (edge_array[i].Second.IsFree())
				{
					selected_array[i] = edge_array[i].Second;
				}
				else
				{
					throw new Exception($"Unknown state.");
				}
			}

			// Walks the selected half-edges from first; when one does not start where the previous
			// one ended, its pair is used instead, which keeps the whole loop pointing one way.
			var current = selected_array[first].Toward.Id;
			for (var i = 1; i < selected_array.Length; i++)
			{
				var selected_index = (i + first) % selected_array.Length;
				if (selected_array[selected_index].Origin.Id != current)
				{
					if (selected_array[selected_index].Pair.IsFree())
					{
						selected_array[selected_index] = selected_array[selected_index].Pair;
					}
					else
					{
						throw new Exception($"Constraint is not possible to be satisfied!");
					}
				}

				current = selected_array[selected_index].Toward.Id;
			}

			face.HalfEdge = selected_array[0];

			for (var i = 0; i < selected_array.Length; i++)
			{
				// LeftFace is set before splicing, so the half-edge no longer counts as free when
				// later splices look for free half-edges.
				selected_array[i].LeftFace = face;
				// A failed splice means a non-manifold vertex and is reported as an error.
				if (!MakeAdjacent(selected_array[i], selected_array[(i + 1) % selected_array.Length]))
				{
					throw new Exception($"Non-manifold vertex: no free gap to splice the face loop.");
				}
			}

			faces.AddLast(face);
			prepared = false;
			face.Id = faces.Count - 1;
			return face;
		}

		/// <summary>
		/// Clears LeftFace around the loop but keeps the half-edges and edges, which then count as
		/// free again.
		/// </summary>
		private void RemoveFace(Face face)
		{
			var current = face.HalfEdge;
			do
			{
				current.LeftFace = null;
				current = current.Next;
			} while (current != face.HalfEdge);

			faces.Remove(face);
		}

		/// <summary>
		/// Removes the faces on both sides first. Then, for each half-edge, it links the
		/// half-edge's Prev to the next outgoing half-edge around its origin, moves the vertex's
		/// Outgoing off it, or sets Outgoing to null if this was the vertex's only edge.
		/// </summary>
		private void RemoveEdge(Edge edge)
		{
			// remove right faces if exist
			if (edge.First.LeftFace != null)
			{
				RemoveFace(edge.First.LeftFace);
			}

			if (edge.Second.LeftFace != null)
			{
				RemoveFace(edge.Second.LeftFace);
			}

			// topological operation over first
			var from_vertex = edge.First.Origin;
			var from_prev = edge.First.Prev;
			var from_rotate = edge.First.RotateNext();
			if (from_vertex.Outgoing == edge.First)
			{
				if (from_rotate == edge.First)
				{
					from_vertex.Outgoing = null;
				}
				else
				{
					from_vertex.Outgoing = from_rotate;
				}
			}

			from_prev.Next = from_rotate;
			from_rotate.Prev = from_prev;

			// topological operation over second
			var to_vertex = edge.Second.Origin;
			var to_prev = edge.Second.Prev;
			var to_rotate = edge.Second.RotateNext();
			if (to_vertex.Outgoing == edge.Second)
			{
				if (to_rotate == edge.Second)
				{
					to_vertex.Outgoing = null;
				}
				else
				{
					to_vertex.Outgoing = to_rotate;
				}
			}

			to_prev.Next = to_rotate;
			to_rotate.Prev = to_prev;

			// remove link-ed list and dictionary
			edgeTable.Remove((from_vertex.Id, to_vertex.Id));
			edgeTable.Remove((to_vertex.Id, from_vertex.Id));
			halfEdges.Remove(edge.First);
			halfEdges.Remove(edge.Second);
			edges.Remove(edge);
		}

		private void RemoveVertex(Vertex vertex)
		{
			if (!vertex.IsIsolated())
			{
				HalfEdge prev;
				var outgoing = vertex.Outgoing;

				// Steps to the next outgoing edge before removing the current one; when the step
				// lands on the same edge it steps once more, and the loop ends when it comes back
				// to the half-edge it just removed.
				do
				{
					prev = outgoing;
					outgoing = outgoing.RotateNext();
					if (outgoing.Edge == prev.Edge)
					{
						outgoing = outgoing.RotateNext();
					}

					RemoveEdge(prev.Edge);
				} while (prev != outgoing);
			}

			vertices.Remove(vertex);
		}

		/// <summary>
		/// Face preparation runs once until faces are added or vertex positions are set, which
		/// reset the flag so the faces are prepared again.
		/// </summary>
		private void PrepareFaces()
		{
			if (!prepared)
			{
				foreach (var face in faces)
				{
					face.Prepare();
				}

				prepared = true;
			}
		}

		private FaceHandle AddFace(IReadOnlyCollection<Vertex> vs)
		{
			return new FaceHandle(this, AddFace(new Face(), vs));
		}

		private FaceHandle AddTriangle(Vertex v0, Vertex v1, Vertex v2)
		{
			return AddFace(new Vertex[] { v0, v1, v2 });
		}

		/// <summary>
		/// Keeps the hit nearest to the ray origin; on equal distances the face found first wins.
		/// </summary>
		public bool Raycast(Ray ray, out Hit hit)
		{
			PrepareFaces();

			Hit nearest = null;
			var minDist = float.PositiveInfinity;
			foreach (var face in faces)
			{
				if (face.Raycast(ray, out var h))
				{
					var dist = (ray.origin - h.Point).magnitude;
					if (dist < minDist)
					{
						minDist = dist;
						nearest = new Hit
						{
							Face = face,
							Point = h.Point,
							TexCoord = h.TexCoord
						};
					}
				}
			}

			hit = nearest;
			return nearest != null;
		}

		/// <summary>
		/// Ranks vertices by the length of the cross product, which is their distance from the
		/// ray's line because Unity stores a unit direction, and breaks ties by distance from the
		/// origin. Returns the index in list order, and First() throws on an empty mesh.
		/// </summary>
		public int GetNearestVertex(Ray ray)
		{
			var vertexRankingArray = new (int VertexIndex, float Cross, float Dist)[vertices.Count];
			foreach (var (v_, i_) in vertices.Select((v_, i_) => (v_, i_)))
			{
				var cross = Vector3.Cross(ray.direction, v_.Position - ray.origin).magnitude;
				vertexRankingArray[i_] = (i_, cross, (v_.Position - ray.origin).magnitude);
			}

			return vertexRankingArray.OrderBy(x => x.Cross).ThenBy(x => x.Dist).First().VertexIndex;
		}

		public VertexHandle AddVertex(Vector3 point)
		{
			return new VertexHandle(this, AddVertexInner(new Vertex(point)));
		}

		public VertexHandle AddVertex(Vector3 point, Vector2 texcoord)
		{
			var vertex = AddVertexInner(new Vertex(point));
			vertex.TexCoord = texcoord;
			return new VertexHandle(this, vertex);
		}

		public FaceHandle AddFace(IEnumerable<VertexHandle> handles)
		{
			return new FaceHandle(
				this, AddFace(new Face(), handles.Select(h => h.Vertex).ToArray()));
		}

		public FaceHandle AddQuad(VertexHandle v0, VertexHandle v1, VertexHandle v2, VertexHandle v3)
		{
			return AddFace(new Vertex[] { v0.Vertex, v1.Vertex, v2.Vertex, v3.Vertex });
		}

		public FaceHandle AddTriangle(VertexHandle v0, VertexHandle v1, VertexHandle v2)
		{
			return AddFace(new Vertex[] { v0.Vertex, v1.Vertex, v2.Vertex });
		}

		/// <summary>
		/// Copies the vertices with their attributes, maps the other mesh's ids to the new
		/// vertices, then rebuilds each face in the same vertex order.
		/// </summary>
		public void AddMesh(Mesh other)
		{
			var otherVertexIdToSelfVertexTable = new Dictionary<int, Vertex>();
			foreach (var otherVertex in other.vertices)
			{
				var selfVertex = AddVertex(otherVertex.Position);
				selfVertex.Vertex.TexCoord = otherVertex.TexCoord;
				selfVertex.Vertex.BoneIndices = otherVertex.BoneIndices;
				selfVertex.Vertex.BoneWeights = otherVertex.BoneWeights;
				otherVertexIdToSelfVertexTable.Add(otherVertex.Id, selfVertex.Vertex);
			}

			foreach (var otherFace in other.faces)
			{
				AddFace(otherFace.GetVertices().Select(o => otherVertexIdToSelfVertexTable[o.Id]).ToArray());
			}
		}

		/// <summary>
		/// Positions are given in list order, and the array must have at least as many entries as
		/// there are vertices.
		/// </summary>
		public void SetVertexPositions(Vector3[] vs)
		{
			int index = 0;
			foreach (var v in vertices)
			{
				v.Position = vs[index];
				index++;
			}

			prepared = false;
		}

		public UnityEngine.Mesh ToUnityMesh()
		{
			PrepareFaces();

			// Maps vertex ids to list positions, because ids keep counting across meshes and do
			// not start at zero.
			var vertexMap = new Dictionary<int, int>();

			var vertexArray = new Vector3[vertices.Count];
			var uvArray = new Vector2[vertices.Count];
			foreach (var (v_, i_) in vertices.Select((v_, i_) => (v_, i_)))
			{
				vertexArray[i_] = v_.Position;
				uvArray[i_] = v_.TexCoord;
				vertexMap.Add(v_.Id, i_);
			}

			var triangleIndices = new List<int>();
			foreach (var face in faces)
			{
				// Simple triangulation
				foreach (var vertex in face.GetTriangleVerticesClockwise())
				{
					triangleIndices.Add(vertexMap[vertex.Id]);
				}
			}

			var mesh = new UnityEngine.Mesh
			{
				vertices = vertexArray,
				uv = uvArray,
				triangles = triangleIndices.ToArray()
			};

			mesh.RecalculateBounds();
			mesh.RecalculateNormals();
			mesh.RecalculateTangents();
			return mesh;
		}

		public bool Verify()
		{
			var ret = true;
			foreach (var he in halfEdges)
			{
				if (he.Prev == null)
				{
					Debug.LogWarning($"Prev of half-edge {he.Uuid} is null.");
					ret = false;
				}
				else if (he.Next == null)
				{
					Debug.LogWarning($"Next of half-edge {he.Uuid} is null.");
					ret = false;
				}
				else
				{
					if (he != he.Next.Prev || he != he.Prev.Next)
					{
						Debug.LogWarning($"Half-edge {he.Uuid} has inconsistent prev/next.");
						ret = false;
					}

					if (he != he.Pair.Pair)
					{
						Debug.LogWarning($"Half-edge {he.Uuid} has inconsistent pair.");
						ret = false;
					}
				}
			}

			return ret;
		}

		public string DumpDot()
		{
			var sb = new StringBuilder("digraph G {\n");

			foreach (var halfEdge in halfEdges)
			{
				sb.AppendFormat("\"{0}\" -> {1} [label=\"{2}\"]\n", halfEdge.Origin.Id, halfEdge.Toward.Id,
					halfEdge.LeftFace?.Id);
			}

			sb.Append("}\n");
			return sb.ToString();
		}

		public string DumpObj()
		{
			var reverseVertexIndex = new Dictionary<int, int>();

			var sb = new StringBuilder($"#verts = {vertices.Count}, #faces = {faces.Count}\n");
			foreach (var (v_, i_) in vertices.Select((v_, i_) => (v_, i_)))
			{
				// The x coordinate is negated in the OBJ output.
				sb.AppendFormat("v {0} {1} {2} 1.0\n", -v_.Position.x, v_.Position.y, v_.Position.z);
				reverseVertexIndex.Add(v_.Id, i_);
			}

			sb.Append("\n");

			foreach (var vertex in vertices)
			{
				sb.AppendFormat("vt {0} {1}\n", vertex.TexCoord.x, vertex.TexCoord.y);
			}

			sb.Append("\n");

			foreach (var face in faces)
			{
				sb.Append("f");
				foreach (var vertex in face.GetVertices())
				{
					// OBJ indices start at 1, and one index serves both v and vt because both
					// lists are written in the same vertex order.
					sb.AppendFormat(" {0}/{0}", reverseVertexIndex[vertex.Id] + 1);
				}

				sb.Append("\n");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Expects uv and boneWeights arrays as long as the vertex array; each bone weight becomes
		/// four indices and four weights.
		/// </summary>
		public static Mesh FromUnityMesh(UnityEngine.Mesh native)
		{
			var mesh = new Mesh();

			var vertices = native.vertices;
			var boneWeights = native.boneWeights;
			var uvs = native.uv;

			var vertexIndex = 0;
			var allVertexHandles = new VertexHandle[vertices.Length];
			foreach (var vertex in vertices)
			{
				var vertexHandle = mesh.AddVertex(vertex);
				var boneWeight = boneWeights[vertexIndex];
				vertexHandle.Vertex.TexCoord = uvs[vertexIndex];
				vertexHandle.Vertex.BoneIndices = ImmutableArray.Create(boneWeight.boneIndex0, boneWeight.boneIndex1, boneWeight.boneIndex2, boneWeight.boneIndex3);
				vertexHandle.Vertex.BoneWeights = ImmutableArray.Create(boneWeight.weight0, boneWeight.weight1, boneWeight.weight2, boneWeight.weight3);
				allVertexHandles[vertexIndex] = vertexHandle;
				vertexIndex++;
			}

			var triangles = native.triangles;
			// Index entries left over after the last full set of three are ignored.
			for (var trianglesIndex = 0; trianglesIndex < triangles.Length / 3; trianglesIndex++)
			{
				// Adds each triangle in the order 0, 2, 1, so indices [4,5,6] become vertices 4,
				// 6, 5, which reverses the winding.
				mesh.AddTriangle(allVertexHandles[triangles[3 * trianglesIndex]],
					allVertexHandles[triangles[3 * trianglesIndex + 2]],
					allVertexHandles[triangles[3 * trianglesIndex + 1]]);
			}

			return mesh;
		}
	}
}
