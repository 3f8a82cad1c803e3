/*
 * Bundles the engine model with the MultiCustomItemSavingModel that the body editor's presets
 * selector and view model reach through it.
 */
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;

namespace MilaBex.Studio.BodyEditor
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
