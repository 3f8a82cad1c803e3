/*
 * Derives head-related reference matrices from a skeleton map of bone names to world matrices. The
 * head center is the head bone's matrix times a fixed local offset. The guide origin applies a
 * second fixed offset on top of the head center computed from a chosen root bone. GetHeadRadius
 * measures the distance between the translations of the head center and of the guide origin built
 * from the head bone. Any lookup of a missing bone returns the identity matrix instead of
 * throwing.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
    public static class HairBaseTransformUtil
    {
        public static Matrix4x4 GetHeadCenterLocalToWorldLegacy(Matrix4x4 headLocalToWorld)
        {
            var localUpPosition = Quaternion.Euler(6.293f, 0, 0) * new Vector3(0, 0.116f, -0.0149597f);
            var localUpRotation = Quaternion.Euler(-2.7110004f, 0, 0);
            var localUpScale = Vector3.one;
            // Multiplying on the right applies the offset in the head bone's local space, so it
            // follows the bone's rotation and scale.
            return headLocalToWorld * Matrix4x4.TRS(localUpPosition, localUpRotation, localUpScale);
        }

        public static Matrix4x4 GetHeadCenterLocalToWorldLegacy(IReadOnlyDictionary<string, TransformMatrix> skeleton)
        {
            // With no head bone, identity is returned, so callers get a frame at the world origin.
            if (!skeleton.TryGetValue("J_Bip_C_Head", out var headTransformMatrix))
            {
                return Matrix4x4.identity;
            }

            return GetHeadCenterLocalToWorldLegacy(headTransformMatrix.Matrix);
        }

        private static Matrix4x4 GetGuideOriginLocalToWorldLegacy(Matrix4x4 hairGuideRootLocalToWorld)
        {
            // The chain is root bone × head-center offset × guide offset. The guide origin
            // therefore moves with whatever root bone is passed in.
            var headCenterLocalToWorld = GetHeadCenterLocalToWorldLegacy(hairGuideRootLocalToWorld);
            var localUpPosition = new Vector3(0, 0.162f, 0.0f);
            var localUpRotation = Quaternion.Euler(1.66f, 0, 0);
            var localUpScale = Vector3.one;
            return headCenterLocalToWorld * Matrix4x4.TRS(localUpPosition, localUpRotation, localUpScale);
        }

        public static Matrix4x4 GetGuideOriginLocalToWorldLegacy(IReadOnlyDictionary<string, TransformMatrix> skeleton, string hairGuideRootBoneName)
        {
            if (!skeleton.TryGetValue(hairGuideRootBoneName, out var hairGuideRootTransformMatrix))
            {
                return Matrix4x4.identity;
            }

            return GetGuideOriginLocalToWorldLegacy(hairGuideRootTransformMatrix.Matrix);
        }

        public static Matrix4x4 GetHeadBone(IReadOnlyDictionary<string, TransformMatrix> skeleton)
        {
            if (!skeleton.TryGetValue("J_Bip_C_Head", out var headTransformMatrix))
            {
                return Matrix4x4.identity;
            }
            return headTransformMatrix.Matrix;
        }

        public static float GetHeadRadius(IReadOnlyDictionary<string, TransformMatrix> skeleton)
        {
            // Both matrices start from the same head bone, so the distance comes only from the
            // guide offset carried through the head-center frame. If the head bone is absent, both
            // are identity and the radius is 0.
            var headTransformMatrix = GetHeadCenterLocalToWorldLegacy(skeleton);
            var hairGuideRootTransformMatrix = GetGuideOriginLocalToWorldLegacy(skeleton, "J_Bip_C_Head");
            MatrixUtil.DecomposeTRS(headTransformMatrix, out var t1, out var _, out var _);
            MatrixUtil.DecomposeTRS(hairGuideRootTransformMatrix, out var t2, out var _, out var _);
            var diffVec = t1 - t2;
            return diffVec.magnitude;
        }
    }
}
