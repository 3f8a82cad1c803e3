/*
 * Decomposition and determinant helpers for Matrix4x4.
 */
using UnityEngine;


namespace CyveZo.Common.Algorithm {
	public static class MatrixUtil {
		/// <summary>
		/// Translation is column 3, rotation comes from the forward (column 2) and up (column 1)
		/// axes, and scale is each axis column's length.
		/// </summary>
		public static void DecomposeTRS(this Matrix4x4 m, out Vector3 translate, out Quaternion rotation, out Vector3 scale) {
			translate = m.GetColumn(3);
			rotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
			scale = new Vector3(m.GetColumn(0).magnitude, m.GetColumn(1).magnitude, m.GetColumn(2).magnitude);
		}

		/// <summary>
		/// Determinant of the upper-left 3×3 by Sarrus' rule, ignoring translation; a negative
		/// value means the matrix mirrors.
		/// </summary>
		public static float ScalingDeterminant(Matrix4x4 m) {
			return (+m[0, 0] * m[1, 1] * m[2, 2]
				+ m[0, 1] * m[1, 2] * m[2, 0]
				+ m[0, 2] * m[1, 0] * m[2, 1]
				- m[2, 0] * m[1, 1] * m[0, 2]
				- m[2, 1] * m[1, 2] * m[0, 0]
				- m[2, 2] * m[1, 0] * m[0, 1]);
		}
	}
}
