using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Common.Types
{
    internal sealed class GeneralizedCylinder
    {
        private readonly float length;
        private readonly Curve3 axis;
        private readonly Matrix4x4 guideLocalToPartOrigin;
        private readonly Matrix4x4 guideLocalToPartOriginInverse;

        private readonly List<float> angles;
        private readonly List<Quaternion> quaternions;
        private readonly List<Curve3> curves;

        private readonly List<CylinderPoint> rawCylinderPoints;      // 원래의 CylinderPoints
        private readonly List<CylinderPoint> offsetCylinderPoints;   // 오프셋을 적용한 CylinderPoints
        private readonly List<CylinderPoint> cylinderPoints;         // 최종판정에 사용되는 CylinderPoints

        private readonly UnresolvedMesh mesh;
        public UnresolvedMesh Mesh => mesh;

        private readonly ICollider collider;

        /// <summary>
        /// Keeps the transform's local-to-world matrix and its inverse from construction time, so
        /// later moves of the transform are not seen.
        /// </summary>
        private GeneralizedCylinder(float length, Curve3 axis, Transform guideOrigin, List<float> angles, List<Quaternion> quaternions, List<Curve3> curves, List<CylinderPoint> rawCylinderPoints, List<CylinderPoint> offsetCylinderPoints, List<CylinderPoint> cylinderPoints, UnresolvedMesh mesh, ICollider collider)
        {
            this.length = length;
            this.axis = axis;
            this.guideLocalToPartOrigin = guideOrigin.GetLocalToWorld();
            this.guideLocalToPartOriginInverse = this.guideLocalToPartOrigin.inverse;
            this.angles = angles;
            this.quaternions = quaternions;
            this.rawCylinderPoints = rawCylinderPoints;
            this.offsetCylinderPoints = offsetCylinderPoints;
            this.cylinderPoints = cylinderPoints;
            this.curves = curves;
            this.mesh = mesh;
            this.collider = collider;
        }

        public static GeneralizedCylinder Create(Transform guideToPartOriginTransform, List<CylinderPoint> rawCylinderPoints, List<CylinderPoint> offsetCylinderPoints, float scaling)
        {
            if (rawCylinderPoints == null)
            {
                throw new ArgumentNullException(nameof(rawCylinderPoints));
            }

            if (rawCylinderPoints.Count < 1)
            {
                throw new ArgumentException("rawCylinderPoints.Count must be at least 1");
            }

            if (offsetCylinderPoints == null)
            {
                throw new ArgumentNullException(nameof(offsetCylinderPoints));
            }

            if (offsetCylinderPoints.Count < 1)
            {
                throw new ArgumentException("offsetCylinderPoints.Count must be at least 1");
            }

            // The points used for queries come from both the raw and the offset inputs scaled by
            // scaling. Normals and UVs, however, are looked up against the raw points.
            var cylinderPoints = GeneralizedCylinderUtil.GetCylinderPoints(rawCylinderPoints, offsetCylinderPoints, scaling);
            // Builds the axis from the combined points, using 100 divisions and a minimum spacing
            // of 0.01.
            GeneralizedCylinderUtil.FinalizeParams(out var length, out var axis, out var angles, out var quaternions, out var curves, cylinderPoints, 100, 0.01f);
     
            // The mesh is generated with 33 samples around the circumference, and the octree
            // collider below is built from it. The mesh must be complete before the collider is
            // built.
            var mesh = GeneralizedCylinderUtil.GenerateMesh(guideToPartOriginTransform.GetLocalToWorld(), rawCylinderPoints, cylinderPoints, angles, quaternions, curves, scaling, 33);
            var collider = new OctreeMeshCollider<UnresolvedBoneId>(mesh);

            // Copies the input lists, so later changes by the caller do not affect this cylinder.
            return new GeneralizedCylinder(length, axis, guideToPartOriginTransform, angles, quaternions, curves, rawCylinderPoints.ToList(), offsetCylinderPoints.ToList(), cylinderPoints, mesh, collider);
        }

        /// <summary>
        /// Part-Local에서 position을 지정해서 보간한다.
        /// theta는 해부학적인 각도. 정면이 90, 좌측(몸에서 볼 때 오른쪽 손)이 0.
        /// </summary>
        public Vector3 Interpolate(float p, float theta, out Vector3 outCenter, float cx = 0.0f, float cy = 0.0f)
        {
            return GeneralizedCylinderUtil.Interpolate(cylinderPoints, angles, quaternions, curves, p, theta, out outCenter, cx, cy);
        }

        /// <summary>
        /// position이 절대 Part-Local이라고 가정하고, 파트와 충돌한 곳을 기준으로 노멀과 UV를 계산해서 돌려준다.
        /// </summary>
        public void CalculateNormalAndUvAt(Vector3 pos, out Vector3 normal, out Vector2 uv)
        {
            normal = CalculateNormalAt(pos);
            uv = CalculateUvAt(pos, normal);
        }

        /// <summary>
        /// position이 절대 Part-Local이라고 가정하고, 파트와 충돌한 곳을 기준으로 노멀을 계산해서 돌려준다.
        /// </summary>
        public Vector3 CalculateNormalAt(Vector3 pos)
        {
            // 충돌했을 때의 정보는 Part-Local이므로, 이 부분은 원점 Transform이 가진 Local-World변환 행렬을 곱한다.
            // pos가 들어왔을 때는 이미 부모-Local로 변환되어 있다고 가정해도 좋다.
            var positionInModel = this.guideLocalToPartOrigin.MultiplyPoint(pos);

            var normal = GeneralizedCylinderUtil.CalculateNormalAt(rawCylinderPoints, collider, positionInModel);

            // 끝났으니까 충돌한 곳의 Local-World 변환의 역행렬을 곱해서 되돌려준다.
            return this.guideLocalToPartOriginInverse.MultiplyVector(normal);
        }

        /// <summary>
        /// position이 절대 Part-Local이라고 가정하고, 파트와 충돌한 곳을 기준으로 UV를 계산해서 돌려준다.
        /// </summary>
        public Vector2 CalculateUvAt(Vector3 pos, Vector3 hintNormal)
        {
            // 충돌했을 때의 정보는 Part-Local이므로, 이 부분은 원점 Transform이 가진 Local-World변환 행렬을 곱한다.
            // pos와 hintNormal가 들어왔을 때는 이미 부모-Local로 변환되어 있다고 가정해도 좋다.
            var positionInModel = this.guideLocalToPartOrigin.MultiplyPoint(pos);
            // The hint normal is moved into model space the same way as the position. The returned
            // UV needs no transform back.
            var normalInModel = this.guideLocalToPartOrigin.MultiplyVector(hintNormal);

            return GeneralizedCylinderUtil.CalculateUvAt(rawCylinderPoints, collider, positionInModel, normalInModel);
        }
    }
}
