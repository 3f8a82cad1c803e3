/*
 * Shows a chain of joint positions as Unity objects: one knob prefab instance per joint and one
 * cone link per consecutive pair. Create reuses the objects when the joint count is unchanged and
 * rebuilds them otherwise, then places and scales them from the stored positions and radius.
 * Dispose destroys them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    class JointView
    {
        List<Vector3> joints = new List<Vector3>();
        List<GameObject> knobs = new List<GameObject>();
        List<GameObject> links = new List<GameObject>();

        GameObject knobPrefab;

        float diameter;

        public void Create(List<Vector3> js, float r)
        {
            // Objects are rebuilt only when the count changes; Math.Max stops an empty chain from
            // asking for -1 links. E.g. 4 joints give 4 knobs and 3 links.
            if (joints.Count != js.Count)
            {
                CreateKnobs(js.Count);
                CreateLinks(Math.Max(0, js.Count - 1));
            }
            // Copied, so later changes to the caller's list do not move the objects.
            joints = new List<Vector3>(js);
            diameter = 2 * r;
            LocateKnobs();
            LocateLinks();
        }

        public void Dispose()
        {
            foreach (GameObject o in knobs)
                UnityEngine.Object.Destroy(o);
            foreach (GameObject o in links)
                UnityEngine.Object.Destroy(o);
        }

        /// <summary>
        /// Builds a cone with its apex l above yoffset and an N-point ring of radius r at yoffset,
        /// plus a flat base whose ring is duplicated so its normals stay apart from the sides: 2N+2
        /// vertices, 2N triangles.
        /// </summary>
        static Mesh GenerateCone(int N, float r, float l, float yoffset)
        {
            Mesh m = new Mesh();
            List<Vector3> vertices = new List<Vector3>();
            List<int> tris = new List<int>();

            // top surface
            vertices.Add(new Vector3(0, l + yoffset, 0));
            for (int i = 0; i < N; i++)
            {
                vertices.Add(new Vector3(r * Mathf.Cos(2 * (float)Math.PI * i / N), yoffset, r * Mathf.Sin(2 * (float)Math.PI * i / N)));
                tris.Add(0);
                tris.Add(1 + (i + 1) % N);
                tris.Add(1 + i);
            }

            // bottom surface
            vertices.Add(new Vector3(0, yoffset, 0));
            for (int i = 0; i < N; i++)
            {
                vertices.Add(new Vector3(r * Mathf.Cos(2 * (float)Math.PI * i / N), yoffset, r * Mathf.Sin(2 * (float)Math.PI * i / N)));
                // The base lists its vertices in the opposite order from the sides, so it faces
                // the other way.
                tris.Add(N + 1);
                tris.Add(N + 2 + i);
                tris.Add(N + 2 + (i + 1) % N);
            }

            m.SetVertices(vertices);
            m.SetTriangles(tris, 0);
            m.RecalculateBounds();
            m.RecalculateNormals();
            m.RecalculateTangents();

            return m;
        }

        void CreateKnobs(int num)
        {
            // Loaded once and kept for later rebuilds.
            if (knobPrefab == null)
                knobPrefab = (GameObject)Resources.Load("JointKnob");

            knobs.ForEach(UnityEngine.Object.Destroy);
            knobs = new List<GameObject>(num);

            for (int i = 0; i < num; i++)
            {
                GameObject go = UnityEngine.Object.Instantiate(knobPrefab);
                knobs.Add(go);
            }
        }

        GameObject GenerateLink()
        {
            GameObject go = new GameObject();

            MeshFilter mf = go.AddComponent<MeshFilter>();
            // Apex at y 0.5 and base at y -0.5 give a unit cone centred on the origin, so the
            // link's scale sets its size directly.
            mf.sharedMesh = GenerateCone(10, .5f, 1f, -.5f);

            MeshRenderer mr = go.AddComponent<MeshRenderer>();
            mr.sharedMaterial = (Material)Resources.Load("JointMaterial");

            return go;
        }

        void CreateLinks(int num)
        {
            links.ForEach(UnityEngine.Object.Destroy);
            links = new List<GameObject>(num);

            for (int i = 0; i < num; i++)
            {
                GameObject go = GenerateLink();
                links.Add(go);
            }
        }

        void LocateKnobs()
        {
            for (int i = 0; i < joints.Count; i++)
            {
                knobs[i].transform.position = joints[i];
                knobs[i].transform.localScale = new Vector3(diameter, diameter, diameter);
            }
        }

        void LocateLinks()
        {
            for (int i = 0; i < joints.Count - 1; i++)
            {
                Vector3 a = joints[i];
                Vector3 b = joints[i + 1];
                Vector3 d = b - a;
                // Placed at the midpoint, with local up, the cone's axis, pointing from a to b.
                links[i].transform.position = new Vector3((b.x + a.x) / 2, (b.y + a.y) / 2, (b.z + a.z) / 2);
                links[i].transform.up = d;
                // Width equals the knob diameter; length is the distance minus one diameter,
                // clamped to 0..1. E.g. r 0.1 and joints 0.5 apart give 0.5 - 0.2 + 0.001 = 0.301.
                links[i].transform.localScale = new Vector3(diameter, Mathf.Clamp01(d.magnitude - diameter + 0.001f), diameter);
            }
        }
    }
}
