/*
 * View-model for the accessory editor panel, covering accessory templates, placed accessory
 * instances, the current selection and the 3D gizmo mode. Templates come from the engine's
 * template list, filtered by the three accessory group types and by the selected category.
 * Instances are rebuilt from the engine context's active leaf transferables whenever the engine
 * reports a group-list change. Edits such as add, duplicate, remove, rename, visibility and
 * editability are sent as engine commands, and the view-model then resyncs its selection,
 * editability and gizmo state. Engine listeners and the empty-click pointer handler are attached
 * in OnEnterFeature and detached in OnLeaveFeature, so updates only arrive while the feature is
 * active.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MilaBex.Studio.AccessoryEditor.Dialogs.OkOnlyDialog;
using MilaBex.Studio.AccessoryEditor.InstanceItem.ViewModel;
using MilaBex.Studio.AccessoryEditor.TemplateItem.ViewModel;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ShapeParameter;
using MilaBex.Studio.ShapeParameter.BaseAvatars;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.Messages;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.History.Command.AdvancedEdit;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;
using UnityEngine;
using CyveZo.AssetStorage;

namespace MilaBex.Studio.AccessoryEditor {
    public sealed class ViewModel : FeatureViewModelBase, ITransferableGroupListUpdatedEventListener, IHistoryStatusUpdatedEventListener, GizmoModeShortcutHelper.IGizmoModeShortcutChangeable {
        /// <summary>
        /// The set of group types treated as accessories. It filters both the template list and the
        /// active transferables that become Instances, so a group type missing here never appears
        /// in either list.
        /// </summary>
        private static readonly HashSet<string> s_AccessoryTransferableGroupTypes = new HashSet<string> {
            "TransferableGroupType.N00.Level1.Glasses",
            "TransferableGroupType.N00.Level1.AnimalEar",
            "TransferableGroupType.N00.Level1.Horns"
        };

        /// <summary>
        /// Re-notifying the dictionary property makes bound gizmo labels read their translated text
        /// again after a language switch.
        /// </summary>
        protected override void OnUpdateLanguage() {
            base.OnUpdateLanguage();
            OnPropertyChanged("AvatarEditorCommonGizmosDictionary");
        }

        public SuffixDictionary AvatarEditorCommonGizmosDictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.Common.Gizmos");

        #region Public Properties

        /// <summary>
        /// Rebuilt by SetupTemplates each time the selected category changes.
        /// </summary>
        public ObservableCollection<TemplateItemViewModel> Templates { get; } = new ObservableCollection<TemplateItemViewModel>();
        /// <summary>
        /// Kept in step with the engine by UpdateInstances, which reuses existing items whose
        /// transferableInfo matches and creates new ones for the rest.
        /// </summary>
        public ObservableCollection<InstanceItemViewModel> Instances { get; } = new ObservableCollection<InstanceItemViewModel>();
        /// <summary>
        /// Filled once by SetupBones in the constructor and handed to every InstanceItemViewModel
        /// created in UpdateInstances.
        /// </summary>
        public List<BoneViewModel> Bones { get; } = new List<BoneViewModel>();
        public IReadOnlyCollection<ShapeParameterCategoryViewModel> ShapeParameterCategories { get; }
        private ShapeParameterCategoryViewModel _selectedShapeParameterCategory;

        /// <summary>
        /// The setter has no equality check, so assigning the same category still rebuilds
        /// Templates and raises all three notifications. The template list and the limit flags
        /// depend on the category, which is why they are refreshed here.
        /// </summary>
        public ShapeParameterCategoryViewModel SelectedShapeParameterCategory {
            get { return _selectedShapeParameterCategory; }
            set {
                _selectedShapeParameterCategory = value;
                SetupTemplates();
                OnPropertyChanged("SelectedShapeParameterCategory");
                OnPropertyChanged("IsMaxSelectedPopupCategory");
                OnPropertyChanged("ShowTemplates");
            }
        }
        private readonly Model _model;
        private readonly Engine.Model _engine;
        private readonly Engine.ViewModel _engineViewModel;
        /// <summary>
        /// The limit on instances sharing one group type, used by the template popup limit, the
        /// right-click check and DuplicateSelectedInstance.
        /// </summary>
        private const int MaxInstanceCount = 5;

        /// <summary>
        /// Counts instances whose group type equals the selected category's type. For example, with
        /// five Glasses instances and the Glasses category selected, the count is 5, the result is
        /// true and ShowTemplates turns false.
        /// </summary>
        public bool IsMaxSelectedPopupCategory {
            get {
                int count = 0;

                foreach (var item in Instances) {
                    if (SelectedShapeParameterCategory?.TransferableGroupType == item.transferableInfo.GroupType) {
                        count += 1;
                    }
                }

                return count >= MaxInstanceCount;
            }
        }

        /// <summary>
        /// Counts every instance that shares the group type of the instance at the clicked index,
        /// including that instance itself. ElementAt throws when the index is outside Instances, so
        /// the caller must pass a valid index whenever the list is not empty.
        /// </summary>
        public bool IsMaxRightClickedInstance(int rightClickindex) {
            if (Instances.Count <= 0) {
                return false;
            }

            var targetInstance = Instances.ElementAt(rightClickindex);
            int count = 0;

            foreach (var item in Instances) {
                if (targetInstance.transferableInfo.GroupType == item.transferableInfo.GroupType) {
                    count += 1;
                }
            }

            return count >= MaxInstanceCount;
        }

        /// <summary>
        /// Returns false for an empty list. Otherwise it reports the editability of the instance at
        /// the index, which must be in range.
        /// </summary>
        public bool IsInstanceEditableByClickIndex(int rightClickindex) {
            if (Instances.Count <= 0) {
                return false;
            }

            var instance = Instances.ElementAt(rightClickindex);

            return instance.IsEditable;
        }

        // It is not possible to add new accessories for categories with more than or equal to the maximum number of instances.
        public bool ShowTemplates => !IsMaxSelectedPopupCategory;


        /// <summary>
        /// The setter returns early for the same value. Any other assignment immediately calls
        /// AddSelectedTemplate, so picking a template in the UI is the action that adds an
        /// accessory.
        /// </summary>
        public TemplateItemViewModel SelectedTemplate {
            get { return _selectedTemplate; }
            set {
                if (_selectedTemplate == value) {
                    return;
                }

                _selectedTemplate = value;
                AddSelectedTemplate();
                OnPropertyChanged("SelectedTemplate");
            }
        }

        /// <summary>
        /// The getter returns -1 when nothing is selected. The setter goes through
        /// SelectedInstance, so it also triggers ResetGizmo, and ElementAt throws for -1 or any
        /// index past the end.
        /// </summary>
        public int SelectedIndex {
            get {
                if (_selectedInstance != null) {
                    return Instances.IndexOf(_selectedInstance);
                }

                return -1;
            }
            set => SelectedInstance = Instances.ElementAt(value);
        }

        /// <summary>
        /// Setting the selection refreshes all properties derived from it. ResetGizmo then copies
        /// the new instance's editability and gizmo mode into this view-model, and it is skipped
        /// when the value is null.
        /// </summary>
        public InstanceItemViewModel SelectedInstance {
            get { return _selectedInstance; }
            set {
                _selectedInstance = value;
                OnPropertyChanged("IsEditableInstance");
                OnPropertyChanged("InstanceTranslatedDisplayName");
                OnPropertyChanged("IsRightPanelActive");
                OnPropertyChanged("CanBakeColorToTexture");
                OnPropertyChanged("SelectedInstance");
                ResetGizmo();
            }
        }

        public bool HasInstances => Instances.Count > 0;
        public bool HasNotInstance => !HasInstances;
        /// <summary>
        /// Depends on the view-model's IsEditable flag rather than on the selected instance
        /// directly. That flag is kept in sync by ResetGizmo, UpdateInstances and the editability
        /// toggle.
        /// </summary>
        public bool IsEditableInstance => Instances.Count > 0 && IsEditable;

        public string InstanceTranslatedDisplayName {
            get {
                if (Instances.Count <= 0 || _selectedInstance == null) {
                    return "";
                }

                return _selectedInstance.TranslatedDisplayName;
            }
        }

        /// <summary>
        /// Runs two synchronous engine queries on the selected instance's group. Baking is allowed
        /// only when the group is valid and none of its textures has been edited. With no
        /// selection, or an invalid group, it returns false without running the texture query.
        /// </summary>
        public bool CanBakeColorToTexture {
            get {
                if (SelectedInstance == null) {
                    return false;
                }

                var transferableGroupId = SelectedInstance.transferableInfo.GroupId;
                var isTransferableGroupValid =
                    _engine.Context.ExecuteSyncQuery(new GetIsTransferableGroupValidQuery(transferableGroupId));

                if (!isTransferableGroupValid) {
                    return false;
                }

                var isTextureInTransferableGroupEdited =
                    _engine.Context.ExecuteSyncQuery(
                        new GetIsTextureInTransferableGroupEditedQuery(transferableGroupId));

                return !isTextureInTransferableGroupEdited;
            }
        }

        public bool IsRightPanelActive => SelectedInstance != null;

        /// <summary>
        /// The current gizmo mode, which is pushed to the selected instance through UpdateMode
        /// whenever it is set.
        /// </summary>
        private GizmoMode _gizmoIconMode = GizmoMode.None;
        /// <summary>
        /// Holds the gizmo mode saved in OnLeaveFeature so that OnEnterFeature can restore it.
        /// </summary>
        private GizmoMode _oldGizmoIconMode = GizmoMode.None;

        #endregion Public Properties
        #region Private Variables

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Bones must be set up before anything else, because they are passed to each instance
        /// item. Five shape parameters are built, but only the Glasses and AnimalEar categories are
        /// offered to AddCategory. Each resulting category is wrapped in a view-model and the first
        /// one is selected, which already runs SetupTemplates once through the setter before the
        /// explicit call that follows.
        /// </summary>
        internal ViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            Model model,
            Engine.Model engine,
            Engine.ViewModel engineViewModel
        ) : base(resources, globalBus) {
            _model = model;
            _engine = engine;
            _engineViewModel = engineViewModel;
            SetupBones();

            var parameters = new IShapeParameter[] {
                new BoneTransformParameter(
                    "GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.Glasses",
                    AccessoryPartCategoryInfo.Glasses,
                    "N00Level1Glasses",
                    "TransferableGroupType.N00.Level1.Glasses"
                ),
                new BoneTransformParameter(
                    "GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.AnimalEar",
                    AccessoryPartCategoryInfo.AnimalEar,
                    "N00Level1AnimalEar",
                    "TransferableGroupType.N00.Level1.AnimalEar"
                ),
                new BoneTransformParameter(
                    "GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.Horns",
                    AccessoryPartCategoryInfo.Horns,
                    "N00Level1Horns",
                    "TransferableGroupType.N00.Level1.Horns"
                ),
                new BoneTransformParameter(
                    "GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.Horns",
                    AccessoryPartCategoryInfo.Hat,
                    "N00Level1Horns",
                    "TransferableGroupType.N00.Level1.Horns"
                ),
                new BoneTransformParameter(
                    "GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.Horns",
                    AccessoryPartCategoryInfo.HeadPhone,
                    "N00Level1Horns",
                    "TransferableGroupType.N00.Level1.Horns"
                ),
            };

            // AddCategory appends to this list only when at least one parameter matches the
            // category, so it can end up with fewer than two entries.
            var categories = new List<ShapeParameterCategory>();

            AddCategory(
                categories,
                parameters,
                "TransferableType.N00.GlassesHi",
                "TransferableGroupType.N00.Level1.Glasses",
                AccessoryPartCategoryInfo.Glasses
            );

            AddCategory(
                categories,
                parameters,
                "TransferableType.N00.GlassesHi",
                "TransferableGroupType.N00.Level1.AnimalEar",
                AccessoryPartCategoryInfo.AnimalEar
            );

            // ToArray fixes the category list for the lifetime of the view-model.
            ShapeParameterCategories = categories
                .Select(c => new ShapeParameterCategoryViewModel(resources, c, engine))
                .ToArray();

            // FirstOrDefault gives null when no category was added. In that case SetupTemplates
            // keeps templates of all three accessory group types.
            SelectedShapeParameterCategory = ShapeParameterCategories.FirstOrDefault();
            SetupTemplates();
        }

        /// <summary>
        /// Looks up the named category and collects the parameters whose CategoryTranslationKey
        /// equals that category's name. First throws when no category has this name. If no
        /// parameter matches, nothing is added.
        /// </summary>
        private void AddCategory(
            ICollection<ShapeParameterCategory> categories,
            IEnumerable<IShapeParameter> shapeParameters,
            string transferableType,
            string transferableGroupType,
            string categoryName
        ) {
            CategoryInfo category =
                AccessoryPartCategoryInfo.AllCategories.First(x => x.Name == categoryName);

            IShapeParameter[] targetParameters = shapeParameters.Where(s =>
                s.CategoryTranslationKey == category.Name).ToArray();

            if (targetParameters.Length == 0) {
                return;
            }

            categories.Add(
                new ShapeParameterCategory(
                    category.Name,
                    category.Icon,
                    targetParameters,
                    transferableType,
                    transferableGroupType
                )
            );
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Every assignment, even of the same value, reaches the selected instance through
        /// UpdateMode before notifying the view.
        /// </summary>
        public GizmoMode GizmoIconMode {
            get => _gizmoIconMode;
            set {
                _gizmoIconMode = value;
                UpdateMode();
                OnPropertyChanged("GizmoIconMode");
            }
        }

        /// <summary>
        /// Shortcut entry point. The gizmo mode is changed only when a selected instance exists and
        /// is editable, so shortcuts do nothing otherwise.
        /// </summary>
        public void SetGizmoMode(GizmoMode gizmoMode) {
            if (SelectedInstance != null && SelectedInstance.IsEditable) {
                GizmoIconMode = gizmoMode;
            }
        }

        private bool _isEditabe;

        public bool IsActive { get; private set; }

        /// <summary>
        /// The setter always notifies, and it also refreshes HasNotInstance and IsEditableInstance
        /// because both read this flag or follow from it.
        /// </summary>
        public bool IsEditable {
            get => _isEditabe;
            set {
                _isEditabe = value;

                OnPropertyChanged("HasNotInstance");
                OnPropertyChanged("IsEditableInstance");
                OnPropertyChanged("IsEditable");
            }
        }

        /// <summary>
        /// Reads the selected instance's own flag, and gives false when nothing is selected.
        /// </summary>
        public bool IsVisible => _selectedInstance?.IsVisible ?? false;

        private void UpdateMode() {
            _selectedInstance?.UpdatePartOriginGizmoMode(GizmoIconMode);
        }

        #endregion Public Methods

        #region Event Handlers

        /// <summary>
        /// Engine callback registered in OnEnterFeature. It rebuilds Instances and then refreshes
        /// the right-panel flag.
        /// </summary>
        public void OnTransferableGroupListUpdated() {
            UpdateInstances();
            OnPropertyChanged("IsRightPanelActive");
        }

        #endregion Event Handlers

        #region Private Methods
        private InstanceItemViewModel _selectedInstance;

        /// <summary>
        /// The first entry is a "None" item with a null bone. After it comes one item per
        /// HumanBodyBones value in Enum.GetValues order, stopping at LastBone so that LastBone
        /// itself is left out.
        /// </summary>
        private void SetupBones() {
            Bones.Add(new BoneViewModel(
                Resources,
                _engine,
                null,
                "None"
            ));

            foreach (HumanBodyBones boneType in Enum.GetValues(typeof(HumanBodyBones))) {
                if (boneType == HumanBodyBones.LastBone) {
                    break;
                }

                Bones.Add(new BoneViewModel(
                    Resources,
                    _engine,
                    boneType,
                    boneType.ToString()
                ));
            }
        }

        /// <summary>
        /// Starts from the engine's accessory templates limited to the three accessory group types,
        /// narrows them to the selected category's group type when a category is set, and then
        /// replaces Templates completely.
        /// </summary>
        private void SetupTemplates() {
            IEnumerable<TransferableGroupTemplate> allTemplates = _engine
                .GetAccessoryTransferableGroupTemplates()
                .Where(e => s_AccessoryTransferableGroupTypes.Contains(e.type));

            if (_selectedShapeParameterCategory != null) {
                allTemplates = allTemplates.Where(e => e.type == _selectedShapeParameterCategory.TransferableGroupType);
            }

            Templates.Clear();

            foreach (TransferableGroupTemplate template in allTemplates) {
                Templates.Add(
                    new TemplateItemViewModel(
                        Resources,
                        template
                    )
                );
            }
        }

        /// <summary>
        /// Raises a change notification named after this method so that bound listeners can react.
        /// It does nothing when there is no selection.
        /// </summary>
        public void SetPosSelectedInstance() {
            if (SelectedInstance == null) {
                return;
            }

            OnPropertyChanged("SetPosSelectedInstance");
        }

        /// <summary>
        /// Both instances and removedInstances are lazy queries over the engine's data, so each
        /// Count and Any call evaluates them again. Listeners are removed only when Instances holds
        /// more items than the engine now reports, and this happens before Apply changes the
        /// collection.
        /// </summary>
        private void UpdateInstances() {
            var dict = _engine.Context.GetActiveLeafTransferables();

            var instances = dict.Values.Where(info =>
                s_AccessoryTransferableGroupTypes.Contains(info.GroupType)
            );

            if (Instances.Count > instances.Count()) {
                var removedInstances = Instances.Where(x => !instances.Any(y => x.transferableInfo.Id == y.Id));

                foreach (var instance in removedInstances) {
                    _engine.RemoveTransferableContentUpdatedEventListener(instance);
                }
            }

            // Existing items whose transferableInfo equals an engine entry under == are kept. A
            // new InstanceItemViewModel is created for each remaining entry.
            Instances.Apply(instances, (t, s) => t.transferableInfo == s,
                (s) => new InstanceItemViewModel(Resources, _engine, _engineViewModel, Bones, s, this,
                    globalBus.ColorPalette), false);

            // Copies visibility and editability from the active model's transferable with the same
            // Id. First throws if an instance has no matching transferable.
            foreach (var instance in Instances) {
                var transferable = _engine.Context.ActiveModel.Transferables.Values.First(x =>
                    x.Header.Id == instance.transferableInfo.Id);

                instance.IsVisible = transferable.IsVisible;
                instance.IsEditable = transferable.IsEditable;
            }

            // 現在選ばれているアクセサリが削除された場合などは、1番最初のアクセサリを選ばれているアクセサリとして表示する。
            if (SelectedInstance == null || !Instances.Contains(SelectedInstance)) {
                SelectedInstance = Instances.FirstOrDefault();
            }

            // An editable selection brings back its own gizmo mode. An empty list, no selection or
            // a locked selection clears the mode and turns IsEditable off.
            if (Instances.Any() && SelectedInstance != null && SelectedInstance.IsEditable) {
                GizmoIconMode = SelectedInstance.GizmoMode;
                IsEditable = true;
            } else {
                GizmoIconMode = GizmoMode.None;
                IsEditable = false;
            }

            OnPropertyChanged("HasInstances");
            OnPropertyChanged("HasNotInstance");
            OnPropertyChanged("IsEditableInstance");
            OnPropertyChanged("InstanceTranslatedDisplayName");
            OnPropertyChanged("IsMaxSelectedPopupCategory");
            OnPropertyChanged("ShowTemplates");
            OnPropertyChanged("CanBakeColorToTexture");
        }

        /// <summary>
        /// Keeps the panel's editability and gizmo mode in line with the newly selected instance. A
        /// locked instance always gets GizmoMode.None.
        /// </summary>
        private void ResetGizmo() {
            if (_selectedInstance == null) {
                return;
            }

            IsEditable = _selectedInstance.IsEditable;
            GizmoIconMode = _selectedInstance.IsEditable ? _selectedInstance.GizmoMode : GizmoMode.None;
        }

        /// <summary>
        /// When a group of the template's type already exists, the template is added into it.
        /// Otherwise the whole group is loaded from the template id. Both commands run
        /// asynchronously, with an empty success callback, and any failure is only logged through
        /// Debug.LogException.
        /// </summary>
        public void AddSelectedTemplate() {
            if (SelectedTemplate == null) {
                return;
            }

            var type = SelectedTemplate.transferableGroupTemplate.type;
            var transferableGroupId = _engine.Context.GetTransferableGroupIdOfType(type);

            if (!string.IsNullOrEmpty(transferableGroupId)) {
                _engine.Context.ExecuteAsyncCommand(new AddAccessoryTemplateCommand(
                        transferableGroupId,
                        SelectedTemplate.transferableGroupTemplate.resourceName,
                        new AsyncResourceRequestOption()
                    ),
                    () => { },
                    Debug.LogException
                );
            } else {
                _engine.Context.ExecuteAsyncCommand(new LoadAndReplaceTransferableGroupCommand(
                        SelectedTemplate.transferableGroupTemplate.id,
                        new string[] { },
                        new KeyValuePair<string, string>[] { },
                        true,
                        true,
                        _engine.Context.DefaultStorageMigrator,
                        null,
                        true
                    ),
                    () => { },
                    Debug.LogException
                );
            }

            // Instances is checked before the asynchronous command has produced a new instance.
            // When the list was empty, editing is enabled and the mode is set to Translate so that
            // the first accessory starts movable.
            if (Instances.Count == 0) {
                IsEditable = true;
                GizmoIconMode = GizmoMode.Translate;
            }
        }

        /// <summary>
        /// Returns early when the requested state already matches the view-model's IsEditable, when
        /// there are no instances or when nothing is selected. Otherwise it updates the engine,
        /// then the item, then this view-model, and picks the gizmo mode to match.
        /// </summary>
        private void SetSelectedInstanceEditability(bool isEditable) {
            if (IsEditable == isEditable || Instances.Count == 0 || _selectedInstance == null) {
                return;
            }

            var transferableId = _selectedInstance.transferableInfo.Id;
            _engine.Context.ExecuteSyncCommand(
                new SetTransferableEditabilityCommand(
                    transferableId,
                    isEditable
                )
            );

            _selectedInstance.SetEditability(isEditable);


            IsEditable = isEditable;
            GizmoIconMode = isEditable ? _selectedInstance.GizmoMode : GizmoMode.None;
        }

        public void SwitchSelectedInstanceEditability() {
            SetSelectedInstanceEditability(!IsEditable);
        }

        /// <summary>
        /// The new state is the opposite of IsVisible, which reads the selected instance. The
        /// engine command runs first and the item's flag is updated after it.
        /// </summary>
        public void SwitchSelectedInstanceVisibility() {
            if (Instances.Count == 0 || _selectedInstance == null) {
                return;
            }

            var nextIsVisible = !IsVisible;

            var transferableId = _selectedInstance.transferableInfo.Id;
            _engine.Context.ExecuteSyncCommand(
                new SetTransferableVisibilityCommand(
                    transferableId,
                    nextIsVisible
                )
            );
            _selectedInstance?.SetVisibility(nextIsVisible);
        }

        /// <summary>
        /// Refuses to copy when the selected instance's group type already has MaxInstanceCount
        /// members, showing a limit dialog and refreshing the limit flags. For example, a fifth
        /// Glasses instance blocks a sixth.
        /// </summary>
        public void DuplicateSelectedInstance() {
            if (_selectedInstance == null) {
                return;
            }

            var groupType = SelectedInstance?.transferableInfo.GroupType;

            var sameGroupCount = Instances.Count(instance => instance.transferableInfo.GroupType == groupType);
            if (sameGroupCount >= MaxInstanceCount) {
                GlobalBus.DialogProvider.Show(new Dialogs.OkOnlyDialog.ViewModel(Resources,
                    Messages.Current.ExportDialogController.AccessoryLimit, Dialogs.OkOnlyDialog.ViewModel.ErrorType.Limit));
                OnPropertyChanged("IsMaxSelectedPopupCategory");
                OnPropertyChanged("ShowTemplates");
                return;
            }

            var transferableGroupId = _selectedInstance.transferableInfo.GroupId;
            var transferableId = _selectedInstance.transferableInfo.Id;
            _engine.Context.ExecuteSyncCommand(
                new DuplicateAccessoryCommand(
                    transferableGroupId,
                    transferableId
                )
            );

            // After the synchronous duplicate command, the last entry of Instances is treated as
            // the copy and given the source's visibility and editability.
            var last = Instances.Last();
            last.SetVisibility(_selectedInstance.IsVisible);
            last.SetEditability(_selectedInstance.IsEditable);
        }

        public void RemoveSelectedInstance() {
            RemoveSelectedInstance(SelectedIndex);
        }

        /// <summary>
        /// Locked instances cannot be removed. Removing the only instance first clears editability
        /// and the gizmo mode.
        /// </summary>
        public void RemoveSelectedInstance(int oldIndex) {
            if (SelectedInstance == null) {
                return;
            }

            if (!SelectedInstance.IsEditable) {
                return;
            }

            if (Instances.Count == 1) {
                IsEditable = false;
                GizmoIconMode = GizmoMode.None;
            }

            // The index is captured before the item and its engine data are removed, and it is
            // compared with oldIndex afterwards. When called through the parameterless overload,
            // the two match and the selection moves to index 0.
            var currentIndex = SelectedIndex;
            
            SelectedInstance.Remove();
            
            var transferableGroupId = SelectedInstance.transferableInfo.GroupId;
            var transferableId = SelectedInstance.transferableInfo.Id;
            var command = new RemoveAccessoryTemplateCommand(transferableGroupId, transferableId);
            _engine.Context.ExecuteSyncCommand(command);

            // If the list is now empty, only the empty-state properties are refreshed and the
            // selection is left as it is.
            if (!(Instances.Any())) {
                OnPropertyChanged("HasNotInstance");
                OnPropertyChanged("IsEditableInstance");
                OnPropertyChanged("InstanceTranslatedDisplayName");
                OnPropertyChanged("CanBakeColorToTexture");
                return;
            }


            // When the removed item came before the given oldIndex, oldIndex - 1 is chosen. For
            // example, currentIndex 1 and oldIndex 3 select index 2, which is then resynced by
            // UpdateInstances.
            if (currentIndex == oldIndex) {
                SelectedIndex = 0;
            } else if (currentIndex > oldIndex) {
                SelectedIndex = oldIndex;
            } else {
                SelectedIndex = oldIndex - 1;
            }

            UpdateInstances();
        }

        public event Action OnStartEditInputFieldEvent;
        /// <summary>
        /// The edit event is raised only when an editable instance exists.
        /// </summary>
        public void OnStartEditInputField() {
            if (!IsEditableInstance) {
                return;
            }

            OnStartEditInputFieldEvent?.Invoke();
        }

        /// <summary>
        /// When the name was never set by the user, it falls back to the localized text for its
        /// key. The dialog's two callbacks both complete the same task, and the method awaits it. A
        /// rename stores a copy of the localized string with UserDefinedString replaced, a cancel
        /// changes nothing, and any other result throws InvalidOperationException.
        /// </summary>
        public async void RenameSelectedInstance() {
            if (_selectedInstance == null) {
                return;
            }

            var transferableId = _selectedInstance.transferableInfo.Id;
            var localizedString = _engine.Context.ExecuteSyncQuery(
                new GetTransferableDisplayNameQuery(transferableId)
            );

            var originalName = localizedString.UserDefinedString == null
                ? MessagesMap.Current[localizedString.LocalizationKey]
                : localizedString.UserDefinedString;

            string header = Messages.Current.Studio.Scripts.AccessoryEditor.ViewModel.Rename;

            var taskCompletionSource = new TaskCompletionSource<RenameDialogViewModel.Result>();
            var dialogViewModel = new RenameDialogViewModel(
                globalBus.Resources,
                header,
                originalName,

                (r) => { taskCompletionSource.SetResult(r); },
                (r) => { taskCompletionSource.SetResult(r); },
                0
            );

            globalBus.DialogProvider.Show(dialogViewModel);
            dialogViewModel.InitEditingName();

            RenameDialogViewModel.Result result = await taskCompletionSource.Task;
            switch (result) {
                case RenameDialogViewModel.ResultRenamed renamed: {
                    var newLocalizedString = new LocalizedString(localizedString) {
                        UserDefinedString = renamed.NewName
                    };
                    _engine.Context.ExecuteSyncCommand(
                        new SetTransferableDisplayNameCommand(
                            transferableId,
                            newLocalizedString
                        )
                    );

                    break;
                }
                case RenameDialogViewModel.ResultCancelled _:
                    break;
                default:
                    throw new InvalidOperationException();
            }

            OnPropertyChanged("InstanceTranslatedDisplayName");
            _selectedInstance.Rename();
        }

        private void UpdateParentBone() {
        }

        private bool _isFeatureActive;

        public bool IsFeatureActive {
            get => _isFeatureActive;
            private set {
                _isFeatureActive = value;
                OnPropertyChanged("IsFeatureActive");
            }
        }

        #endregion Private Methods
        #region Overriden Methods
        private TemplateItemViewModel _selectedTemplate;

        /// <summary>
        /// Registers the engine listeners and the empty-click handler, then rebuilds Instances. The
        /// gizmo mode saved on leave is restored only when at least one instance exists.
        /// </summary>
        internal override void OnEnterFeature() {
            IsFeatureActive = true;

            _engine.AddTransferableGroupListUpdatedEventListener(this);
            _engine.AddHistoryStatusUpdatedEventListener(this);
            OnPropertyChanged("CanBakeColorToTexture");

            IsActive = true;
            UpdateInstances();
            GlobalBus.PointerClickNotHit3D += OnPointerClickNotHit3D;
            if (Instances.Count == 0) {
                return;
            }

            GizmoIconMode = _oldGizmoIconMode;
        }

        /// <summary>
        /// Saves the gizmo mode, clears it, and removes the same listeners and handler that
        /// OnEnterFeature added, so no updates arrive while the feature is inactive.
        /// </summary>
        internal override void OnLeaveFeature() {
            IsFeatureActive = false;

            _oldGizmoIconMode = GizmoIconMode;
            GizmoIconMode = GizmoMode.None;

            _engine.RemoveTransferableGroupListUpdatedEventListener(this);
            _engine.RemoveHistoryStatusUpdatedEventListener(this);

            IsActive = false;
            GlobalBus.PointerClickNotHit3D -= OnPointerClickNotHit3D;
        }

        /// <summary>
        /// A history change can change whether a group's texture counts as edited, so the bake
        /// availability is queried again.
        /// </summary>
        public void OnHistoryStatusUpdated() {
            OnPropertyChanged("CanBakeColorToTexture");
        }

        #endregion Overriden Methods

        #region PointerEvents

        /// <summary>
        /// A click that hits no 3D object clears the selection. Because ResetGizmo returns early
        /// for null, editability and the gizmo mode are reset here explicitly.
        /// </summary>
        private void OnPointerClickNotHit3D(PointerInfo pointerinfo) {
            SelectedInstance = null;
            IsEditable = false;
            GizmoIconMode = GizmoMode.None;
        }

        #endregion PointerEvents
    }
}
