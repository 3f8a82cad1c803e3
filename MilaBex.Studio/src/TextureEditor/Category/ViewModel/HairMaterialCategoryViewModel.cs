/*
 * Exposes the Color parameter of one shared hair material to the UI, querying the engine on every
 * get instead of caching the value. The instance registers for transferable content updates when
 * it is built and raises a Color change on each update. The first time its material path is found
 * invalid, it unregisters itself instead.
 */
using MilaBex.UI;
using MilaBex.Studio.Engine;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.TextureEditor.Category.ViewModel
{
    public sealed class HairMaterialCategoryViewModel : ViewModelBase, ICategoryViewModel, ITransferableContentUpdatedEventListener
    {
        /// <summary>
        /// Used both as the material parameter key in the query and as the property name raised on
        /// updates, so it must stay equal to the Color property's name.
        /// </summary>
        private const string colorKey = "Color";
        private readonly Engine.Model _engine;
        public readonly SharedHairMaterialPath materialPath;
        public UnityEngine.Color Color
        {
            get => _engine.Context.ExecuteSyncQuery(new GetMaterialColorQuery(
                materialPath,
                colorKey
                ));
        }

        public HairMaterialCategoryViewModel(BindableResources resources, Engine.Model engine, SharedHairMaterialPath materialPath)
            : base(resources)
        {
            _engine = engine;
            this.materialPath = materialPath;
            engine.AddTransferableContentUpdatedEventListener(this);
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(materialPath)))
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            OnPropertyChanged(colorKey);
        }
    }
}
