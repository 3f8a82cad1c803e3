/*
 * Holds a read-only reference to the engine-layer Model passed in at construction.
 */
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.AccessoryEditor
{
    internal sealed class Model
    {
        private readonly MilaBex.Studio.Engine.Model _engine;

        public Model(MilaBex.Studio.Engine.Model engine)
        {
            _engine = engine;
        }
    }
}
