/*
 * Keeps the engine model it is constructed with in a read-only field.
 */
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.GeneralEditor
{
    internal sealed class Model
    {
        private readonly MilaBex.Studio.Engine.Model _engine;

        public Model(Engine.Model engine)
        {
            _engine = engine;
        }

    }
}
