/*
 * Bundles an engine model with a multi-custom-item saving model, both supplied by the constructor,
 * and exposes only the saving model as a read-only property.
 */
using MilaBex.Studio.ModelPresetsSelector;

namespace MilaBex.Studio.FaceEditor
{
    internal sealed class Model
    {
        private readonly Engine.Model _engine;

        public MultiCustomItemSavingModel MultiCustomItemSavingModel { get; }

        public Model(Engine.Model engine, MultiCustomItemSavingModel multiCustomItemSavingModel)
        {
            _engine = engine;
            MultiCustomItemSavingModel = multiCustomItemSavingModel;
        }
    }
}
