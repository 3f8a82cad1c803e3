/*
 * Backs one accessory entry in the editor. It reads the entry's display name, icon, blend shapes,
 * overlay colors and part origin from the engine through synchronous queries, and writes edits
 * back as synchronous commands. The constructor registers it as a content listener and builds all
 * of this once; afterwards, content updates for any transferable in the same leaf group only
 * re-read the parent bone index and the gizmo position. Gizmo drags arrive through the three
 * update handlers, which convert world-space gizmo values into the part origin's parent-bone
 * space. OnGizmoUpdateEnded must close each drag so the cached start state is cleared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.ColorSelection.Model;
using MilaBex.Studio.ColorSelection.ViewModel;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ShapeParameter.BaseAvatars;
using MilaBex.UI;
using MilaBex.UI.View;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Unity;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;
using Xamarin.Forms.Internals;
using Avatar = CyveZo.Common.AssetTypes.Avatar;
using Transform = CyveZo.Common.Types.Transform;
using ColorGroup = CyveZo.Editing.Query.AdvancedEdit.ColorGroup;
using SubColorSelection = MilaBex.Studio.ColorSelection.Model.SubColorSelection;

namespace MilaBex.Studio.AccessoryEditor.InstanceItem.ViewModel
{
    public sealed class InstanceItemViewModel : ViewModelBase, ITransferableContentUpdatedEventListener
    {
        private GizmoMode _gizmoMode;
        /// <summary>
        /// The setter only stores and notifies; it does not change any gizmo flag, which
        /// UpdatePartOriginGizmoMode does.
        /// </summary>
        public GizmoMode GizmoMode
        {
            get { return _gizmoMode; }
            set
            {
                _gizmoMode = value;
                OnPropertyChanged();
            }
        }
        
        private bool _isEditable = true;
        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                _isEditable = value;
                OnPropertyChanged();
            }
        }

        private bool _isVisible = true;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Prefixes the name with a run of spaces and is not re-notified by OnUpdateLanguage, only
        /// by Rename.
        /// </summary>
        public string IconAndTranslatedDisplayName
        {
            get { return "       " + TranslatedDisplayName; }
        }

        public string TranslatedDisplayName
        {
            get
            {
                // Queried on every read with no caching: a user-defined name wins, then a
                // non-empty translation of the localization key, then the fallback string.
                var localizedString =
                    _engine.Context.ExecuteSyncQuery(new GetTransferableDisplayNameQuery(transferableInfo.Id));
                if (localizedString.UserDefinedString != null)
                    return localizedString.UserDefinedString;
                var translatedString = MessagesMap.Current[localizedString.LocalizationKey];
                if (!string.IsNullOrEmpty(translatedString))
                    return translatedString;
                return localizedString.FallbackString;
            }
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public string Icon { get; }

        private readonly Engine.Model _engine;
        private readonly Engine.ViewModel _engineViewModel;
        /// <summary>
        /// Id addresses this transferable's part origin, name and template; GroupId addresses its
        /// leaf group for blend shapes, validity and parent-bone commands.
        /// </summary>
        public readonly TransferableInfo transferableInfo;
        private AccessoryEditor.ViewModel _accessoryEditor;

        public List<BoneViewModel> Bones { get; }
        
        private int _selectedBoneIndex = 0;
        /// <summary>
        /// Assigning through this setter sends a SetPartOriginParentCommand via UpdateParentBone,
        /// so internal refreshes write _selectedBoneIndex directly instead.
        /// </summary>
        public int SelectedBoneIndex
        {
            get
            {
                return _selectedBoneIndex;
            }
            set
            {
                _selectedBoneIndex = value;
                UpdateParentBone();
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// These three setters raise no notification; UpdatePartOriginGizmoVisibility and
        /// UpdatePartOriginGizmoMode raise it themselves after writing the flags.
        /// </summary>
        private bool _partOriginTranslateGizmoEnabled = false;
        public bool PartOriginTranslateGizmoEnabled
        {
            get
            {
                return _partOriginTranslateGizmoEnabled;
            }
            set
            {
                _partOriginTranslateGizmoEnabled = value;
            }
        }

        private bool _partOriginRotateGizmoEnabled = false;
        public bool PartOriginRotateGizmoEnabled
        {
            get
            {
                return _partOriginRotateGizmoEnabled;
            }
            set
            {
                _partOriginRotateGizmoEnabled = value;
            }
        }

        private bool _partOriginScaleGizmoEnabled = false;
        public bool PartOriginScaleGizmoEnabled
        {
            get
            {
                return _partOriginScaleGizmoEnabled;
            }
            set
            {
                _partOriginScaleGizmoEnabled = value;
            }
        }

        /// <summary>
        /// Replaced during construction, because UpdatePartOriginGizmo first resets it to zero.
        /// </summary>
        private Vector3 _partOriginGlobalPosition = Vector3.up;
        public Vector3 PartOriginGlobalPosition
        {
            get
            {
                return _partOriginGlobalPosition;
            }
            set
            {
                _partOriginGlobalPosition = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<BlendShapeViewModel> BlendShapes { get; } = new ObservableCollection<BlendShapeViewModel>();

        private ColorSelection.ViewModel.CategoryColorSelection _categoryColorSelection;
        public ColorSelection.ViewModel.CategoryColorSelection CategoryColorSelection
        {
            get => _categoryColorSelection;
            private set
            {
                _categoryColorSelection = value;
                OnPropertyChanged();
            }
        }

        public ColorPaletteViewModel ColorPalette;

        public InstanceItemViewModel(BindableResources resources,
            Engine.Model engine, Engine.ViewModel engineViewModel,
            List<BoneViewModel> bones, TransferableInfo transferableInfo,
            AccessoryEditor.ViewModel accessoryEditor,
            ColorPaletteViewModel colorPaletteViewModel) : base(resources)
        {
            _engine = engine;
            _engineViewModel = engineViewModel;
            // A copy, so Remove's Clear leaves the caller's list untouched.
            Bones = new List<BoneViewModel>(bones);
            this.transferableInfo = transferableInfo;

            _engine.AddTransferableContentUpdatedEventListener(this);

            _accessoryEditor = accessoryEditor;

            // NOTE: AllCategoriesからハイライト対象のものを取り出してアイコンを取る
            var categoryName = transferableInfo.GroupType.Split('.').Last();
            var categories = AccessoryPartCategoryInfo.AllCategories;
            // Matches on the last dot-separated segment of GroupType, e.g. "A.B.Hat" picks the
            // first category whose Name ends with "Hat"; First throws if no category matches.
            Icon = categories.First(info => info.Name.EndsWith(categoryName)).Icon;

            ColorPalette = colorPaletteViewModel;

            SetupBlendShapes();
            UpdateSelectedBoneIndex();
            // Must run after _accessoryEditor is assigned, since it reads IsFeatureActive.
            UpdatePartOriginGizmo();
            InitColorSelection();
        }

        /// <summary>
        /// Public, so it can run again. It leaves the current CategoryColorSelection untouched when
        /// no matching template or no common color exists, but sets it to null when colors exist
        /// and none pass CreateColorSelection's filter.
        /// </summary>
        public void InitColorSelection()
        {
            var groupType = transferableInfo.GroupType;
            var getAccessoryQuery = new GetAccessoryQuery(groupType);
            var result = _engine.Context.ExecuteSyncQuery(getAccessoryQuery);
            var template = result.sections
                .OfType<ClothingTemplate>()
                .FirstOrDefault(x => x.transferableId == transferableInfo.Id);
            if (template == null)
            {
                return;
            }
            // Flattens the colors of every ColorGroup child section and keeps only CommonColor
            // entries.
            var commonColors = template.childSections
                .OfType<ColorGroup>()
                .SelectMany(x => x.colors)
                .OfType<CommonColor>()
                .ToArray();
            if (commonColors.Length == 0)
            {
                return;
            }
            var colorCategory = CreateColorSelection(commonColors);
            if (colorCategory.ColorSelections.Count == 0)
            {
                CategoryColorSelection = null;
                return;
            }
            CategoryColorSelection = new ColorSelection.ViewModel.CategoryColorSelection(Resources, _engine, colorCategory, ColorPalette);
        }

        /// <summary>
        /// Builds one single-sub-selection ColorSelection per accepted color, each keyed by that
        /// color's translation key.
        /// </summary>
        private ColorSelection.Model.CategoryColorSelection CreateColorSelection(CommonColor[] commonColors)
        {
            var colorSelections = new List<ColorSelection.Model.ColorSelection>();
            foreach (var commonColor in commonColors)
            {
                var elementKey = (TemplateColorPath)commonColor.elementKey;
                TemplatePath templatePath = elementKey.templatePath;
                ColorPath editableElementPath = elementKey.editableElementPath;
                string categoryKey = commonColor.translationKey;

                // Only overlay colors are offered, and any key that also contains "_Lens" is
                // dropped, e.g. "X_OverlayColor" is kept while "X_Lens_OverlayColor" is not.
                if (!editableElementPath.Key.Contains("_Lens") && editableElementPath.Key.Contains("_OverlayColor"))
                {
                    // The accessor pairs the color path with a bool path named by appending
                    // "DisableFlag" to the string form of editableElementPath, both under the same
                    // template path.
                    colorSelections.Add(ColorSelection.Model.ColorSelection.Create(
                        categoryKey,
                        SubColorSelection.Create(
                            categoryKey,
                            TemplateElementColorAccessor.Create(
                                transferableInfo.GroupId,
                                new TemplateColorPath(
                                    templatePath,
                                    new ColorPath(editableElementPath.Value)),
                                new TemplateBoolPath(
                                    templatePath,
                                    new BoolPath($"{editableElementPath}DisableFlag"))))));
                }
            }
            return ColorSelection.Model.CategoryColorSelection.Create(transferableInfo.GroupType, colorSelections.ToArray(), "V1.Studio.ColorSelection.Color");
        }
        
        /// <summary>
        /// Appends to BlendShapes without clearing it; it is called only from the constructor.
        /// </summary>
        private void SetupBlendShapes()
        {
            var blendShapeQuery = new GetTransferableGroupBlendShapesQuery(transferableInfo.GroupId, transferableInfo.Id);
            var result = _engine.Context.ExecuteSyncQuery(blendShapeQuery);
            
            // 耳の左右が逆に入っているので、逆に表示する
            {
                // Only list positions are exchanged, so each view model still pairs its own path
                // with its own name; just the display order changes, and only when both entries
                // exist.
                var oldDrop_LIndex = result.blendShapes.IndexOf(x=> x.name.LocalizationKey == "Model.N00.RabbitEar.BlendShape.Drop_L");
                var oldDrop_RIndex = result.blendShapes.IndexOf(x=> x.name.LocalizationKey == "Model.N00.RabbitEar.BlendShape.Drop_R");

                if (oldDrop_LIndex >= 0 && oldDrop_RIndex >= 0)
                {
                    (result.blendShapes[oldDrop_LIndex], result.blendShapes[oldDrop_RIndex]) = (result.blendShapes[oldDrop_RIndex], result.blendShapes[oldDrop_LIndex]);
                }
            }
            
            foreach (var blendShape in result.blendShapes)
            {
                // Exclude frame thin and frame thick
                var frameThinId = "Model.N00.GlassesLow.BlendShape.FrameThin";
                var frameThickId = "Model.N00.GlassesLow.BlendShape.FrameThick";

                if (blendShape.name.LocalizationKey == frameThinId || blendShape.name.LocalizationKey == frameThickId)
                    continue;

                BlendShapes.Add(new BlendShapeViewModel(Resources, _engine, transferableInfo.GroupId, blendShape.path,
                    blendShape.name));
            }
        }

        /// <summary>
        /// Returns the ids of every transferable in this entry's leaf group, used to filter update
        /// events.
        /// </summary>
        private IEnumerable<string> GetTransferableIds()
        {
            var query = new GetTransferableIdsOfLeafTransferableGroupQuery(transferableInfo.GroupId);
            return _engine.Context.ExecuteSyncQuery(query);
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Once the group is no longer valid, the listener removes itself; Remove does not
            // unregister this object.
            if (!_engine.Context.ExecuteSyncQuery(new GetIsTransferableGroupValidQuery(transferableInfo.GroupId)))
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            // Updates for transferables outside this leaf group are ignored.
            if (!GetTransferableIds().Contains(transferableId))
                return;

            UpdateSelectedBoneIndex();
            UpdatePartOriginGizmo();
        }

        /// <summary>
        /// Logs a warning and returns null when no avatar is loaded; every caller then stops
        /// without changing anything.
        /// </summary>
        private Avatar GetAvatar()
        {
            var avatar = _engineViewModel.GetAvatar();
            if (avatar == null)
            {
                UnityEngine.Debug.LogWarning("Avatar is currently null");
                return null;
            }

            return avatar;
        }

        /// <summary>
        /// Defaults to index 0, which stays selected when there is no part origin, no avatar, or no
        /// bone matching the origin's parent bone.
        /// </summary>
        private void UpdateSelectedBoneIndex()
        {
            _selectedBoneIndex = 0;

            var partOrigin = _engine.Context.ExecuteSyncQuery(new GetPartOriginQuery(transferableInfo.Id));

            if (partOrigin != null)
            {
                var avatar = GetAvatar();
                if (avatar == null)
                    return;

                // Starts at 1 because index 0 is the fallback entry.
                for (int i = 1; i < Bones.Count; i++)
                {
                    var humanBodyBone = Bones[i].humanBodyBone;

                    if (!humanBodyBone.HasValue)
                        continue;

                    var humanName = humanBodyBone.Value.ToHumanName();
                    if (avatar.HumanBoneMap.TryGetValue(humanName, out var resolvedBoneId))
                    {
                        // The avatar's resolved id is converted back to unresolved form so it can
                        // be compared with the stored parent bone name.
                        if (partOrigin.ParentBoneName == resolvedBoneId.ToUnresolved())
                        {
                            _selectedBoneIndex = i;
                            break;
                        }
                    }
                }
            }

            OnPropertyChanged(nameof(SelectedBoneIndex));
        }

        /// <summary>
        /// Runs from the SelectedBoneIndex setter and sends the parent-bone command for the chosen
        /// entry.
        /// </summary>
        private void UpdateParentBone()
        {
            var avatar = GetAvatar();
            if (avatar == null)
                return;

            HumanBodyBones? humanBodyBone = Bones[_selectedBoneIndex].humanBodyBone;
            // Stays null for an entry without a human bone, so the command is sent with a null
            // bone id.
            ResolvedBoneId resolvedId = null;

            if (humanBodyBone.HasValue)
            {
                // A human bone that the avatar does not map is looked up safely, as in
                // UpdateSelectedBoneIndex, and no command is sent.
                if (!avatar.HumanBoneMap.TryGetValue(humanBodyBone.Value.ToHumanName(), out resolvedId))
                {
                    UnityEngine.Debug.LogWarning($"Bone {humanBodyBone.Value} is not mapped on the current avatar");
                    return;
                }
            }
            
            _engine.Context.ExecuteSyncCommand(new SetPartOriginParentCommand(transferableInfo.GroupId, resolvedId));
        }
        
        /// <summary>
        /// Returns false, with an identity matrix, when the part origin or animated skeleton is
        /// missing; otherwise the result comes from the skeleton's lookup of the parent bone's
        /// world matrix.
        /// </summary>
        private bool GetParentLocalToWorldMatrix(out PartOrigin partOrigin, out Matrix4x4 parentLocalToWorld)
        {
            parentLocalToWorld = Matrix4x4.identity;
            partOrigin = _engine.Context.ExecuteSyncQuery(new GetPartOriginQuery((transferableInfo.Id)));
            var animatedSkeleton = _engineViewModel.GetAnimatedSkeleton();

            if (partOrigin == null || animatedSkeleton == null)
            {
                return false;
            }
            var resolvedParentBoneId = partOrigin.ParentBoneName.ToResolvedNonAdditional();
            return animatedSkeleton.TryGetLocalToWorld(resolvedParentBoneId, out parentLocalToWorld);
        }

        public void OnTranslationUpdate(GizmoTranslateTransform.TranslationUpdatedEventArgs eventArgs)
        {
            if (!GetParentLocalToWorldMatrix(out var partOrigin, out var parentLocalToWorld))
            {
                return;
            }
            if (partOrigin == null)
            {
                return;
            }

            // Maps the gizmo's world position into parent-bone space and keeps rotation and scale.
            // For example, a parent at world (0,1,0) with no rotation or scale and a gizmo at
            // (0,1.5,0) gives a local position of (0,0.5,0).
            var translatedPosition = parentLocalToWorld.inverse.MultiplyPoint(eventArgs.globalPosition);
            var rotation = partOrigin.Transform.Rotation;
            var scale = partOrigin.Transform.Scale;

            var command = new SetPartOriginTransformCommand(
                transferableInfo.Id, 
                new Transform(translatedPosition, rotation, scale));
            _engine.Context.ExecuteSyncCommand(command);
        }

        /// <summary>
        /// World rotation of the part origin captured at the first rotation event of a drag, so
        /// every event applies its rotation to the same start orientation.
        /// </summary>
        private Quaternion? _initialRotation = null;
        public void OnRotationUpdate(GizmoRotateTransform.RotationUpdatedEventArgs eventArgs)
        {
            if (!GetParentLocalToWorldMatrix(out var partOrigin, out var parentLocalToWorld))
            {
                return;
            }
            if (partOrigin == null)
            {
                return;
            }

            if (_initialRotation == null)
            {
                _initialRotation = parentLocalToWorld.rotation * partOrigin.Transform.Rotation;
            }
            var position = partOrigin.Transform.Position;
            // With an identity globalRotation this returns the original local rotation. For
            // example, with an identity parent and identity start, a 90° turn about Y yields a
            // local 90° turn about Y.
            var rotation = parentLocalToWorld.inverse.rotation * eventArgs.globalRotation * _initialRotation.Value;
            var scale = partOrigin.Transform.Scale;

            var command = new SetPartOriginTransformCommand(
                transferableInfo.Id, 
                new Transform(position, rotation, scale));
            _engine.Context.ExecuteSyncCommand(command);
        }

        /// <summary>
        /// World matrix of the part origin captured at the first scale event of a drag.
        /// </summary>
        private Matrix4x4? _initialLocalToWorld = null;
        public void OnScaleUpdate(GizmoScaleTransform.ScaleUpdatedEventArgs eventArgs)
        {
            if (!GetParentLocalToWorldMatrix(out var partOrigin, out var parentLocalToWorld))
            {
                return;
            }
            if (partOrigin == null)
            {
                return;
            }

            if (_initialLocalToWorld == null)
            {
                _initialLocalToWorld = parentLocalToWorld * partOrigin.Transform.GetLocalToWorld();
            }
            var position = partOrigin.Transform.Position;
            var rotation = partOrigin.Transform.Rotation;
            // The gizmo scale multiplies the start-of-drag world matrix, so each event scales the
            // start state rather than the previous event's result. With an identity parent and
            // unit start scale, a gizmo scale of (2,2,2) stores a scale of 2.
            var updatedLocalToWorld = Matrix4x4.Scale(eventArgs.scale) * _initialLocalToWorld.Value;
            var translatedLocalToWorld = parentLocalToWorld.inverse * updatedLocalToWorld;
            // Only scale is taken from the result; position and rotation come unchanged from the
            // stored transform.
            MatrixUtil.DecomposeTRS(translatedLocalToWorld, out var _, out var _, out var scale);

            var command = new SetPartOriginTransformCommand(
                transferableInfo.Id, 
                new Transform(position, rotation, scale));
            _engine.Context.ExecuteSyncCommand(command);
        }

        /// <summary>
        /// Clears both drag-start caches so the next drag captures fresh values. Each update during
        /// the drag sends its own command, and the pending history is flushed only here.
        /// </summary>
        public void OnGizmoUpdateEnded(GizmoTransformBase.UpdateEndedEventArgs eventArgs)
        {
            _initialRotation = null;
            _initialLocalToWorld = null;
            _engine.Context.FlushPendingHistory(false);
        }

        public void UpdatePartOriginGizmo()
        {
            // Zero is shown whenever the part origin or skeleton is missing.
            PartOriginGlobalPosition = Vector3.zero;

            var enabled = GetParentLocalToWorldMatrix(out var partOrigin, out var parentLocalToWorld);

            if (enabled && partOrigin != null)
            {
                Matrix4x4 localToWorld = partOrigin.Transform.GetLocalToWorld();
                // The global position is the translation of the parent world matrix times the
                // origin's local matrix.
                MatrixUtil.DecomposeTRS(parentLocalToWorld * localToWorld, out var translation, out var rotation, out var scale);
                PartOriginGlobalPosition = translation;
            }
            // Only the gizmo for the current mode is changed; the others keep their state. While the
            // gizmos are hidden (mode None, which keeps _gizmoMode for unlocking) it stays hidden.
            UpdatePartOriginGizmoVisibility(enabled && _isEditable && _accessoryEditor.IsFeatureActive);
        }

        /// <summary>
        /// Writes the field for the current mode only and raises its notification explicitly,
        /// because the property setters do not. Mode None changes nothing, and an undefined enum
        /// value throws.
        /// </summary>
        private void UpdatePartOriginGizmoVisibility(bool enabled)
        {
            switch (_gizmoMode)
            {
                case GizmoMode.Translate:
                    _partOriginTranslateGizmoEnabled = enabled;
                    OnPropertyChanged(nameof(PartOriginTranslateGizmoEnabled));
                    break;
                case GizmoMode.Rotate:
                    _partOriginRotateGizmoEnabled = enabled;
                    OnPropertyChanged(nameof(PartOriginRotateGizmoEnabled));
                    break;
                case GizmoMode.Scale:
                    _partOriginScaleGizmoEnabled = enabled;
                    OnPropertyChanged(nameof(PartOriginScaleGizmoEnabled));
                    break;
                case GizmoMode.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Mode None turns all three gizmos off and clears editability but keeps _gizmoMode.
        /// </summary>
        public void UpdatePartOriginGizmoMode(GizmoMode gizmoMode)
        {
            // モードが指定されていない場合はギズモを隠す
            if (gizmoMode == GizmoMode.None)
            {
                _isEditable = false;
                PartOriginTranslateGizmoEnabled = false;
                PartOriginRotateGizmoEnabled = false;
                PartOriginScaleGizmoEnabled = false;
                OnPropertyChanged(nameof(IsEditable));
                OnPropertyChanged(nameof(PartOriginTranslateGizmoEnabled));
                OnPropertyChanged(nameof(PartOriginRotateGizmoEnabled));
                OnPropertyChanged(nameof(PartOriginScaleGizmoEnabled));
            }
            // それ以外は指定されたモードのギズモを表示
            else
            {
                // Disabling before _gizmoMode changes targets the old mode's flag. Switching from
                // Translate to Rotate clears the translate flag and sets the rotate flag, without
                // checking the part origin, the skeleton or the feature state.
                UpdatePartOriginGizmoVisibility(false);
                _isEditable = true;
                _gizmoMode = gizmoMode;
                UpdatePartOriginGizmoVisibility(true);
                
                OnPropertyChanged(nameof(IsEditable));
                OnPropertyChanged(nameof(PartOriginGlobalPosition));
            }
        }

        /// <summary>
        /// Propagates to every blend shape but leaves the gizmo flags alone; the next
        /// UpdatePartOriginGizmo reads the new value.
        /// </summary>
        public void SetEditability(bool isEditable)
        {
            _isEditable = isEditable;
            foreach (var blendShape in BlendShapes)
            {
                blendShape.IsEditable = isEditable;
            }
            OnPropertyChanged(nameof(IsEditable));
        }

        public void SetVisibility(bool isVisible)
        {
            _isVisible = isVisible;
            
            OnPropertyChanged(nameof(IsVisible));
        }

        /// <summary>
        /// Unregisters the blend-shape and sub-color listeners from the engine before dropping
        /// them; this object's own listener is not removed here.
        /// </summary>
        public void Remove()
        {
            Bones.Clear();
            foreach (var blendShape in BlendShapes)
            {
                _engine.RemoveTransferableContentUpdatedEventListener(blendShape);
            }
            BlendShapes.Clear();
            if (CategoryColorSelection != null)
            {
                foreach (var subColorSelection in CategoryColorSelection.ColorSelections.SelectMany(colorSelection => colorSelection.SubColorSelections))
                {
                    _engine.RemoveTransferableContentUpdatedEventListener(subColorSelection);
                }
            }
            CategoryColorSelection = null;
        }

        /// <summary>
        /// Both names are re-notified because each reads the current display name from the engine
        /// on every get.
        /// </summary>
        public void Rename()
        {
            OnPropertyChanged(nameof(TranslatedDisplayName));
            OnPropertyChanged(nameof(IconAndTranslatedDisplayName));
        }
    }
}
