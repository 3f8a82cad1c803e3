/*
 * Wraps a 4x4 matrix, derives position, rotation and scale by decomposing it on every read, and
 * compares matrices element by element with approximate equality.
 */
using System;
using UnityEngine;
using CyveZo.Common.Algorithm;

namespace CyveZo.Common.Types
{
    public struct TransformMatrix : IEquatable<TransformMatrix>
    {
        public Vector3 Position
        {
            get
            {
                // Each getter runs a full decomposition and discards two of its results, so
                // reading all three components costs three decompositions.
                MatrixUtil.DecomposeTRS(Matrix, out var pos, out Quaternion _, out Vector3 _);
                return pos;
            }
        }

        public Quaternion Rotation
        {
            get
            {
                MatrixUtil.DecomposeTRS(Matrix, out Vector3 _, out var rot, out Vector3 _);
                return rot;
            }
        }

        public Vector3 Scale
        {
            get
            {
                MatrixUtil.DecomposeTRS(Matrix, out Vector3 _, out Quaternion _, out var scale);
                return scale;
            }
        }

        public Matrix4x4 Matrix;

        public TransformMatrix(Matrix4x4 matrix)
        {
            this.Matrix = matrix;
        }

        public Matrix4x4 GetLocalToWorld()
        {
            return Matrix;
        }

        public bool Equals(TransformMatrix other)
        {
            // The single-int indexer walks all 16 elements; any one outside Mathf.Approximately's
            // tolerance makes the matrices unequal.
            for (int i = 0; i < 16; i++)
            {
                if (!Mathf.Approximately(Matrix[i], other.Matrix[i]))
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with the approximate element-wise Equals.
            return 0;
        }
    }
}
