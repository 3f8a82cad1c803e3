using UnityEngine;

namespace CyveZo.Draw.Brush.Brush3d
{
    /// <summary>
    /// A stamp on the model surface, facing Direction.
    /// </summary>
    public interface IPoint3dRendererPoint<T> where T : struct
    {
        Vector3 Position { get; }
        Vector3 Direction { get; }
        float Radius { get; }
        T GetMirrored();
    }
}
