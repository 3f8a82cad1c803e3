/*
 * Bundles the engine with the custom-item saving model that the clothing editor's view models
 * share; only the saving model is exposed.
 */
namespace MilaBex.Studio.ClothingEditor
{
    sealed class Model
    {
        readonly Engine.Model _engine;

        public ModelPresetsSelector.MultiCustomItemSavingModel MultiCustomItemSavingModel { get; }

        public Model(Engine.Model engine, ModelPresetsSelector.MultiCustomItemSavingModel multiCustomItemSavingModel)
        {
            _engine = engine;
            MultiCustomItemSavingModel = multiCustomItemSavingModel;
        }
    }
}
