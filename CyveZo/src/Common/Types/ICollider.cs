using UnityEngine;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// Casts a ray against a surface and gives the nearest hit within maxDistance.
    /// </summary>
    public interface ICollider
    {
        bool Raycast(Vector3 origin, Vector3 direction, out Vector3 position, out Vector3 normal, out Vector2 uv, float maxDistance);
    }
}
