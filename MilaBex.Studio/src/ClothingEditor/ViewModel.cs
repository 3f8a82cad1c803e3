/*
 * Drives the clothing editor screen and saves the current outfit as a custom item. It keeps a
 * template list for the selected preset category and a list of the clothing groups active in the
 * engine. Three sources feed changes in: the category event rebuilds both lists, the engine's
 * group-list event rebuilds instances, and the history event re-raises the texture-editor flags.
 * Both lists are filtered to the fixed clothing types at the bottom, and each instance rebuild
 * reselects the instance that matches the selected category.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using MilaBex.Studio;
using MilaBex.Studio.ClothingEditor.InstanceItem.ViewModel;
using MilaBex.Studio.ClothingEditor.TemplateItem.ViewModel;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.Saving;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;

namespace MilaBex.Studio.ClothingEditor
{
    public sealed class ViewModel : FeatureViewModelBase, ITransferableGroupListUpdatedEventListener, IHistoryStatusUpdatedEventListener
    {
        readonly Model _model;
        readonly Engine.Model _engine;
        readonly Engine.ViewModel _engineViewModel;
        readonly ReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]> _clothingCombinedBlendshapeParameterModels;
        int _selectedTemplateIndex;
        InstanceItemViewModel _selectedInstance;

        /// <summary>
        /// The setter does no range check; SelectedTemplate turns out-of-range values into null.
        /// </summary>
        public int SelectedTemplateIndex
        {
            get => _selectedTemplateIndex;
            set
            {
                _selectedTemplateIndex = value;
                OnPropertyChanged(nameof(SelectedTemplateIndex));
            }
        }

        /// <summary>
        /// Returns null for any index outside Templates, including 0 on an empty list, and that
        /// makes AddSelectedTemplate do nothing.
        /// </summary>
        TemplateItemViewModel SelectedTemplate
        {
            get
            {
                if (0 > _selectedTemplateIndex || _selectedTemplateIndex >= Templates.Count)
                {
                    return null;
                }
                return Templates[_selectedTemplateIndex];
            }
        }

        public InstanceItemViewModel SelectedInstance
        {
            get => _selectedInstance;
            set
            {
                _selectedInstance = value;
                OnPropertyChanged(nameof(SelectedInstance));
            }
        }

        public PresetsSelectorViewModel PresetsSelector { get; }

        public ModelPresetsSelector.MultiCustomItemSavingModel MultiCustomItemSavingModel => _model.MultiCustomItemSavingModel;

        /// <summary>
        /// False when no category is selected and for the ClothingSet type, which is Level0 and not
        /// among the clothing types below.
        /// </summary>
        public bool CanEnterTextureEditor
        {
            get
            {
                if (PresetsSelector.SelectedCategory == null)
                {
                    return false;
                }
                if (PresetsSelector.SelectedCategory.TransferableGroupType == "TransferableGroupType.N00.Level0.ClothingSet")
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanBakeColorToTexture => false; // Clothingの場合は paint_maps_mesh などのメッシュ系ParameterがおそらくBAKE未対応なので。

        /// <summary>
        /// Active only when a preset category is selected, that category is customizable, and the
        /// engine currently holds a group of its type.
        /// </summary>
        public bool IsRightPanelActive
        {
            get
            {
                var category = PresetsSelector.SelectedPresetCategory;
                if (category == null)
                {
                    return false;
                }
                if (!category.IsCustomable)
                {
                    return false;
                }
                if (_engine.Context.GetTransferableGroupIdOfType(category.TransferableGroupType) == null)
                {
                    return false;
                }

                return true;
            }
        }

        public ObservableCollection<TemplateItemViewModel> Templates { get; } = new ObservableCollection<TemplateItemViewModel>();
        public ObservableCollection<InstanceItemViewModel> Instances { get; } = new ObservableCollection<InstanceItemViewModel>();
        /// <summary>
        /// Passed to each InstanceItemViewModel created in UpdateInstances, so all instances share
        /// this one list.
        /// </summary>
        public List<BoneViewModel> Bones { get; } = new List<BoneViewModel>();

        internal ViewModel(BindableResources resources, GlobalBus globalBus, Model model, Engine.Model engine, Engine.ViewModel engineViewModel, PresetsSelectorViewModel presetsSelectorViewModel,
            ReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]> clothingCombinedBlendshapeParameterModels) : base(resources, globalBus)
        {
            _model = model;
            _engine = engine;
            _engineViewModel = engineViewModel;
            _clothingCombinedBlendshapeParameterModels = clothingCombinedBlendshapeParameterModels;
            _engine.AddTransferableGroupListUpdatedEventListener(this);

            PresetsSelector = presetsSelectorViewModel;
            PresetsSelector.SelectedCategoryUpdate += OnSelectedCategoryUpdate;

            // Templates are built here and rebuilt whenever the selected category changes.
            ResetTemplates();
            UpdateInstances();

            _engine.AddHistoryStatusUpdatedEventListener(this); // 最後にやらないと、コールバックで自分を参照してしまう。
        }

        /// <summary>
        /// Templates and instances both depend on the selected category's type, so both are rebuilt
        /// before the panel flag is re-raised.
        /// </summary>
        void OnSelectedCategoryUpdate()
        {
            OnPropertyChanged(nameof(CanEnterTextureEditor));
            OnPropertyChanged(nameof(CanBakeColorToTexture));

            ResetTemplates();
            UpdateInstances();
            OnPropertyChanged(nameof(IsRightPanelActive));
        }

        /// <summary>
        /// Templates depend only on the category, so only instances are rebuilt here.
        /// </summary>
        public void OnTransferableGroupListUpdated()
        {
            UpdateInstances();
            OnPropertyChanged(nameof(IsRightPanelActive));
        }

        void ResetTemplates()
        {
            // Resetting to 0 first keeps the previous category's selection from carrying over. On
            // an empty list this index is out of range and SelectedTemplate is null.
            SelectedTemplateIndex = 0;
            // A template is kept only if its type is a clothing type and also equals the selected
            // category's type. With no category selected nothing matches, so the list ends up
            // empty.
            var templates = _engine.GetClothingTransferableGroupTemplates().Where(e => s_clothingTransferableGroupTypes.Contains(e.type) && PresetsSelector.SelectedCategory?.TransferableGroupType == e.type);

            Templates.Clear();
            foreach (var template in templates)
            {
                Templates.Add(new TemplateItemViewModel(Resources, template));
            }
        }

        /// <summary>
        /// Raises a change notification named after this method, and only when an instance is
        /// selected.
        /// </summary>
        public void SetPosSelectedInstance()
        {
            if (SelectedInstance == null)
            {
                return;
            }
            OnPropertyChanged(nameof(SetPosSelectedInstance));
        }

        void UpdateInstances()
        {
            // Only active leaf groups of clothing types become instances.
            var newInstances = _engine.Context.GetActiveLeafTransferableGroups().Values.Where(info => s_clothingTransferableGroupTypes.Contains(info.Type));
            // Existing view models are matched to entries by comparing transferableGroupInfo. The
            // factory creates view models for the unmatched entries, and all of them share Bones
            // and the combined blend-shape models.
            Instances.Apply(newInstances, (t, s) => t.transferableGroupInfo == s, s => new InstanceItemViewModel(Resources, _engine, _engineViewModel, Bones, s, _clothingCombinedBlendshapeParameterModels));

            if (PresetsSelector.SelectedCategory != null)
            {
                // Picks the first instance whose type equals the category's, or null when there is
                // none, for example a Tops category with no Tops group loaded. With no category,
                // the previous selection is kept.
                SelectedInstance = Instances.FirstOrDefault(instance => instance.transferableGroupInfo.Type == PresetsSelector.SelectedCategory.TransferableGroupType);
            }
        }

        /// <summary>
        /// Loads the selected template asynchronously. Success needs no follow-up here, and
        /// failures are only logged.
        /// </summary>
        public void AddSelectedTemplate()
        {
            if (SelectedTemplate == null)
            {
                return;
            }

            // 衣装
            _engine.Context.ExecuteAsyncCommand(new LoadAndReplaceTransferableGroupCommand(SelectedTemplate.transferableGroupTemplate.id, new string[0], new KeyValuePair<string, string>[0], true, true, _engine.Context.DefaultStorageMigrator), () =>
            {
            }, Debug.LogException);
        }

        public void SaveCurrentAsNewItem()
        {
            SaveCurrentAsCustomItem(tryOverwrite: false);
        }

        public void OverwriteCurrentItem()
        {
            SaveCurrentAsCustomItem(tryOverwrite: true);
        }

        /// <summary>
        /// Saves as a new item, then moves the preset list to the top of the custom items.
        /// </summary>
        public void SaveCurrentAsCustomItem()
        {
            SaveCurrentAsCustomItem(tryOverwrite: false);
            PresetsSelector.MoveToCustomTop();
        }

        /// <summary>
        /// Every category in the saving model gets an entry. Categories whose type equals the
        /// selected category's get CreateNew or Overwrite, and the rest get NoSave. If several
        /// match, each is saved and the last one becomes targetCategory.
        /// </summary>
        void SaveCurrentAsCustomItem(bool tryOverwrite)
        {
            var category = PresetsSelector.SelectedCategory;
            var saveTypesDic = new Dictionary<CustomItemCategoryModel, CustomItemSaveType>();
            CustomItemCategoryModel targetCategory = null;

            foreach (var customItemCategory in MultiCustomItemSavingModel.CustomItemSavingCategories)
            {
                if (customItemCategory.TransferableGroupType == category?.TransferableGroupType)
                {
                    saveTypesDic[customItemCategory] = tryOverwrite ? CustomItemSaveType.Overwrite : CustomItemSaveType.CreateNew;
                    targetCategory = customItemCategory;
                }
                else
                {
                    saveTypesDic[customItemCategory] = CustomItemSaveType.NoSave;
                }
            }

            // With no match, nothing is saved and no dialog is shown.
            if (targetCategory == null)
            {
                Debug.LogWarning($"Selected category {category?.TransferableGroupType} not found in {nameof(MultiCustomItemSavingModel)}");
                return;
            }

            // The metadata is derived from the engine's current file metadata, and the result
            // feeds the newly-saved dialog below.
            var saveResult = MultiCustomItemSavingModel.Save(saveTypesDic, VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_engine.VRoidFileMetaData), GlobalBus.CreateThumbnailProvider());

            // Dialogを表示
            EditRootScreen.NewlySavedCustomItemDialog.NewlySavedCustomItemDialogUtil.NotifyNewlySaved(Resources, GlobalBus, saveResult);
        }

        internal override void OnEnterFeature()
        {
            // Instances are rebuilt first so the blend-shape refresh below runs on the freshly
            // reselected instance.
            UpdateInstances();
            SelectedInstance?.UpdateBlendShapeLists(); // これより前にUpdateInstancesを呼んでいる時に、Listenerを仕掛けておけば後で動作する複雑さが漂う( 今は多分大丈夫だが、防御的にUpdateを呼ぶ )
        }

        internal override void OnLeaveFeature()
        {
        }

        /// <summary>
        /// Only the texture-editor flags are re-raised; history changes don't rebuild either list.
        /// </summary>
        public void OnHistoryStatusUpdated()
        {
            OnPropertyChanged(nameof(CanEnterTextureEditor));
            OnPropertyChanged(nameof(CanBakeColorToTexture));
        }

        /// <summary>
        /// The ten Level1 clothing types. Templates and instances outside this set are ignored, so
        /// ClothingSet never appears in either list.
        /// </summary>
        static readonly HashSet<string> s_clothingTransferableGroupTypes = new HashSet<string>()
        {
            "TransferableGroupType.N00.Level1.Tops",
            "TransferableGroupType.N00.Level1.Bottoms",
            "TransferableGroupType.N00.Level1.Onepiece",
            "TransferableGroupType.N00.Level1.Shoes",
            "TransferableGroupType.N00.Level1.InnerTop",
            "TransferableGroupType.N00.Level1.InnerBottom",
            "TransferableGroupType.N00.Level1.Socks",
            "TransferableGroupType.N00.Level1.NeckAccessory",
            "TransferableGroupType.N00.Level1.ArmAccessory",
            "TransferableGroupType.N00.Level1.Safety",
        };
    }
}
