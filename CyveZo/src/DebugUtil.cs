/*
 * Debug-dump entry points for meshes, points and ray casts, plus Clear, all have empty bodies, so
 * calls compile and do nothing. gameObjectTag is a constant string that callers can read.
 */
namespace CyveZo {
namespace Common {
namespace Unity {
using System;

using Directory = System.IO.Directory;
using File = System.IO.File;

using Vector3 = UnityEngine.Vector3;
using Vector4 = UnityEngine.Vector4;
using PrimitiveType = UnityEngine.PrimitiveType;
using Mathf = UnityEngine.Mathf;
using GameObject = UnityEngine.GameObject;
using Transform = UnityEngine.Transform;

using Common.Types;

public static class DebugUtil {

	public const string gameObjectTag = "CyveZo.Common.Unity.DebugUtil";

	public static void DumpMesh(UnresolvedMesh vroidMesh) {
	}

	public static void DumpPoint(Vector3 point, PrimitiveType primitiveType = PrimitiveType.Sphere) {
	}

	public static void DumpRayCast(Vector3 curvePoint, Vector3 direction, bool isHit, float distance) {
	}

	public static void Clear() {
	}

}

}
}
}
