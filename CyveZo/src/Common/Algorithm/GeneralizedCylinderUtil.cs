/*
 * Builds a triangle mesh for a generalized cylinder and looks up normals and UVs on its surface by
 * raycasting. The cylinder is a tube whose cross-section at each axis point is given by radii at
 * fixed angles. GenerateMesh first adds the scaled offset points to the raw ones. FinalizeParams
 * then turns the combined points into one curve per hull angle plus a wrap-around entry, and
 * Interpolate blends neighbouring curves to get a surface point for any height parameter and
 * angle. Columns of the mesh are sampled in parallel and then stitched into triangles whose
 * winding follows the sign of the transform's scaling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using Curve3 = CyveZo.Common.Types.Curve3;
using CyveZo.Common.Types;
using Submesh = CyveZo.Common.Types.Submesh;
using System.Threading.Tasks;
using Debug = UnityEngine.Debug;

namespace CyveZo.Common.Algorithm
{
    static class GeneralizedCylinderUtil
    {
        /// <summary>
        /// Direction passed to CylinderPoint.HullInWorld when CalculateWorldHull places hull radii
        /// in space, so the tube's axis runs downward.
        /// </summary>
        public static readonly Vector3 axisDirection = Vector3.down;

        /// <summary>
        /// Get CylinderPoints list by interpolating raw and offset.
        /// </summary>
        public static List<CylinderPoint> GetCylinderPoints(List<CylinderPoint> rawCylinderPoints, List<CylinderPoint> offsetCylinderPoints, float scaling)
        {
            List<CylinderPoint> cylinderPoints = new List<CylinderPoint>();
            // offsetCylinderPoints is indexed with the same i, so it needs at least as many
            // entries as the raw list, and Zip cuts each hull to the shorter of the two hulls.
            for (int i = 0; i < rawCylinderPoints.Count; ++i)
            {
                // Only logs when the combined x is NaN; the point is still added.
                if (float.IsNaN((rawCylinderPoints[i].position + scaling * offsetCylinderPoints[i].position).x))
                {
                    Debug.Log("nan");
                }
                // Position is raw plus scaled offset, hull angles and radii are raw plus unscaled
                // offset, and rotation comes from the raw point alone. The first point's radii are
                // forced to 0 so the tube closes to a point there; e.g. raw radius 0.5 and offset
                // 0.1 give 0.6 for i ≥ 1 and 0 for i = 0.
                cylinderPoints.Add(new CylinderPoint
                {
                    position = rawCylinderPoints[i].position + scaling * offsetCylinderPoints[i].position,
                    quaternion = rawCylinderPoints[i].quaternion,
                    hull = rawCylinderPoints[i].hull.Zip(offsetCylinderPoints[i].hull, (arg1, arg2) => new AngleRadius
                    {
                        angle = arg1.angle + arg2.angle,
                        //center is not changed
                        radius = i == 0 ? 0 : arg1.radius + arg2.radius
                    }).ToList()
                });
            }
            return cylinderPoints;
        }

        /// <summary>
        /// Returns the straight distance between the first and last positions, not the path length,
        /// and 0 for two points or fewer; e.g. ends (0,0,0) and (0,-3,4) give 5.
        /// </summary>
        public static float GetHeight(List<CylinderPoint> cylinderPoints)
        {
            //if TextureParameter curve is not set yet
            if (cylinderPoints.Count <= 2) {
                return 0;
            }
            return (cylinderPoints[0].position - cylinderPoints.Last().position).magnitude;
        }

        /// <summary>
        /// Largest hull radius over all points; an empty list or only non-positive radii give 0.
        /// GenerateMesh and the raycast helpers divide this by 10 to get a row step or a hit
        /// distance.
        /// </summary>
        public static float GetRadius(List<CylinderPoint> rawCylinderPoints)
        {
            float maxRadius = 0;
            foreach (CylinderPoint cp in rawCylinderPoints)
            {
                foreach (AngleRadius ar in cp.hull)
                {
                    if (ar.radius > maxRadius) maxRadius = ar.radius;
                }
            }
            return maxRadius;
        }

        public static void FinalizeParams(out float length, out Curve3 axis, out List<float> angles, out List<Quaternion> quaternions, out List<Curve3> curves,
            List<CylinderPoint> cylinderPoints, int maxDivision = 100, float minDistance = 0.01f)
        {
            // length is the summed segment length of the axis polyline and axis is a curve through
            // the positions; GenerateMesh uses neither. The first point and its hull must exist.
            length = 0;
            for (int i = 0; i < cylinderPoints.Count - 1; ++i)
            {
                length += (cylinderPoints[i + 1].position - cylinderPoints[i].position).magnitude;
            }

            axis = new Curve3(cylinderPoints.Select(x => x.position).ToArray(), maxDivision, minDistance);

            // worldHull[k] holds the world point of hull entry k at every cylinder point, which
            // becomes one curve per angle below.
            List<List<Vector3>> worldHull = CalculateWorldHull(cylinderPoints);

            angles = new List<float>();
            quaternions = new List<Quaternion>();
            // Angles and rotations come from the first point only, so every ring is interpolated
            // with those angles.
            for (int k = 0; k < cylinderPoints[0].hull.Count; ++k)
            {
                angles.Add(cylinderPoints[0].hull[k].angle);
                quaternions.Add(cylinderPoints[0].quaternion);
            }
            // Repeat the first angle plus 360 so the last interval closes the circle: 0,90,180,270
            // become 0,90,180,270,360. Quaternions and curves get the matching repeat, which keeps
            // all three lists one longer than the hull.
            angles.Add(angles[0] + 360);
            quaternions.Add(quaternions[0]);

            curves = new List<Curve3>();
            foreach (List<Vector3> hullPoints in worldHull)
            {
                curves.Add(new Curve3(hullPoints.ToArray(), 100, 0.02f));
            }
            // Closing entry matching the extra angle: the first curve is reused for angle + 360.
            curves.Add(curves[0]);
        }

        /// <param name="outCenter"> axis position</param>
        public static Vector3 Interpolate(List<CylinderPoint> cylinderPoints, List<float> angles, List<Quaternion> quaternions, List<Curve3> curves, float p,
            float theta, out Vector3 outCenter, float cx = 0, float cy = 0)
        {
            // p runs from 0 at the first point to 1 at the last, and theta is in degrees. pNorm is
            // the distance from (cx, cy) along direction theta to the unit circle, so p is
            // rescaled to reach the rim there; j and k are the same projection. With the default
            // cx = cy = 0, pNorm is 1 and x, y are just p·cos and p·sin.
            float rTheta = theta / 180 * Mathf.PI;

            float j = Mathf.Cos(rTheta) * cx + Mathf.Sin(rTheta) * cy;
            float k = Mathf.Cos(rTheta) * cx + Mathf.Sin(rTheta) * cy;
            float pNorm = -j + Mathf.Sqrt(k * k - (cx * cx + cy * cy - 1));
            float x = cx + p * pNorm * Mathf.Cos(rTheta);
            float y = cy + p * pNorm * Mathf.Sin(rTheta);
            // Theta is rebuilt from the remapped point, bypassing atan2 near x = 0; p = 0 gives x
            // = y = 0 and thus theta 90.
            if (Mathf.Abs(x) < 0.000001)
            {
                if (y < 0) theta = -90;
                else theta = 90;
            }
            else
            {
                theta = Mathf.Atan2(y, x) / Mathf.PI * 180;
            }

            // Brings theta into the range of the angle table; e.g. -90 becomes 270.
            if (theta < 0)
            {
                theta += 360;
            }
            // p becomes the remapped point's distance from the origin and is the parameter for
            // every curve below. For cx = cy = 0 and p ≥ 0 it equals the input p.
            p = Mathf.Sqrt(x * x + y * y);

            //keep axis position
            Vector3 center = new Vector3();
            // The axis point is the mean of all hull curves at p, skipping the last curve because
            // it repeats the first.
            for (int i = 0; i < curves.Count - 1; i++)
            {
                center += curves[i].Interpolate(p);
            }
            center /= curves.Count - 1;
            outCenter = center;

            // The first table angle above theta marks the interval [angles[i-1], angles[i]) that
            // holds theta.
            for (int i = 1; i < angles.Count; ++i)
            {
                if (theta < angles[i])
                {
                    // r is theta's offset from the lower angle in radians, and a and b are the
                    // distances from the centre to the two neighbouring curves. The local vector
                    // (-b·sin r, 0, -a·cos r) gives distance a along -z at r = 0 and b along -x at
                    // r = 90°, an elliptic arc when the curves are 90° apart. It is turned about
                    // up by the lower angle, then by the stored rotation, then flipped from up to
                    // down.
                    float r = (theta - angles[i - 1]) / 180 * Mathf.PI;
                    float a = (curves[i - 1].Interpolate(p) - center).magnitude;
                    float b = (curves[i].Interpolate(p) - center).magnitude;
                    return center + Quaternion.FromToRotation(Vector3.up, Vector3.down) * quaternions[i] * Quaternion.AngleAxis(angles[i - 1], Vector3.up) *
                        new Vector3(-b * Mathf.Sin(r), 0, -a * Mathf.Cos(r));
                }
            }
            // Reached only when theta is not below the last angle (first angle + 360); the last
            // curve's distance is then placed along that angle.
            return center + Quaternion.FromToRotation(Vector3.up, Vector3.down) * quaternions[quaternions.Count - 1] *
                Quaternion.AngleAxis(angles[angles.Count - 1], Vector3.up) * new Vector3(0, 0, -(curves[curves.Count - 1].Interpolate(p) - center).magnitude);
        }

        /// <summary>
        /// Transposes per-point hull positions into per-angle lists. The first point's hull count
        /// sets how many lists exist, so no later point may yield more hull entries.
        /// </summary>
        public static List<List<Vector3>> CalculateWorldHull(List<CylinderPoint> cylinderPoints)
        {
            List<List<Vector3>> worldHull = new List<List<Vector3>>();
            for (int i = 0; i < cylinderPoints[0].hull.Count; ++i)
            {
                worldHull.Add(new List<Vector3>());
            }

            for (int j = 0; j < cylinderPoints.Count; ++j)
            {
                List<Vector3> hullInWorld = cylinderPoints[j].HullInWorld(axisDirection);
                for (int i = 0; i < hullInWorld.Count; ++i)
                {
                    worldHull[i].Add(hullInWorld[i]);
                }
            }
            return worldHull;
        }

        /// <summary>
        /// Combines raw and offset points, builds the interpolation tables, then meshes. The raw
        /// points are still passed on because the row count is derived from the raw radii.
        /// </summary>
        public static UnresolvedMesh GenerateMesh(Matrix4x4 guideLocalToPartOrigin,List<CylinderPoint> rawCylinderPoints, List<CylinderPoint> offsetCylinderPoints, float scaling, int circleDivision = 33)
        {
            List<CylinderPoint> cylinderPoints = GetCylinderPoints(rawCylinderPoints, offsetCylinderPoints, scaling);
            float length;
            Curve3 axis;
            List<float> angles;
            List<Quaternion> quaternions;
            List<Curve3> curves;
            FinalizeParams(out length, out axis, out angles, out quaternions, out curves, cylinderPoints);
            return GenerateMesh(guideLocalToPartOrigin, rawCylinderPoints, cylinderPoints, angles, quaternions, curves, scaling, circleDivision);
        }

        public static UnresolvedMesh GenerateMesh(Matrix4x4 guideLocalToPartOrigin, List<CylinderPoint> rawCylinderPoints, List<CylinderPoint> cylinderPoints, List<float> angles,
            List<Quaternion> quaternions, List<Curve3> curves, float scaling, int circleDivision = 33)
        {
            //a circle has 32 vertices
            //for number of vertical divisions
            int heightDivision = (int)Mathf.Max(GetHeight(cylinderPoints) / (GetRadius(rawCylinderPoints) / 10), 30);
            // heightDivision above is height over a tenth of the largest raw radius, at least 30;
            // e.g. height 2 and radius 0.5 give 2 / 0.05 = 40 rows. Vertices are addressed as j *
            // circleDivision + i, with row j from 0 to heightDivision and column i below
            // circleDivision.
            Vector3[] vertices = new Vector3[((heightDivision + 1) * (circleDivision + 1))];
            Vector2[] uvs = new Vector2[vertices.Length];
            List<int> triangleIndices = new List<int>(heightDivision * circleDivision * 3 * 2);

            // A negative scaling determinant means the transform mirrors the mesh, so triangle
            // winding is flipped below to keep faces oriented the same way.
            bool reverseVertexOrder = MatrixUtil.ScalingDeterminant(guideLocalToPartOrigin) < 0;

            /* NOTE
             * Curveの計算がボトルネックになることが多いので, Curveの計算回数を
             * 最小限になるように並べ替えて, Parallel.Forで並列化
             */
            Parallel.For(0, circleDivision, i =>
            {
                //y is axis direction
                Vector3[] pathVertices = new Vector3[heightDivision + 1];

                // Theta runs from 0 to 1 inclusive, so the first and last columns both sit at
                // 0°/360° and form a seam with u = 0 and u = 1. With 33 columns the step is 1/32,
                // or 11.25°. Each iteration writes only its own column's slots, so the parallel
                // writes never overlap.
                float theta = (float)i / (float)(circleDivision - 1);

                //generator path
                for (int j = 0; j < heightDivision + 1; ++j)
                {
                    float p = (float)j / (float)(heightDivision);
                    // Samples the generator line at evenly spaced p; axisPos is not used.
                    pathVertices[j] = Interpolate(cylinderPoints, angles, quaternions, curves, p, theta * 360, out var axisPos);
                }

                // A curve is fitted through the samples and resampled at the same p values, then
                // moved into the part-origin space.
                Curve3 generatorCurve = new Curve3(pathVertices, 100, 0.02f);

                for (int j = 0; j < heightDivision + 1; ++j)
                {
                    float p = (float)j / (float)(heightDivision);
                    vertices[j * circleDivision + i] = guideLocalToPartOrigin.MultiplyPoint(generatorCurve.Interpolate(p));
                    // u is the angle fraction and v the height fraction.
                    uvs[j * circleDivision + i] = new Vector2(theta, p);
                }
            });

            //if normal is not correct, trianges are removed.

            float sqrThreshold = Mathf.Epsilon * Mathf.Epsilon;
            // Each cell between rows j, j+1 and columns i, i+1 becomes two triangles. Since i
            // stops at circleDivision - 2 the modulo never wraps, and the duplicated seam column
            // closes the tube. sqrThreshold is Epsilon squared, which underflows to 0 in float, so
            // a triangle is dropped only when two of its corners coincide exactly, e.g. where a
            // ring has collapsed to a point.
            for (int j = 0; j < heightDivision; ++j)
            {
                for (int i = 0; i < circleDivision - 1; ++i)
                {
                    int ijIndex = circleDivision * j + i % circleDivision;
                    int ijUpIndex = circleDivision * j + ((i + 1) % circleDivision);
                    int ijUpLeftIndex = circleDivision * (j + 1) + ((i + 1) % circleDivision);
                    int LowIndex = circleDivision * (j + 1) + i % circleDivision;

                    //check triangle squareness
                    if ((vertices[ijIndex] - vertices[ijUpIndex]).sqrMagnitude > sqrThreshold
                        && (vertices[ijUpIndex] - vertices[ijUpLeftIndex]).sqrMagnitude > sqrThreshold
                        && (vertices[ijUpLeftIndex] - vertices[ijIndex]).sqrMagnitude > sqrThreshold)
                    {
                        // Only the order of the same three vertices changes for mirrored
                        // transforms.
                        if (!reverseVertexOrder)
                        {
                            triangleIndices.Add(ijIndex);
                            triangleIndices.Add(ijUpIndex);
                            triangleIndices.Add(ijUpLeftIndex);
                        }
                        else
                        {
                            triangleIndices.Add(ijUpLeftIndex);
                            triangleIndices.Add(ijUpIndex);
                            triangleIndices.Add(ijIndex);
                        }
                    }
                    if ((vertices[ijUpLeftIndex] - vertices[LowIndex]).sqrMagnitude > sqrThreshold
                        && (vertices[LowIndex] - vertices[ijIndex]).sqrMagnitude > sqrThreshold
                        && (vertices[ijIndex] - vertices[ijUpLeftIndex]).sqrMagnitude > sqrThreshold)
                    {
                        if (!reverseVertexOrder)
                        {
                            triangleIndices.Add(ijUpLeftIndex);
                            triangleIndices.Add(LowIndex);
                            triangleIndices.Add(ijIndex);
                        }
                        else
                        {
                            triangleIndices.Add(ijIndex);
                            triangleIndices.Add(LowIndex);
                            triangleIndices.Add(ijUpLeftIndex);
                        }
                    }
                }
            }

            // Every vertex is bound fully to bone 0.
            BoneWeight[] boneWeights = new BoneWeight[vertices.Length];
            for (int i = 0; i < boneWeights.Length; ++i)
            {
                boneWeights[i] = new BoneWeight()
                {
                    boneIndex0 = 0,
                    weight0 = 1,
                    boneIndex1 = 0,
                    weight1 = 0,
                    boneIndex2 = 0,
                    weight2 = 0,
                    boneIndex3 = 0,
                    weight3 = 0
                };
            }
            
            // A single submesh, keyed Main, holds all triangles; normals and bounds are recomputed
            // only after vertices and indices are set.
            UnresolvedMesh unresolvedMesh = new UnresolvedMesh();
            unresolvedMesh.Vertices = vertices;
            unresolvedMesh.UV = uvs;
            unresolvedMesh.BoneWeights = boneWeights;
            unresolvedMesh.BlendShapes = new BlendShape[0];
            unresolvedMesh.Submeshes = new[]
            {
                new Submesh
                {
                    SubmeshKey = "Main",
                    MeshTopology = MeshTopology.Triangles,
                    Indices = triangleIndices.ToArray()
                }
            };
            unresolvedMesh.RecalculateNormals();
            unresolvedMesh.RecalculateBounds();

            return unresolvedMesh;
        }

        public static Vector3 CalculateNormalAt(List<CylinderPoint> rawCylinderPoints, Types.ICollider collider, Vector3 pos)
        {
            // A hit counts only within a tenth of the largest raw radius of pos. Any uv.y below a
            // hundredth of that is treated as the tube's first ring; e.g. radius 0.5 gives 0.05
            // and 0.0005.
            float maxRadius = GetRadius(rawCylinderPoints) / 10;
            float tolerance = maxRadius / 100;

            Vector3[] directions = new[] { Vector3.down, Vector3.up, Vector3.left, Vector3.right, Vector3.forward, Vector3.back };

            if (collider == null)
            {
                Debug.Log("[GeneralizedCylinder.CalculateNormalAt] Please call GenerateMesh() beforehand.");
                return Vector3.zero;
            }

            // Each ray starts one unit behind pos along dir and runs two units, so it crosses pos
            // from both sides. The first axis direction with a close hit wins, and near v = 0 its
            // normal is replaced by up.
            foreach (Vector3 dir in directions)
            {
                if (collider.Raycast(pos - dir, dir, out Vector3 hitPos, out Vector3 hitNormal, out Vector2 uv, dir.magnitude * 2))
                {
                    if ((hitPos - pos).magnitude < maxRadius)
                    {
                        return Mathf.Abs(uv.y) < tolerance ? Vector3.up : hitNormal;
                    }
                }
            }
            Debug.LogFormat("[GeneralizedCylinder.CalculateNormalAt] Not hit! {0}", pos);
            return Vector3.zero;
        }
        public static Vector2 CalculateUvAt(List<CylinderPoint> rawCylinderPoints, Types.ICollider collider, Vector3 pos, Vector3 hintNormal)
        {
            float maxRadius = GetRadius(rawCylinderPoints) / 10;
            // The hint and its opposite are tried before the six axes. Ray length is twice the
            // direction's length, so even a non-unit hint spans pos - dir to pos + dir.
            Vector3[] directions = new[] { hintNormal, -hintNormal, Vector3.down, Vector3.up, Vector3.left, Vector3.right, Vector3.forward, Vector3.back };
            if (collider == null)
            {
                Debug.Log("[GeneralizedCylinder.CalculateNormalAt] Please call GenerateMesh() beforehand.");
                return Vector2.zero;
            }
            foreach (Vector3 dir in directions)
            {
                // Returns the UV of the first close hit, or zero if no direction hits within the
                // limit.
                if (collider.Raycast(pos - dir, dir, out Vector3 hitPos, out Vector3 hitNormal, out Vector2 uv, dir.magnitude * 2))
                {
                    if ((hitPos - pos).magnitude < maxRadius)
                    {
                        return uv;
                    }
                }
            }
            Debug.LogFormat("[GeneralizedCylinder.CalculateNormalAt] Not hit! {0}", pos);
            return Vector2.zero;
        }
    }
}
