/*
 * A camera abstraction: a validity flag and the Transform that places it.
 */
using UnityEngine;

namespace MilaBex.UI.GenericCamera
{
    public interface IGenericCamera
    {
        bool IsValid { get; }
        Transform Transform { get; }
    }
}
