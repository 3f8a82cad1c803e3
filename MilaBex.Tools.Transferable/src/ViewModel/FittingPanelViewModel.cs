/*
 * Drives a try-on preview panel. Initialize opens the generator asset storage in the destination
 * directory and builds a new editing context on the N00 shared recipe. It makes that context
 * Main's preview context and loads the default and preset transferable groups into it one after
 * another. Two lists follow that context: templates (catalog entries matching the selected fitting
 * category) and instances (active leaf groups of the preview model), both sorted so subordinated
 * group types go last. A category change rebuilds both lists, while the context's group-list event
 * rebuilds only the instances, posted to the main thread.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.UI;
using MilaBex.UI.Util;
using MilaBex.UI.View;
using CyveZo.AssetStorage;
using static CyveZo.AssetStorage.EditableAssetCatalog;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using static CyveZo.Common.SpecificTypes.Model;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Editing;
using CyveZo.Restorable;
using static CyveZo.TransferableGenerator.MigrationUtil;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class FittingPanelViewModel : PanelViewModelBase, IEventListener
    {
        /// <summary>
        /// Each entry pairs a display label with the animator trigger name that RunAnimation sends;
        /// the first entry's trigger is the initial selection.
        /// </summary>
        public static readonly AnimationItem[] s_animationItems = new[]
        {
            new AnimationItem("女性デフォルト", "VRoid_F00_DefaultPose"),
            new AnimationItem("男性デフォルト", "VRoid_M00_DefaultPose"),
            new AnimationItem("ダメージ01", "DAMAGED00"),
            new AnimationItem("ダメージ02", "DAMAGED01"),
            new AnimationItem("右手を上げる", "HANDUP00_R"),
            new AnimationItem("ジャンプ00", "JUMP00"),
            new AnimationItem("ジャンプ00B", "JUMP00B"),
            new AnimationItem("ジャンプ01", "JUMP01"),
            new AnimationItem("ジャンプ01B", "JUMP01B"),
            new AnimationItem("敗北00", "LOSE00"),
            new AnimationItem("リフレッシュ", "REFLESH00"),
            new AnimationItem("走る00_F", "RUN00_F"),
            new AnimationItem("走る00_R", "RUN00_R"),
            new AnimationItem("スライド00", "SLIDE00"),
            new AnimationItem("馬跳び00", "UMATOBI00"),
            new AnimationItem("待機00", "WAIT00"),
            new AnimationItem("待機01", "WAIT01"),
            new AnimationItem("待機02", "WAIT02"),
            new AnimationItem("待機03", "WAIT03"),
            new AnimationItem("待機04", "WAIT04"),
            new AnimationItem("歩く00_B", "WALK00_B"),
            new AnimationItem("歩く00_F", "WALK00_F"),
            new AnimationItem("歩く00_L", "WALK00_L"),
            new AnimationItem("歩く00_R", "WALK00_R"),
            new AnimationItem("勝利00", "WIN00"),
        };

        /// <summary>
        /// Empty, so no group type sorts ahead at present and the sort key in both rebuilds is only
        /// ever 0 or -1.
        /// </summary>
        private static readonly HashSet<string> s_prioritizedTransferableGroupTypes = new HashSet<string>();

        /// <summary>
        /// Group types listed here get sort key -1 and fall behind every other type in both lists.
        /// OrderByDescending is a stable sort, so entries with equal keys keep their catalog or
        /// dictionary order.
        /// </summary>
        private static readonly HashSet<string> s_subordinatedTransferableGroupTypes = new HashSet<string>
        {
            "TransferableGroupType.N00.Level1.FixedPreset",
            "TransferableGroupType.N00.Level1.WholeBody",
            "TransferableGroupType.N00.Level1.Head",
            "TransferableGroupType.N00.Level1.Neck",
            "TransferableGroupType.N00.Level1.Shoulder",
            "TransferableGroupType.N00.Level1.Arm",
            "TransferableGroupType.N00.Level1.Hand",
            "TransferableGroupType.N00.Level1.Chest",
            "TransferableGroupType.N00.Level1.Torso",
            "TransferableGroupType.N00.Level1.Waist",
            "TransferableGroupType.N00.Level1.Leg",
        };

        /// <summary>
        /// Element returns Trigger, so the trigger string, not the label, is the value this item
        /// stands for.
        /// </summary>
        public sealed class AnimationItem : ElementToIndexConverter.IElement
        {
            public string DisplayName { get; }

            public string Trigger { get; }

            public AnimationItem(string displayName, string trigger)
            {
                DisplayName = displayName;
                Trigger = trigger;
            }

            public object Element => Trigger;
        }

        /// <summary>
        /// Selects the preset name fragment in Initialize and is passed by name to blend-shape
        /// setup; the base recipe and context variant are N00 for every value.
        /// </summary>
        public enum ModelVariantType
        {
            F00,
            M00,
            N00,
        }

        /// <summary>
        /// Set to null, this makes RunAnimation do nothing.
        /// </summary>
        private string _selectedAnimationTrigger = s_animationItems.First().Trigger;

        public string SelectedAnimationTrigger
        {
            get => _selectedAnimationTrigger;

            set
            {
                _selectedAnimationTrigger = value;
                OnPropertyChanged(nameof(SelectedAnimationTrigger));
            }
        }

        /// <summary>
        /// First throws if FittingCategory.s_categories is empty, which would fail construction of
        /// this view model.
        /// </summary>
        private FittingCategory _selectedFittingCategory = FittingCategory.s_categories.First();

        public FittingCategory SelectedFittingCategory
        {
            get => _selectedFittingCategory;

            set
            {
                // Both rebuilds follow the change; each returns early while its storage, context
                // or category is missing, so setting this before Initialize only raises the
                // property change.
                _selectedFittingCategory = value;
                OnPropertyChanged(nameof(SelectedFittingCategory));
                RebuildTransferableInstances();
                RebuildTransferableTemplates();
            }
        }

        /// <summary>
        /// The view binds to read-only wrappers made in the constructor, so only this class changes
        /// these lists.
        /// </summary>
        private readonly ObservableCollection<TransferableTemplateItemViewModel> _transferableTemplates;

        public ReadOnlyObservableCollection<TransferableTemplateItemViewModel> TransferableTemplates { get; }

        private readonly ObservableCollection<TransferableInstanceItemViewModel> _transferableInstances;

        public ReadOnlyObservableCollection<TransferableInstanceItemViewModel> TransferableInstances { get; }

        /// <summary>
        /// Assigned by Initialize and null before it, which keeps RebuildTransferableTemplates a
        /// no-op until then.
        /// </summary>
        private GeneratorAssetStorage _storage;

        public FittingPanelViewModel(BindableResources resources, MainViewModel main) : base(resources, main, "試着")
        {
            _transferableTemplates = new ObservableCollection<TransferableTemplateItemViewModel>();
            TransferableTemplates = new ReadOnlyObservableCollection<TransferableTemplateItemViewModel>(_transferableTemplates);
            _transferableInstances = new ObservableCollection<TransferableInstanceItemViewModel>();
            TransferableInstances = new ReadOnlyObservableCollection<TransferableInstanceItemViewModel>(_transferableInstances);
        }

        public void Initialize(ModelVariantType modelVariantType)
        {
            _storage = GeneratorAssetStorageUtil.Open(Main.Settings.DestinationDirectoryPath, true);
            var restorationInfo = new RestorationInfo(_storage, new AsyncResourceRequestOption(null));
            string presetPattern;

            // F00 uses "Preset_F" and M00 uses "Preset_M"; N00 and any value outside the enum log
            // a warning and fall back to "Preset_F".
            switch (modelVariantType)
            {
                case ModelVariantType.F00:
                    presetPattern = "Preset_F";
                    break;

                case ModelVariantType.M00:
                    presetPattern = "Preset_M";
                    break;

                default:
                    UnityEngine.Debug.LogWarning("Defaults to preset pattern F");
                    presetPattern = "Preset_F";
                    break;
            }

            string n00BaseId;
            string[] transferableGroupIds;

            // All three variants share the N00_000 recipe and the same group selection; the
            // default branch is reached only by a value outside the enum and throws.
            switch (modelVariantType)
            {
                case ModelVariantType.F00:
                case ModelVariantType.M00:
                case ModelVariantType.N00:
                    n00BaseId = _storage.AssetCatalog.GetAssetByName("Recipes/N00_000.sharedrecipe").id;
                    // Keeps groups whose resource name contains "Default" or the preset fragment:
                    // for M00 a name holding "Preset_M" is taken, one holding only "Preset_F" is
                    // not.
                    transferableGroupIds = _storage.AssetCatalog.TransferableGroupEntries
                        .Where(entry => entry.resourceName.Contains("Default") || entry.resourceName.Contains(presetPattern))
                        .Select(entry => entry.id)
                        .ToArray();
                    break;

                default:
                    throw new System.InvalidOperationException();
            }

            // Preview updates stay off while the context is swapped and groups load; only the
            // completion callback of the sequential load turns them back on, and the error
            // callbacks only log.
            Main.PreviewUpdateEnabled = false;
            // Detaches from the context being replaced so its events no longer reach this panel.
            Main.PreviewContext?.RemoveEventListener(this);
            var updateInfo = new AssetUpdateInfo(_storage.AssetCatalog);
            // The context is created for N00 whatever variant was chosen; the chosen variant
            // reaches the model only through the blend-shape setup below.
            var context = Context.CreateWithSharedRecipeId(restorationInfo, updateInfo, n00BaseId, ModelVariantType.N00.ToString(), new StorageMigrator());

            Main.PreviewContext = context;
            Main.PreviewContext.ActiveModel.BaseCollection.Global.BlendShapeSynthesisParameters.Setup(modelVariantType.ToString());
            // The listener is attached before any group loads, so group-list events raised while
            // loading reach OnTransferableGroupListUpdated.
            Main.PreviewContext.AddEventListener(this);
            Main.PreviewContext.BeginEditing();

            // Loads the chosen group ids one at a time, handing each load its own success and
            // error callbacks; the next argument runs after all of them, and the last two only log
            // exceptions.
            CallbackCombinatorUtil.ExecuteSequentiallyAsync(
                transferableGroupIds,
                (transferableGroupId, onSuccessInner, onErrorInner) =>
                {
                    Main.PreviewContext.LoadAndReplaceTransferableGroup(transferableGroupId, onSuccessInner, onErrorInner, true);
                },
                () =>
                {
                    Main.PreviewUpdateEnabled = true;
                },
                e =>
                {
                    UnityEngine.Debug.LogException(e);
                },
                e =>
                {
                    UnityEngine.Debug.LogException(e);
                }
            );

            // Templates come from the catalog alone, so they are built at once without waiting for
            // the loads; instances are left to the group-list event.
            RebuildTransferableTemplates();
        }

        private void RebuildTransferableTemplates()
        {
            var context = Main.PreviewContext;

            // Returns before Initialize has set the storage, or while no preview context or
            // category exists.
            if (_storage == null || context == null || SelectedFittingCategory == null)
            {
                return;
            }

            // Sort key is 1 for prioritized types, -1 for subordinated ones and 0 otherwise, taken
            // descending: a "TransferableGroupType.N00.Level1.Head" entry (-1) lands after any
            // unlisted type (0).
            var sortedEntries = _storage.AssetCatalog.TransferableGroupEntries
                .OrderByDescending(transferableGroupEntry =>
                    s_prioritizedTransferableGroupTypes.Contains(transferableGroupEntry.transferableGroupType) ? 1
                    : s_subordinatedTransferableGroupTypes.Contains(transferableGroupEntry.transferableGroupType) ? -1
                    : 0);

            // Cleared and refilled on every call, so template items are always new objects bound
            // to the current context.
            _transferableTemplates.Clear();

            foreach (var entry in sortedEntries)
            {
                // Only entries whose resource name matches the selected category's pattern are
                // listed.
                if (!SelectedFittingCategory.ResourceNamePattern.IsMatch(entry.resourceName))
                {
                    continue;
                }

                _transferableTemplates.Add(new TransferableTemplateItemViewModel(Resources, context, entry));
            }
        }

        private void RebuildTransferableInstances()
        {
            var context = Main.PreviewContext;

            if (context == null || SelectedFittingCategory == null)
            {
                return;
            }

            // Same filter and same sort key as the templates, applied to the active leaf groups of
            // the preview model instead of the catalog.
            var sortedTransferableGroupInfos = context.ActiveModel
                .GetActiveLeafTransferableGroups().Values
                .Where(transferableGroupInfo => SelectedFittingCategory.ResourceNamePattern.IsMatch(transferableGroupInfo.ResourceName))
                .OrderByDescending(transferableGroupInfo =>
                    s_prioritizedTransferableGroupTypes.Contains(transferableGroupInfo.Type) ? 1
                    : s_subordinatedTransferableGroupTypes.Contains(transferableGroupInfo.Type) ? -1
                    : 0);

            // Updates the list in place instead of clearing it: existing items are paired with
            // group infos by id, and the factory builds an item only for a group info with no
            // match.
            ObservableCollectionUtil.Apply(
                _transferableInstances,
                sortedTransferableGroupInfos,
                (s, t) => s.TransferableGroupId == t.Id,
                t => new TransferableInstanceItemViewModel(Resources, context, t),
                true
            );
        }

        public void RunAnimation()
        {
            if (_selectedAnimationTrigger == null)
            {
                return;
            }

            // Nothing happens while Main has no preview model transform.
            Main.PreviewModelTransform?.AnimatorTrigger(_selectedAnimationTrigger);
        }

        public bool Disposed { get; }

        /// <summary>
        /// Context events other than the group-list update are not used by this panel and have
        /// empty handlers.
        /// </summary>
        public void OnHistoryStatusUpdated(Context sender)
        {
        }

        public void OnCommandExecutionStatusUpdated(Context sender)
        {
        }

        public void OnEditingModelModificationStatusUpdated(Context sender)
        {
        }

        public void OnPickingModelModificationStatusUpdated(Context sender)
        {
        }

        public void OnTransferableGroupListUpdated(Context sender)
        {
            // The rebuild is posted to the main thread instead of run inline, so the observable
            // collection changes there.
            MainThread.Post(RebuildTransferableInstances);
        }

        public void OnTransferableGroupParameterUpdated(Context sender, string transferableGroupId)
        {
        }

        public void OnTransferableContentUpdated(Context sender, string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
        }

        public void OnBaseContentUpdated(Context sender)
        {
        }

        public void OnDrawContextUpdated(Context sender)
        {
        }
    }
}
