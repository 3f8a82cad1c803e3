/*
 * Builds and maintains a 3D preview of a polyline: a cylinder prefab instance spanning each pair
 * of consecutive points and a sphere prefab instance at every point. Each sphere carries a
 * DraggablePathLine whose move and release events are relayed through OnMove and OnUp with the
 * point's index, leaving the caller to react. UpdatePoints repositions the existing objects in
 * place, so the number of points is fixed at construction. Dispose destroys everything created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    internal class DraggablePath
    {
        public Action<Ray, int> OnMove;
        public Action<Ray, int> OnUp;

        private GameObject cylinder;
        private GameObject sphere;
        private float cylinderScale = 0.1f;

        private List<Vector3> path;
        private float r;
        private List<GameObject> cylinders;
        private List<GameObject> spheres;
        private string hairId;

        public DraggablePath(string hairId, List<Vector3> path, float r)
        {
            cylinder = (GameObject)Resources.Load("AxisCylinder");
            sphere = (GameObject)Resources.Load("AxisSphere");

            // The caller's list is kept by reference, so UpdatePoints writes new positions into
            // that same list.
            this.path = path;
            this.r = r;
            this.cylinders = new List<GameObject>();
            this.spheres = new List<GameObject>();

            this.hairId = hairId;

            DrawPath();
        }

        public void Dispose()
        {
            for (int i = 0; i < cylinders.Count; i++)
            {
                GameObject.Destroy(cylinders[i]);
            }
            for (int i = 0; i < spheres.Count; i++)
            {
                GameObject.Destroy(spheres[i]);
            }
        }

        public void UpdatePoints(List<Vector3> newPath)
        {
            // Only the first path.Count entries of newPath are read; a shorter list throws.
            for (int i = 0; i < path.Count; i++)
            {
                path[i] = newPath[i];
            }

            UpdatePath();
        }

        private void DrawPath()
        {
            // n points give n-1 cylinders, indexed so cylinders[i-1] joins points i-1 and i; an
            // empty or one-point path draws no cylinder.
            for (int i = 1; i < path.Count; i++)
            {
                cylinders.Add(DrawLine(path[i - 1], path[i], i - 1));
            }
            for (int i = 0; i < path.Count; i++)
            {
                spheres.Add(DrawPoint(path[i], i));
            }
        }

        private GameObject DrawLine(Vector3 from, Vector3 to, int id)
        {
            var position = new Vector3(
                (to.x + from.x) / 2,
                (to.y + from.y) / 2,
                (to.z + from.z) / 2
            );
            // Cylinder sits at the segment midpoint with its up axis along the segment; x and z
            // scale are r times 0.1, so r = 0.5 gives 0.05, and y scale is half the segment
            // length, 0.2 for a 0.4-long segment.
            var vec3 = to - from;
            var cyl = GameObject.Instantiate(cylinder, position, Quaternion.identity);
            //rotate along radial
            cyl.transform.up = vec3;
            //only visual effect
            cyl.transform.localScale = new Vector3(r * cylinderScale, vec3.magnitude / 2, r * cylinderScale);
            return cyl;
        }

        private GameObject DrawPoint(Vector3 point, int id)
        {
            var sphereObject = GameObject.Instantiate(sphere, point, Quaternion.identity);
            var sphereComponent = sphereObject.GetComponent<DraggablePathLine>();
            sphereComponent.OnMove += MouseMoveHandler;
            sphereComponent.OnUp += MouseUpHandler;
            // Id is the point index handed back in OnMove and OnUp.
            sphereComponent.Id = id;
            sphereComponent.HairId = hairId;
            return sphereObject;
        }

        private void UpdatePath()
        {
            for (int i = 1; i < path.Count; i++)
            {
                UpdateLine(cylinders[i - 1], path[i - 1], path[i]);
            }

            for (int i = 0; i < path.Count; i++)
            {
                UpdatePoint(spheres[i], path[i]);
            }
        }

        private void UpdateLine(GameObject cyl, Vector3 from, Vector3 to)
        {
            var position = new Vector3(
                (to.x + from.x) / 2,
                (to.y + from.y) / 2,
                (to.z + from.z) / 2
            );
            var vec3 = to - from;
            cyl.transform.position = position;
            cyl.transform.up = vec3;
            //only visual effect
            cyl.transform.localScale = new Vector3(r * cylinderScale, vec3.magnitude / 2, r * cylinderScale);
        }

        private void UpdatePoint(GameObject s, Vector3 position)
        {
            s.transform.position = position;
        }

        private void MouseMoveHandler(Ray ray, int id)
        {
            if (OnMove != null)
            {
                OnMove.Invoke(ray, id);
            }
        }

        private void MouseUpHandler(Ray ray, int id)
        {
            if (OnUp != null)
            {
                OnUp.Invoke(ray, id);
            }
        }
    }
}
