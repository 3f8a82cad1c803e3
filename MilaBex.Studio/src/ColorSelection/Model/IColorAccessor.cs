/*
 * Checks, reads and writes one color on an engine model.
 */
using UnityEngine;

namespace MilaBex.Studio.ColorSelection.Model
{
    public interface IColorAccessor
    {
        bool GetIsAvailable(Engine.Model engine);
        Color Get(Engine.Model engine);
        void Set(Engine.Model engine, Color color);
    }
}
