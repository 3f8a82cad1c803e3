/*
 * Drives the texture editor. It builds the category list for the edit mode, begins advanced
 * editing for every category, and turns the selected category's query result into main and
 * alpha-mask tabs, mesh overlays and a selected layer. The selected layer and the active mesh
 * overlay are kept in step through the texture paths they share, and a change to either resets the
 * engine's draw target. Brush, eraser and blur settings become stroke commands for the 2D canvas
 * and the 3D view. Zoom, pan, splitter and shortcut methods adjust view state. Viewport updates,
 * overlay rebuilds after skeleton changes, and view resets are deferred through debounced or
 * delayed actions that hold weak references and do nothing while the feature is inactive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.Studio.TextureEditor.BakingCategoryKey;
using MilaBex.Studio.TextureEditor.Category.ViewModel;
using MilaBex.Studio.TextureEditor.ClothingTemplate.ViewModel;
using MilaBex.Studio.TextureEditor.DrawCanvas.Model;
using MilaBex.Studio.TextureEditor.Layer.ViewModel;
using MilaBex.Studio.TextureEditor.MeshOverlay.ViewModel;
using MilaBex.Studio.TextureEditor.Section.ViewModel;
using MilaBex.Studio.TextureEditor.SubCategory.ViewModel;
using MilaBex.Studio.TextureEditor.Texture.ViewModel;
using MilaBex.Studio.TextureEditor.TopCategory.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.TextureSource;
using MilaBex.UI.Util;
using CyveZo;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Types;
using CyveZo.Draw.Brush;
using CyveZo.Draw.Brush.Brush2d.BlurPoint;
using CyveZo.Draw.Brush.Brush2d.ShapePoint;
using CyveZo.Draw.Brush.Brush3d.ShapePoint;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using static CyveZo.Editing.DrawContext;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.History.Command.AdvancedEdit;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;
using BoolKey = CyveZo.Editing.Query.AdvancedEdit.GetCommonQuery.Input.BoolKey;
using ColorKey = CyveZo.Editing.Query.AdvancedEdit.GetCommonQuery.Input.ColorKey;
using IParameterKey = CyveZo.Editing.Query.AdvancedEdit.GetCommonQuery.Input.IParameterKey;
using TextureKey = CyveZo.Editing.Query.AdvancedEdit.GetCommonQuery.Input.TextureKey;

namespace MilaBex.Studio.TextureEditor
{
    /// <summary>
    /// Listens to the engine for content, group-list and model-update events. The listeners are
    /// added in the constructor and in OnEnterFeature, and removed in OnLeaveFeature.
    /// </summary>
    public sealed class ViewModel :
        FeatureViewModelBase,
        ITransferableContentUpdatedEventListener,
        ITransferableGroupListUpdatedEventListener,
        IModelUpdateCompleteEventListener
    {
        /// <summary>
        /// Engine model whose Context runs every query, command, draw-target and viewport call made
        /// here.
        /// </summary>
        private readonly Model _model;
        private readonly Engine.Model _engine;
        /// <summary>
        /// Supplies UV guide texture sources and the meshes that refer to a texture path, which
        /// become mesh overlays.
        /// </summary>
        private readonly Engine.ViewModel _engineViewModel;

        /// <summary>
        /// Label keys for the two tabs, the main sections and the alpha-mask templates.
        /// </summary>
        private const string MainSubCategoryTranslationKey = "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.SubCategory.Main";
        private const string AlphaMaskSubCategoryTranslationKey = "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.SubCategory.AlphaMask";
        /// <summary>
        /// Main-tab section count at which clothing template mode stops showing the template button
        /// and shows the limit message instead.
        /// </summary>
        private const int MaxNumTemplates = 5;
        
        /// <summary>
        /// Built once in the constructor from the global bus, the engine and the engine view model.
        /// </summary>
        public readonly ActionHandler actionHandler;

        /// <summary>
        /// Fixed at construction. It picks the category list, template mode, the begin-edit command
        /// and query for each category, and the mesh lookup used for overlays.
        /// </summary>
        private readonly EditRootScreen.EditMode _editMode;
        /// <summary>
        /// Decides which single category, if any, begins editing with its colours applied. Every
        /// other category gets applyColors false.
        /// </summary>
        private readonly IBakingCategoryKey _bakingCategoryKey;
        /// <summary>
        /// Passed to both tabs each time they are rebuilt from a query result.
        /// </summary>
        private readonly SectionViewModelBase.SectionArguments _sectionArguments;

        /// <summary>
        /// Gates every deferred action: viewport updates, screen and guide resets, and overlay
        /// rebuilds after skeleton updates. It is true only between the end of OnEnterFeature and
        /// the start of OnLeaveFeature.
        /// </summary>
        private bool _isActive;

        /// <summary>
        /// Pairs an icon glyph string with the group type its category opens. Only the group type
        /// is looked up; the glyph is passed on to the category view model.
        /// </summary>
        public sealed class TextureEditableCategory
        {
            public string IconDisplayName { get; }
            public string TransferableGroupType { get; }

            public TextureEditableCategory(string iconDisplayName, string transferableGroupType)
            {
                this.IconDisplayName = iconDisplayName;
                this.TransferableGroupType = transferableGroupType;
            }
        }

        /// <summary>
        /// This order is the order of the head editor's category list. AddCategory drops entries
        /// whose group type the current avatar lacks.
        /// </summary>
        public static readonly TextureEditableCategory[] s_faceCategories =
        {
            new TextureEditableCategory("\uE06D", "TransferableGroupType.N00.Level3.Iris"),
            new TextureEditableCategory("\uE043", "TransferableGroupType.N00.Level3.EyeHighlight"),
            new TextureEditableCategory("\uE044", "TransferableGroupType.N00.Level3.EyeWhite"),
            new TextureEditableCategory("\uE03A", "TransferableGroupType.N00.Level1.Eyebrow"),
            new TextureEditableCategory("\uE07C", "TransferableGroupType.N00.Level2.Eyelid"),
            new TextureEditableCategory("\uE03B", "TransferableGroupType.N00.Level2.Eyeline"),
            new TextureEditableCategory("\uE03C", "TransferableGroupType.N00.Level2.Eyelash"),
            new TextureEditableCategory("\uE03D", "TransferableGroupType.N00.Level1.NoseLighting"),
            new TextureEditableCategory("\uE03E", "TransferableGroupType.N00.Level1.MouthLine"),
            new TextureEditableCategory("\uE07E", "TransferableGroupType.N00.Level1.Mouth"),
            new TextureEditableCategory("\uE040", "TransferableGroupType.N00.Level1.Lip"),
            new TextureEditableCategory("\uE041", "TransferableGroupType.N00.Level1.Cheek"),
            new TextureEditableCategory("\uE06F", "TransferableGroupType.N00.Level1.FaceSkin"),
            new TextureEditableCategory("\uE07D", "TransferableGroupType.N00.Level1.FacePaint")
        };

        /// <summary>
        /// The body editor offers a single category, and only when the avatar has a BodySkin group.
        /// </summary>
        public static readonly TextureEditableCategory[] s_bodyCategories =
        {
            new TextureEditableCategory("\uE017", "TransferableGroupType.N00.Level1.BodySkin")
        };

        /// <summary>
        /// Filled once per edit mode in the constructor and only read afterwards.
        /// </summary>
        private IReadOnlyCollection<ICategoryViewModel> _categories;

        public IReadOnlyCollection<ICategoryViewModel> Categories => this._categories;

        private ICategoryViewModel _selectedCategory;

        public ICategoryViewModel SelectedCategory
        {
            get => this._selectedCategory;
            set
            {
                // There is no equality check here. Assigning the same category again reruns its
                // query and rebuilds tabs, overlays and layer selection. Sections are rebuilt
                // first, so the layer is then picked from the new sections.
                this._selectedCategory = value;
                this.SetPartCategory();
                this.TrySelectAnyLayer();

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null for hair-material categories and when no category is selected. Only the category's
        /// first group type is reported.
        /// </summary>
        public string CurrentTransferableGroupType =>
            (this.SelectedCategory as TransferableGroupCategoryViewModel)?.TransferableGroupTypes.FirstOrDefault();

        /// <summary>
        /// Set to Brush in the constructor. GetStrokeBeginCommand and GetStrokeBeginCommand3D
        /// switch on it, and Select makes them return null so no stroke starts.
        /// </summary>
        private Tool _currentTool;

        public Tool CurrentTool
        {
            get => this._currentTool;
            set
            {
                this._currentTool = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Passed to every stroke's renderer parameter, whatever the tool, in both 2D and 3D.
        /// </summary>
        private bool _isMirroring;

        public bool IsMirroring
        {
            get => this._isMirroring;
            set
            {
                this._isMirroring = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Used by pen strokes and as the 3D pointer colour. Eraser and blur parameters do not take
        /// it.
        /// </summary>
        private UnityEngine.Color _brushColor = Colors.Gray80;

        public UnityEngine.Color BrushColor
        {
            get => this._brushColor;
            set
            {
                this._brushColor = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Four brushes fixed in the constructor. The selected one supplies the stamp bitmap,
        /// interval ratio and dynamic radius and opacity flags to pen and eraser strokes.
        /// </summary>
        public BrushItem[] BrushItems { get; }

        /// <summary>
        /// Starts as the first brush item. Blur strokes read only its dynamic flags, and only in
        /// 2D.
        /// </summary>
        private BrushItem _selectedBrushItem;
        public BrushItem SelectedBrushItem
        {
            get => this._selectedBrushItem;
            set
            {
                this._selectedBrushItem = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Given to every event converter and to the draw target's radius queries, so it decides
        /// how the brush radius is measured. SizeSpaceItems at the end offers UV and World.
        /// </summary>
        private SizeSpace _sizeSpace;

        public SizeSpace SizeSpace
        {
            get => this._sizeSpace;
            set
            {
                this._sizeSpace = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Radius as shown in the UI. The shortcut methods keep it within 1..300, and the engine
        /// receives half of it through BrushRadiusForCyveZo.
        /// </summary>
        private float _brushRadius = 20.0f;

        public float BrushRadius
        {
            get => this._brushRadius;
            set
            {
                this._brushRadius = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Brush radius shown in the UI is halved before it reaches the drawing engine, so a UI
        /// value of 20 becomes a radius of 10 in every renderer parameter and pointer query below.
        /// </summary>
        private float BrushRadiusForCyveZo => this.BrushRadius * 0.5f;

        /// <summary>
        /// Starts fully opaque. The opacity shortcuts step it by 0.1 within 0..1, and it is passed
        /// to every tool.
        /// </summary>
        private float _brushOpacity = 1.0f;

        public float BrushOpacity
        {
            get => this._brushOpacity;
            set
            {
                this._brushOpacity = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fraction of the width given to the camera view. OnViewSplitterDrag keeps it within
        /// 0.1..1.0.
        /// </summary>
        private float _cameraViewWidth = 0.5f;

        public float CameraViewWidth
        {
            get => this._cameraViewWidth;
            set
            {
                this._cameraViewWidth = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Offset between the width and the pointer, recorded when a splitter drag begins.
        /// OnViewSplitterDrag adds it to each later pointer position.
        /// </summary>
        private float _viewSplitterDragDelta;

        /// <summary>
        /// Zoom, rotation and pan of the 2D canvas. Inside this class only the scroll, grab,
        /// zoom-shortcut and reset methods write it. They keep the rotation as it is, except the
        /// reset, which sets it to 0.
        /// </summary>
        private ScreenTransform _screenTransform = ScreenTransform.Identity;

        public ScreenTransform ScreenTransform
        {
            get => this._screenTransform;
            set
            {
                this._screenTransform = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts at 1x1 until the view reports its size. It is read when the debounced viewport
        /// update runs, not when the update is requested.
        /// </summary>
        private BitmapSize _viewportSize = new BitmapSize(1, 1);

        public BitmapSize ViewportSize
        {
            get => this._viewportSize;
            set
            {
                // Only a real size change triggers a viewport update and a notification, avoiding
                // a debounce restart every layout pass.
                if (this._viewportSize.x != value.x || this._viewportSize.y != value.y)
                {
                    this._viewportSize = value;
                    this.UpdateTargetViewport();
                    this.OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Written by the 2D canvas component whenever its rect size changes, and read by
        /// ResetScreenTransform to fit the bitmap. No viewport update follows, because it affects
        /// only the 2D fit.
        /// </summary>
        private Vector2 _drawCanvasSize = Vector2.one;
        public Vector2 DrawCanvasSize
        {
            get => this._drawCanvasSize;
            set
            {
                this._drawCanvasSize = value;
                this.OnPropertyChanged();
            }
        }
        
        private Matrix4x4 _vpMatrix = Matrix4x4.identity;

        public Matrix4x4 VPMatrix
        {
            get => this._vpMatrix;
            set
            {
                // Compared with Unity's matrix inequality, so re-sending the same matrix does not
                // restart the viewport debounce.
                if (this._vpMatrix != value)
                {
                    this._vpMatrix = value;
                    this.UpdateTargetViewport();
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Raw sections of the last query result. They are kept so mesh overlays can be rebuilt
        /// after a skeleton update. The array is empty until the first query.
        /// </summary>
        private ISection[] _sectionInfos;

        /// <summary>
        /// Both tabs are created once and live as long as the view model; only their membership in
        /// _subCategories changes.
        /// </summary>
        private readonly SubCategoryViewModel _mainSubCategory;
        private readonly SubCategoryViewModel _alphaMaskSubCategory;
        /// <summary>
        /// Holds the two tabs in main, alpha-mask order. OnLeaveFeature empties it, SetPartCategory
        /// empties it when no category is selected, and OnEnterFeature puts the same two back.
        /// </summary>
        private readonly ObservableCollection<SubCategoryViewModel> _subCategories;

        public ReadOnlyObservableCollection<SubCategoryViewModel> SubCategories { get; }

        private SubCategoryViewModel _activeSubCategory;

        public SubCategoryViewModel ActiveSubCategory
        {
            get => this._activeSubCategory;
            set
            {
                // The template button and limit message also depend on which tab is active, so
                // both are notified with it.
                if (this._activeSubCategory != value)
                {
                    this._activeSubCategory = value;
                    this.OnPropertyChanged();
                    this.OnPropertyChanged(nameof(this.ShowTemplateButton));
                    this.OnPropertyChanged(nameof(this.ShowTemplateLimitExceededMessage));
                }
            }
        }

        /// <summary>
        /// Rebuilt from scratch on every category query and every skeleton update, and cleared when
        /// the feature is left.
        /// </summary>
        private readonly ObservableCollection<MeshOverlayViewModel> _meshOverlays;

        public ReadOnlyObservableCollection<MeshOverlayViewModel> MeshOverlays { get; }

        private MeshOverlayViewModel _activeMeshOverlay;

        public MeshOverlayViewModel ActiveMeshOverlay
        {
            get => this._activeMeshOverlay;
            set
            {
                // Setting this from outside, for example on a click on a mesh, moves the layer
                // selection to match and then refreshes the guide and the draw target. Internal
                // updates write the field directly, which skips this chain.
                if (this._activeMeshOverlay != value)
                {
                    this._activeMeshOverlay = value;
                    this.OnActiveMeshOverlayUpdated();
                    this.OnPropertyChanged();
                }
            }
        }

        private RasterLayerViewModel _selectedLayer;

        public RasterLayerViewModel SelectedLayer
        {
            get => this._selectedLayer;
            set
            {
                // Reassigning the current layer does nothing, so no refit or target reset happens.
                if (this._selectedLayer == value)
                {
                    return;
                }

                // Invalid layers are refused silently, and the previous selection is kept.
                if (value != null && !value.IsValid)
                {
                    return;
                }

                // Both image paths are read before the field changes, so the old and new edited
                // images can be compared after the notifications.
                var previousImagePath = this._selectedLayer?.Path?.EditableImagePath;
                var nextImagePath = value?.Path?.EditableImagePath;
                this._selectedLayer = value;
                // OnSelectedLayerUpdated clears the template selection, moves the active overlay
                // to one sharing a texture path, refreshes the guide texture and re-sets the draw
                // target, in that order.
                this.OnSelectedLayerUpdated();
                this.OnPropertyChanged();

                if (value != null)
                {
                    // Choosing an actual layer ends any clothing template selection.
                    this.SelectedClothingTemplate = null;
                }

                // The view is refitted only when the edited image changes and the new one is not
                // null; switching layers of the same image keeps the current zoom and pan.
                if (!Equals(previousImagePath, nextImagePath) && !Equals(nextImagePath, null))
                {
                    this.ResetScreenTransform();
                }
            }
        }

        private ClothingTemplateViewModel _selectedClothingTemplate;

        public ClothingTemplateViewModel SelectedClothingTemplate
        {
            get => this._selectedClothingTemplate;
            set
            {
                if (this._selectedClothingTemplate == value)
                {
                    return;
                }

                this._selectedClothingTemplate = value;
                this.OnPropertyChanged();

                // Every template section in both tabs is told about the change, so each can
                // refresh its selection-dependent state. Other section kinds are passed over.
                foreach (var subCategory in this._subCategories)
                {
                    foreach (var section in subCategory.Sections)
                    {
                        if (section is ClothingTemplateViewModel clothingTemplate)
                        {
                            clothingTemplate.OnClothingTemplateSelectionStatusChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only for the clothing and accessory editors. It routes category initialization and
        /// querying to the template commands and queries.
        /// </summary>
        public bool IsTemplateMode { get; }

        /// <summary>
        /// Set to true in every edit mode the constructor accepts.
        /// </summary>
        public bool ShowCategoryList { get; }

        /// <summary>
        /// The template button and the limit message are complements in clothing template mode
        /// outside the alpha tab: the button shows under 5 main sections, and the message at 5 or
        /// more.
        /// </summary>
        public bool ShowTemplateButton =>
            this.IsTemplateMode &&
            this._editMode == EditRootScreen.EditMode.ClothingEditor &&
            this.ActiveSubCategory != this._alphaMaskSubCategory &&
            this._mainSubCategory.Sections.Count < MaxNumTemplates;

        public bool ShowTemplateLimitExceededMessage =>
            this.IsTemplateMode &&
            this._editMode == EditRootScreen.EditMode.ClothingEditor &&
            this.ActiveSubCategory != this._alphaMaskSubCategory &&
            !(this._mainSubCategory.Sections.Count < MaxNumTemplates);

        public bool ShowSubCategoryTab
        {
            get
            {
                // The tabs show only in clothing template mode, and only when at least two tabs
                // have sections. Since there are just two tabs, that means both have content.
                if (this.IsTemplateMode && this._editMode == EditRootScreen.EditMode.ClothingEditor)
                {
                    return this.SubCategories.Count(subCategory => subCategory.HasChildren) >= 2;
                }

                return false;
            }
        }

        /// <summary>
        /// Starts enabled. Here it is only stored and notified.
        /// </summary>
        private bool _uvGuideEnabled = true;

        public bool UVGuideEnabled
        {
            get => this._uvGuideEnabled;
            set
            {
                this._uvGuideEnabled = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set from the active overlay's first texture path. It becomes null when there is no
        /// overlay, and while a new query result's overlays are being built.
        /// </summary>
        private ITextureSource _guideTextureSource;

        public ITextureSource GuideTextureSource
        {
            get => this._guideTextureSource;
            set
            {
                this._guideTextureSource = value;
                this.OnPropertyChanged();
            }
        }

        private bool _isColorPickerOnByKeyboard;

        public bool IsColorPickerOnByKeyboard
        {
            get => this._isColorPickerOnByKeyboard;
            set
            {
                // The eye dropper is notified once per real change, so its start and end calls
                // stay paired.
                if (this._isColorPickerOnByKeyboard == value)
                {
                    return;
                }

                this._isColorPickerOnByKeyboard = value;
                // The eye dropper control is fetched through its static accessor on each change
                // rather than kept in a field.
                var eyeDropperControl = EyeDropperControl.GetEyeDropperControl();
                if (this._isColorPickerOnByKeyboard)
                {
                    eyeDropperControl.ShortcutStartToColorPicker();
                }
                else
                {
                    eyeDropperControl.ShortcutEndToColorPicker();
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only stored and notified here; no method of this class reads it.
        /// </summary>
        private bool _isPointerInDrawCanvas;

        public bool IsPointerInDrawCanvas
        {
            get => this._isPointerInDrawCanvas;
            set
            {
                this._isPointerInDrawCanvas = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Dictionaries built from fixed key prefixes and exposed for the views' text lookups.
        /// </summary>
        public SuffixDictionary CommonEditableDictionary { get; } = new SuffixDictionary("Common.Editable");
        public SuffixDictionary AvatarEditorCommonToolsDictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.Common.Tools");
        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.TextureEditor.TextureEditorViewModel");

        /// <summary>
        /// This maps each category-list group type to the group types actually edited. WholeBody
        /// edits BodySkin, and body-part groups map to nothing, so they produce no editing input.
        /// </summary>
        private readonly IReadOnlyDictionary<string, List<string>> _category2TransferableGroupType = new Dictionary<string, List<string>>
        {
            {"TransferableGroupType.N00.Level3.Iris", new List<string>{"TransferableGroupType.N00.Level3.Iris"}},
            {"TransferableGroupType.N00.Level3.EyeWhite", new List<string>{"TransferableGroupType.N00.Level3.EyeWhite"}},
            {"TransferableGroupType.N00.Level3.EyeHighlight", new List<string>{"TransferableGroupType.N00.Level3.EyeHighlight"}},
            {"TransferableGroupType.N00.Level2.Eyelash", new List<string>{"TransferableGroupType.N00.Level2.Eyelash"}},
            {"TransferableGroupType.N00.Level2.Eyeline", new List<string>{"TransferableGroupType.N00.Level2.Eyeline"}},
            {"TransferableGroupType.N00.Level1.Eyebrow", new List<string>{"TransferableGroupType.N00.Level1.Eyebrow"}},
            {"TransferableGroupType.N00.Level1.Nose", new List<string>{"TransferableGroupType.N00.Level1.Nose"}},
            {"TransferableGroupType.N00.Level1.Mouth", new List<string>{"TransferableGroupType.N00.Level1.Mouth"}},
            {"TransferableGroupType.N00.Level1.Ear", new List<string>{"TransferableGroupType.N00.Level1.Ear"}},
            {"TransferableGroupType.N00.Level1.FaceSkin", new List<string>{"TransferableGroupType.N00.Level1.FaceSkin"}},
            {"TransferableGroupType.N00.Level1.BodySkin", new List<string>{"TransferableGroupType.N00.Level1.BodySkin"}},
            {"TransferableGroupType.N00.Level1.Lip", new List<string>{"TransferableGroupType.N00.Level1.Lip"}},
            {"TransferableGroupType.N00.Level1.Cheek", new List<string>{"TransferableGroupType.N00.Level1.Cheek"}},
            {"TransferableGroupType.N00.Level1.WholeBody", new List<string>{"TransferableGroupType.N00.Level1.BodySkin"}},
            {"TransferableGroupType.N00.Level1.Head", new List<string>()},
            {"TransferableGroupType.N00.Level1.Neck", new List<string>()},
            {"TransferableGroupType.N00.Level1.Shoulder", new List<string>()},
            {"TransferableGroupType.N00.Level1.Arm", new List<string>()},
            {"TransferableGroupType.N00.Level1.Hand", new List<string>()},
            {"TransferableGroupType.N00.Level1.Chest", new List<string>()},
            {"TransferableGroupType.N00.Level1.Waist", new List<string>()},
            {"TransferableGroupType.N00.Level1.Leg", new List<string>()},
            {"TransferableGroupType.N00.Level1.Glasses", new List<string>{"TransferableGroupType.N00.Level1.Glasses"}},
            {"TransferableGroupType.N00.Level1.AnimalEar", new List<string>{"TransferableGroupType.N00.Level1.AnimalEar"}},
            {"TransferableGroupType.N00.Level1.Horns", new List<string>{"TransferableGroupType.N00.Level1.Horns"}},
            {"TransferableGroupType.N00.Level1.BaseHair", new List<string>{"TransferableGroupType.N00.Level1.BaseHair"}},
            {"TransferableGroupType.N00.Level1.NoseLighting", new List<string>{"TransferableGroupType.N00.Level1.NoseLighting"}},
            {"TransferableGroupType.N00.Level1.FacePaint", new List<string>{"TransferableGroupType.N00.Level1.FacePaint"}},
            {"TransferableGroupType.N00.Level1.MouthLine", new List<string>{"TransferableGroupType.N00.Level1.MouthLine"}},
            {"TransferableGroupType.N00.Level2.Eyelid", new List<string>{"TransferableGroupType.N00.Level2.Eyelid"}}
        };
        
        /// <summary>
        /// Describes one editable image of a category: its texture key, the colour and flag keys
        /// shown with it, and how to build the engine's make-editable request. The subclasses
        /// differ only in which keys they carry.
        /// </summary>
        public abstract class TextureInfoBase
        {
            /// <summary>
            /// Its bodyKey is the image key in every make-editable request, and the whole key is
            /// sent as a texture key in the query.
            /// </summary>
            public readonly TextureKey TextureParameterKey;

            public abstract IEnumerable<IParameterKey> ParameterKeys { get; }

            /// <summary>
            /// applyColors comes from the baking key. SimpleTextureInfo ignores it, because a plain
            /// image has no colours to apply.
            /// </summary>
            public abstract BeginAdvancedEditCommand.IMakeImageEditable CreateMakeImageEditable(bool applyColors);

            protected TextureInfoBase(TextureKey textureParameterKey)
            {
                this.TextureParameterKey = textureParameterKey;
            }
        }
        
        /// <summary>
        /// Plain image with no colour keys. The glasses frame and lens use this kind for both of
        /// their images.
        /// </summary>
        public sealed class SimpleTextureInfo : TextureInfoBase
        {
            /// <summary>
            /// Empty, so a plain image adds no colour or flag rows to the query.
            /// </summary>
            public override IEnumerable<IParameterKey> ParameterKeys => Enumerable.Empty<ColorKey>();

            public SimpleTextureInfo(TextureKey textureParameterKey) : base(textureParameterKey)
            {
            }

            public override BeginAdvancedEditCommand.IMakeImageEditable CreateMakeImageEditable(bool applyColors)
            {
                return new BeginAdvancedEditCommand.SimpleTextureKey(this.TextureParameterKey.bodyKey);
            }
        }
        /// <summary>
        /// Image tinted by one overlay colour, with a flag that turns the tint off. ParameterKeys
        /// yields the flag first, then the colour.
        /// </summary>
        public sealed class ColorableTextureInfo : TextureInfoBase
        {
            public readonly BoolKey OverlayColorDisableKey;
            public readonly ColorKey OverlayColorParameterKey;

            public override IEnumerable<IParameterKey> ParameterKeys => new IParameterKey[]
            {
                this.OverlayColorDisableKey,
                this.OverlayColorParameterKey
            };

            public ColorableTextureInfo(TextureKey textureParameterKey, BoolKey disableKey, ColorKey overlayColorParameterKey) : base(textureParameterKey)
            {
                this.OverlayColorDisableKey = disableKey;
                this.OverlayColorParameterKey = overlayColorParameterKey;
            }

            /// <summary>
            /// The request takes image, colour, flag and then applyColors, while ParameterKeys
            /// lists the flag before the colour.
            /// </summary>
            public override BeginAdvancedEditCommand.IMakeImageEditable CreateMakeImageEditable(bool applyColors)
            {
                return new BeginAdvancedEditCommand.ColorableTextureKey(
                    this.TextureParameterKey.bodyKey,
                    this.OverlayColorParameterKey.bodyKey,
                    this.OverlayColorDisableKey.bodyKey,
                    applyColors);
            }
        }
        
        /// <summary>
        /// Three-tone image with shadow, main and highlight colours plus a disable flag. The skin
        /// categories use it with the skin flag. Nose lighting and eyelid use it with the overlay
        /// flag.
        /// </summary>
        public sealed class SkinTextureInfo : TextureInfoBase
        {
            public readonly BoolKey SkinColorDisableKey;
            public readonly ColorKey ShadowColorParameterKey;
            public readonly ColorKey MainColorParameterKey;
            public readonly ColorKey HighlightColorParameterKey;

            /// <summary>
            /// This order, flag then main, shadow and highlight, is the order in which the rows
            /// reach the query.
            /// </summary>
            public override IEnumerable<IParameterKey> ParameterKeys => new IParameterKey[]
            {
                this.SkinColorDisableKey,
                this.MainColorParameterKey,
                this.ShadowColorParameterKey,
                this.HighlightColorParameterKey
            };

            /// <summary>
            /// The constructor takes shadow before main. ParameterKeys lists main before shadow,
            /// and the make-editable request takes highlight, main and then shadow.
            /// </summary>
            public SkinTextureInfo(TextureKey textureParameterKey, BoolKey skinColorDiableKey, ColorKey shadowColorParameterKey, ColorKey mainColorParameterKey, ColorKey highlightColorParameterKey) : base(textureParameterKey)
            {
                this.SkinColorDisableKey = skinColorDiableKey;
                this.ShadowColorParameterKey = shadowColorParameterKey;
                this.MainColorParameterKey = mainColorParameterKey;
                this.HighlightColorParameterKey = highlightColorParameterKey;
            }

            public override BeginAdvancedEditCommand.IMakeImageEditable CreateMakeImageEditable(bool applyColors)
            {
                return new BeginAdvancedEditCommand.SkinTextureKey(
                    this.TextureParameterKey.bodyKey,
                    this.HighlightColorParameterKey.bodyKey,
                    this.MainColorParameterKey.bodyKey,
                    this.ShadowColorParameterKey.bodyKey,
                    this.SkinColorDisableKey.bodyKey,
                    applyColors);
            }
        }
        
        /// <summary>
        /// Iris image with separate left and right overlay colours that share one disable flag.
        /// </summary>
        public sealed class IrisTextureInfo : TextureInfoBase
        {
            public readonly BoolKey OverlayColorDisableKey;
            public readonly ColorKey LeftColorParameterKey;
            public readonly ColorKey RightColorParameterKey;

            /// <summary>
            /// Order in the query: flag, then left, then right.
            /// </summary>
            public override IEnumerable<IParameterKey> ParameterKeys => new IParameterKey[]
            {
                this.OverlayColorDisableKey,
                this.LeftColorParameterKey,
                this.RightColorParameterKey
            };

            public IrisTextureInfo(TextureKey textureParameterKey, BoolKey overlayColorDisableKey, ColorKey leftColorParameterKey, ColorKey rightColorParameterKey) : base(textureParameterKey)
            {
                this.OverlayColorDisableKey = overlayColorDisableKey;
                this.LeftColorParameterKey = leftColorParameterKey;
                this.RightColorParameterKey = rightColorParameterKey;
            }

            public override BeginAdvancedEditCommand.IMakeImageEditable CreateMakeImageEditable(bool applyColors)
            {
                return new BeginAdvancedEditCommand.IrisTextureKey(
                    this.TextureParameterKey.bodyKey,
                    this.LeftColorParameterKey.bodyKey,
                    this.RightColorParameterKey.bodyKey,
                    this.OverlayColorDisableKey.bodyKey,
                    applyColors);
            }
        }

        /// <summary>
        /// Wraps a body key as an image path. The label comes from GetTranslationKey unless one is
        /// given, so any _MainImage key gets the texture label.
        /// </summary>
        private static TextureKey NoDisableFlagImage(
            string bodyKey,
            string translationKey = null)
        {
            return new TextureKey(new ImagePath(bodyKey), translationKey ?? GetTranslationKey(bodyKey));
        }
        
        /// <summary>
        /// Flag row with no further disable flag of its own. For _OverlayColorDisableFlag and
        /// _SkinColorDisableFlag keys the default label is the colour-changer label.
        /// </summary>
        public static BoolKey NoDisableFlagBool(
            string bodyKey,
            string translationKey = null)
        {
            return new BoolKey(new BoolPath(bodyKey), translationKey ?? GetTranslationKey(bodyKey));
        }

        /// <summary>
        /// Passes null as the disable path, so the colour row has no enable toggle of its own. For
        /// example, a _ShadowColor key gets the dark skin label.
        /// </summary>
        private static ColorKey NoDisableFlagColor(
            string bodyKey,
            string translationKey = null)
        {
            return new ColorKey(new ColorPath(bodyKey), null, translationKey ?? GetTranslationKey(bodyKey));
        }

        /// <summary>
        /// Used for material colours. The key pairs the colour with its own DisableFlag path, and
        /// its label comes from the key's suffix unless one is given.
        /// </summary>
        private static ColorKey DisableSuffixedMaterialKey(
            string bodyKey,
            string translationKey = null)
        {
            // The disable flag path is the body key plus "DisableFlag", for example
            // "Level1Lip_MaterialColor" becomes "Level1Lip_MaterialColorDisableFlag".
            return new ColorKey(new ColorPath(bodyKey), new BoolPath(bodyKey + "DisableFlag"), translationKey ?? GetTranslationKey(bodyKey));
        } 
  
        /// <summary>
        /// Builds the same kind of key as DisableSuffixedMaterialKey: a colour path, a disable path
        /// with the DisableFlag suffix, and a label.
        /// </summary>
        private static ColorKey DisableSuffixedColor(
            string bodyKey,
            string translationKey = null)
        {
            return new ColorKey(new ColorPath(bodyKey), new BoolPath(bodyKey + "DisableFlag"), translationKey ?? GetTranslationKey(bodyKey));
        }

        /// <summary>
        /// A group type must appear both here and in s_category2TextureInfo, or IterateNormalMode
        /// skips it. An empty list yields no inputs.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, List<string>> s_category2TransferableTypes = 
            new Dictionary<string, List<string>>
            {
                {"TransferableGroupType.N00.Level1.BodySkin", new List<string> {"TransferableType.N00.BodySkin"}},
                {"TransferableGroupType.N00.Level1.FaceSkin", new List<string> {"TransferableType.N00.FaceSkin"}},
                {"TransferableGroupType.N00.Level1.Eyebrow", new List<string> {"TransferableType.N00.EyebrowTexture"}},
                {"TransferableGroupType.N00.Level1.Nose", new List<string> {"TransferableType.N00.Nose"}},
                {"TransferableGroupType.N00.Level1.Mouth", new List<string> {"TransferableType.N00.MouthTexture"}},
                {"TransferableGroupType.N00.Level1.Ear", new List<string> {"TransferableType.N00.Ear"}},
                {"TransferableGroupType.N00.Level1.FaceShape", new List<string> {"TransferableType.N00.FaceShape"}},
                {"TransferableGroupType.N00.Level1.Cheek", new List<string> {"TransferableType.N00.Cheek"}},
                {"TransferableGroupType.N00.Level1.Lip", new List<string> {"TransferableType.N00.Lip"}},
                {"TransferableGroupType.N00.Level2.EyeballSet", new List<string>()},
                {"TransferableGroupType.N00.Level2.EyeSurrounding", new List<string>()},
                {"TransferableGroupType.N00.Level2.Eyeline", new List<string> {"TransferableType.N00.Eyeline"}},
                {"TransferableGroupType.N00.Level2.Eyelash", new List<string> {"TransferableType.N00.Eyelash"}},
                {"TransferableGroupType.N00.Level3.Iris", new List<string> {"TransferableType.N00.IrisPosition"}},
                {"TransferableGroupType.N00.Level3.EyeWhite", new List<string> {"TransferableType.N00.EyeWhiteTexture"}},
                {"TransferableGroupType.N00.Level3.EyeHighlight", new List<string> {"TransferableType.N00.EyeHighlightTexture"}},
                {"TransferableGroupType.N00.Level1.BaseHair", new List<string> {"TransferableType.N00.BaseHair"}},
                {"TransferableGroupType.N00.Level1.AllHair", new List<string> {"TransferableType.N00.AllHair"}},
                {"TransferableGroupType.N00.Level1.HairFront", new List<string> {"TransferableType.N00.HairFront"}},
                {"TransferableGroupType.N00.Level1.HairBack", new List<string> {"TransferableType.N00.HairBack"}},
                {"TransferableGroupType.N00.Level1.WholeBody", new List<string>()},
                {"TransferableGroupType.N00.Level1.Tops", new List<string> {"TransferableType.N00.Tops"}},
                {"TransferableGroupType.N00.Level1.Bottoms", new List<string> {"TransferableType.N00.Bottoms"}},
                {"TransferableGroupType.N00.Level1.Onepiece", new List<string> {"TransferableType.N00.Onepiece"}},
                {"TransferableGroupType.N00.Level1.Shoes", new List<string> {"TransferableType.N00.Shoes"}},
                {"TransferableGroupType.N00.Level1.InnerTop", new List<string> {"TransferableType.N00.InnerTop"}},
                {"TransferableGroupType.N00.Level1.InnerBottom", new List<string> {"TransferableType.N00.InnerBottom"}},
                {"TransferableGroupType.N00.Level1.Socks", new List<string> {"TransferableType.N00.Socks"}},
                {"TransferableGroupType.N00.Level1.NeckAccessory", new List<string> {"TransferableType.N00.NeckAccessory"}},
                {"TransferableGroupType.N00.Level1.ArmAccessory", new List<string> {"TransferableType.N00.ArmAccessory"}},
                {"TransferableGroupType.N00.Level1.Safety", new List<string> {"TransferableType.N00.Safety"}},
                {"TransferableGroupType.N00.Level1.Glasses", new List<string> {"TransferableType.N00.GlassesHi", "TransferableType.N00.GlassesLow"}},
                {"TransferableGroupType.N00.Level1.AnimalEar", new List<string> {"TransferableType.N00.CatEar", "TransferableType.N00.RabbitEar"}},
                {"TransferableGroupType.N00.Level1.NoseLighting", new List<string> {"TransferableType.N00.NoseLighting"}},
                {"TransferableGroupType.N00.Level1.FacePaint", new List<string> {"TransferableType.N00.FacePaint"}},
                {"TransferableGroupType.N00.Level1.MouthLine", new List<string> {"TransferableType.N00.MouthLine"}},
                {"TransferableGroupType.N00.Level2.Eyelid", new List<string> {"TransferableType.N00.Eyelid"}}
            };
        
        /// <summary>
        /// What one group type contributes to initialization and querying: a category label,
        /// material colour keys with their own disable flags, and the editable images. Both
        /// collections are copied into arrays in the constructor.
        /// </summary>
        private sealed class CategoryInfo
        {
            public readonly string translationKey;
            public readonly IParameterKey[] materialKeys;
            public readonly TextureInfoBase[] textureInfos;

            public IEnumerable<IParameterKey> MaterialKeys => this.materialKeys;
            /// <summary>
            /// Flattens every image's colour and flag keys in image order. For a skin category that
            /// gives the skin flag, then main, shadow and highlight.
            /// </summary>
            public IEnumerable<IParameterKey> ParameterKeys => this.textureInfos.SelectMany(textureInfo => textureInfo.ParameterKeys);

            public CategoryInfo(string translationKey, IEnumerable<ColorKey> materialKeys, IEnumerable<TextureInfoBase> textureInfos)
            {
                this.translationKey = translationKey;
                // The colour keys are upcast so that both key lists share the IParameterKey type
                // the query takes.
                this.materialKeys = materialKeys.Cast<IParameterKey>().ToArray();
                this.textureInfos = textureInfos.ToArray();
            }
        }

        /// <summary>
        /// One row yielded by IterateNormalMode: a transferable present on the avatar, with its
        /// group, its types and its category description. Initialization and querying consume the
        /// same rows, so the images begun for editing match the ones queried.
        /// </summary>
        private sealed class NormalModeInitializationInfo
        {
            public readonly string categoryListTransferableGroupType;
            public readonly string transferableGroupType;
            public readonly string transferableGroupId;
            public readonly string transferableType;
            public readonly string transferableId;
            /// <summary>
            /// Despite the name, this holds the whole CategoryInfo, not the info of a single image.
            /// </summary>
            public readonly CategoryInfo textureInfo;

            public NormalModeInitializationInfo(
                string categoryListTransferableGroupType,
                string transferableGroupType,
                string transferableGroupId,
                string transferableType,
                string transferableId,
                CategoryInfo textureInfo)
            {
                this.categoryListTransferableGroupType = categoryListTransferableGroupType;
                this.transferableGroupType = transferableGroupType;
                this.transferableGroupId = transferableGroupId;
                this.transferableType = transferableType;
                this.transferableId = transferableId;
                this.textureInfo = textureInfo;
            }
        }

        /// <summary>
        /// Categories built by CreateEmptyCategoryInfo carry no material or texture keys, so they
        /// contribute empty query input and no editable image.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, CategoryInfo> s_category2TextureInfo =
            new Dictionary<string, CategoryInfo>
            {
                {
                    "TransferableGroupType.N00.Level1.BodySkin",
                    CreateSkinCategoryInfo("Level1BodySkin", "Common.Part.Skin")
                },
                {
                    "TransferableGroupType.N00.Level1.FaceSkin",
                    CreateSkinCategoryInfo("Level1FaceSkin", "Common.Part.Skin")
                },
                {
                    "TransferableGroupType.N00.Level1.Eyebrow",
                    CreateColorableCategoryInfo("Level1Eyebrow", "Common.Part.EyeBrow", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level1.Nose",
                    CreateEmptyCategoryInfo()
                },
                {
                    "TransferableGroupType.N00.Level1.Mouth",
                    CreateColorableCategoryInfo("Level1Mouth", "Common.Part.Mouth", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level1.Ear",
                    CreateEmptyCategoryInfo()
                },
                {
                    "TransferableGroupType.N00.Level1.FaceShape",
                    CreateEmptyCategoryInfo()
                },
                {
                    "TransferableGroupType.N00.Level1.Lip",
                    CreateOverlayCategoryInfo("Level1Lip", "Common.Part.Lip", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level1.Cheek",
                    CreateOverlayCategoryInfo("Level1Cheek", "Common.Part.Cheek", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level2.EyeballSet",
                    CreateEmptyCategoryInfo()
                },
                {
                    "TransferableGroupType.N00.Level2.EyeSurrounding",
                    CreateEmptyCategoryInfo()
                },
                {
                    "TransferableGroupType.N00.Level2.Eyeline",
                    CreateColorableCategoryInfo("Level2Eyeline", "Common.Part.Eyeline", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level2.Eyelash",
                    CreateColorableCategoryInfo("Level2Eyelash", "Common.Part.EyeLash", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level3.Iris",
                    CreateIrisCategoryInfo("Level3Iris", "Common.Part.EyeIris", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level3.EyeWhite",
                    CreateColorableCategoryInfo("Level3EyeWhite", "Common.Part.EyeWhite", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level3.EyeHighlight",
                    CreateColorableCategoryInfo("Level3EyeHighlight", "Common.Part.EyeHighlight", "Common.Editable.Texture")
                },
                {"TransferableGroupType.N00.Level1.BaseHair", CreateColorableCategoryInfo("Level1BaseHair", "Common.Part.BaseHair", "Common.Editable.Texture")},
                {"TransferableGroupType.N00.Level1.AllHair", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.HairFront", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.HairBack", CreateEmptyCategoryInfo()},
                {
                    "TransferableGroupType.N00.Level1.WholeBody",
                    CreateEmptyCategoryInfo()
                },
                {"TransferableGroupType.N00.Level1.Tops", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.Bottoms", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.Onepiece", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.Shoes", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.InnerTop", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.InnerBottom", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.Socks", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.NeckAccessory", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.ArmAccessory", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.Safety", CreateEmptyCategoryInfo()},
                {"TransferableGroupType.N00.Level1.Glasses", CreateEmptyCategoryInfo()},
                {
                    "TransferableGroupType.N00.Level1.AnimalEar",
                    CreateColorableCategoryInfo("Level1Attachment", "Common.Part.AnimalEar", "Common.Editable.Texture")
                },
                {"TransferableGroupType.N00.Level1.Horns", CreateEmptyCategoryInfo()},
                {
                    "TransferableGroupType.N00.Level1.NoseLighting",
                    CreateSkinOverlayCategoryInfo("Level1NoseLighting", "Common.Part.NoseLighting")
                },
                {
                    "TransferableGroupType.N00.Level1.FacePaint",
                    CreateOverlayCategoryInfo("Level1FacePaint", "Common.Part.FacePaint", "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level1.MouthLine",
                    CreateOverlayCategoryInfo("Level1MouthLine", "Common.Part.MouthLine",  "Common.Editable.Texture")
                },
                {
                    "TransferableGroupType.N00.Level2.Eyelid",
                    CreateSkinOverlayCategoryInfo("Level2Eyelid", "Common.Part.Eyelid")
                }
            };

        /// <summary>
        /// For the prefix Level1BodySkin this gives the material keys Level1BodySkin_MaterialColor
        /// and Level1BodySkin_MaterialShadeColor, each with a DisableFlag path. It also gives one
        /// skin image, Level1BodySkin_MainImage, with shadow, main and highlight colours and the
        /// skin disable flag.
        /// </summary>
        private static CategoryInfo CreateSkinCategoryInfo(string prefix, string categoryTranslationKey)
        {
            return new CategoryInfo(
                categoryTranslationKey,
                new ColorKey[] {
                    DisableSuffixedMaterialKey( prefix + "_MaterialColor" ),
                    DisableSuffixedMaterialKey( prefix + "_MaterialShadeColor" )
                },
                new TextureInfoBase[] {
                    new SkinTextureInfo(
                        NoDisableFlagImage( prefix + "_MainImage", translationKey: "Common.Editable.Texture" ),
                        NoDisableFlagBool( prefix + "_SkinColorDisableFlag" ),
                        NoDisableFlagColor( prefix + "_ShadowColor" ),
                        NoDisableFlagColor( prefix + "_MainColor" ),
                        NoDisableFlagColor( prefix + "_HighlightColor" ) )
                }
            );
        }

        /// <summary>
        /// Like the skin layout but without material colours. Its flag is the overlay disable flag
        /// rather than the skin one.
        /// </summary>
        private static CategoryInfo CreateSkinOverlayCategoryInfo(string prefix, string categoryTranslationKey)
        {
            return new CategoryInfo(
                categoryTranslationKey,
                new ColorKey[] { },
                new TextureInfoBase[] {
                    new SkinTextureInfo(
                        NoDisableFlagImage( prefix + "_MainImage", translationKey: "Common.Editable.Texture" ),
                        NoDisableFlagBool( prefix + "_OverlayColorDisableFlag" ),
                        NoDisableFlagColor( prefix + "_ShadowColor" ),
                        NoDisableFlagColor( prefix + "_MainColor" ),
                        NoDisableFlagColor( prefix + "_HighlightColor" ) )
                }
            );
        }

        /// <summary>
        /// Empty label and no keys. A group using it still produces rows when its transferable
        /// exists: it begins editing with no images and queries with no material, colour or texture
        /// keys.
        /// </summary>
        private static CategoryInfo CreateEmptyCategoryInfo()
        {
            return new CategoryInfo("", Enumerable.Empty<ColorKey>(), Enumerable.Empty<TextureInfoBase>());
        }

        /// <summary>
        /// Frame and lens each call this with their own prefix. Each gets the two material colours
        /// and two plain images, _MatcapImage and then _Image.
        /// </summary>
        private static CategoryInfo CreateGlassesCategoryInfo(string prefix, string categoryTranslationKey, string translationKey)
        {
            return new CategoryInfo(
                categoryTranslationKey,
                new ColorKey[] {
                    DisableSuffixedMaterialKey( prefix + "_MaterialColor" ),
                    DisableSuffixedMaterialKey( prefix + "_MaterialShadeColor" )
                },
                new TextureInfoBase[] {
                    new SimpleTextureInfo(
                        NoDisableFlagImage( prefix + "_MatcapImage" )
                    ),
                    new SimpleTextureInfo(
                        NoDisableFlagImage( prefix + "_Image" )
                   )
                }
            );
        }
        
        /// <summary>
        /// Material colours plus one overlay-tinted image. For Level2Eyeline the image is
        /// Level2Eyeline_MainImage, tinted by Level2Eyeline_OverlayColor and switched by
        /// Level2Eyeline_OverlayColorDisableFlag.
        /// </summary>
        private static CategoryInfo CreateColorableCategoryInfo(string prefix, string categoryTranslationKey, string translationKey)
        {
            return new CategoryInfo(
                categoryTranslationKey,
                new ColorKey[] {
                    DisableSuffixedMaterialKey( prefix + "_MaterialColor" ),
                    DisableSuffixedMaterialKey( prefix + "_MaterialShadeColor" )
                },
                new TextureInfoBase[] {
                    new ColorableTextureInfo(
                        NoDisableFlagImage( prefix + "_MainImage", translationKey: translationKey ),
                        NoDisableFlagBool( prefix + "_OverlayColorDisableFlag" ),
                        NoDisableFlagColor( prefix + "_OverlayColor" )
                   )
                }
            );
        }
        /// <summary>
        /// Same single overlay-tinted image as the colourable layout, but with no material colours.
        /// Lip, cheek, face paint and mouth line use it.
        /// </summary>
        private static CategoryInfo CreateOverlayCategoryInfo(string prefix, string categoryTranslationKey, string translationKey)
        {
            return new CategoryInfo(
                categoryTranslationKey,
                new ColorKey[] { },
                new TextureInfoBase[] {
                    new ColorableTextureInfo(
                        NoDisableFlagImage( prefix + "_MainImage", translationKey: translationKey ),
                        NoDisableFlagBool( prefix + "_OverlayColorDisableFlag" ),
                        NoDisableFlagColor( prefix + "_OverlayColor" )
                    )
                }
            );
        }

        /// <summary>
        /// Material colours plus an iris image. Its left and right overlay colours take the
        /// IrisLeftMain and IrisRightMain labels through GetTranslationKey.
        /// </summary>
        private static CategoryInfo CreateIrisCategoryInfo(string prefix, string categoryTranslationKey, string translationKey)
        {
            return new CategoryInfo(
                categoryTranslationKey,
                new ColorKey[] {
                    DisableSuffixedMaterialKey( prefix + "_MaterialColor" ),
                    DisableSuffixedMaterialKey( prefix + "_MaterialShadeColor" )
                },
                new TextureInfoBase[] {
                    new IrisTextureInfo(
                        NoDisableFlagImage( prefix + "_MainImage", translationKey: translationKey ),
                        NoDisableFlagBool( prefix + "_OverlayColorDisableFlag" ),
                        NoDisableFlagColor( prefix + "_LeftOverlayColor" ),
                        NoDisableFlagColor( prefix + "_RightOverlayColor" )
                    )
                }
            );
        }

        

        /// <summary>
        /// Construction order matters. Deferred actions come first, then the tabs and active tab,
        /// then the categories, their initialization and the listeners. The selected category comes
        /// last, because its setter queries and selects a layer, which can reach the deferred
        /// viewport update.
        /// </summary>
        internal ViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            Model model,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            EditRootScreen.EditMode editMode,
            IBakingCategoryKey bakingCategoryKey,
            SectionViewModelBase.SectionArguments sectionArguments,
            Func<IEnumerable<ICategoryViewModel>, ICategoryViewModel> initialCategorySelector) : base(resources, globalBus)
        {
            // Each deferred action holds only a weak reference, so a pending debounce or delay
            // neither keeps this view model alive nor runs on a collected instance.
            this._onModelUpdateCompleteHandler = CreateOnModelUpdateCompleteHandler(new WeakReference<ViewModel>(this));
            this._debouncedUpdateTargetViewport = CreateDebouncedUpdateTargetViewport(new WeakReference<ViewModel>(this));
            this._delayedResetScreenTransform = CreateDelayedResetScreenTransform(new WeakReference<ViewModel>(this));
            this._delayedResetGuideTexture = CreateDelayedResetGuideTexture(new WeakReference<ViewModel>(this));

            this._model = model;
            this._engine = engine;
            this._engineViewModel = engineViewModel;

            // The backing fields are set directly here so that no property-changed events fire
            // during construction.
            this._currentTool = Tool.Brush;
            this._sectionInfos = new ISection[0];

            // Both tabs share this view model and the engine, and differ only in their label key.
            this._mainSubCategory = new SubCategoryViewModel(this, engine, MainSubCategoryTranslationKey);
            this._alphaMaskSubCategory = new SubCategoryViewModel(this, engine, AlphaMaskSubCategoryTranslationKey);
            this._subCategories = new ObservableCollection<SubCategoryViewModel>
            {
                _mainSubCategory,
                _alphaMaskSubCategory,
            };
            this.SubCategories = new ReadOnlyObservableCollection<SubCategoryViewModel>(
                this._subCategories);
            // The active sub-category is set before any category is selected, because
            // SelectedCategory's setter looks up leaf sections through ActiveSubCategory.
            this.ActiveSubCategory = this._mainSubCategory;
            this._meshOverlays = new ObservableCollection<MeshOverlayViewModel>();
            this.MeshOverlays = new ReadOnlyObservableCollection<MeshOverlayViewModel>(this._meshOverlays);

            // The four brushes share the colour set and each has its own stamp texture and light
            // and dark preview textures.
            this.BrushItems = new[]
            {
                new BrushItem(resources.ColorSet, resources.OvalSoftBrushTexture, resources.OvalSoftLightPreviewTexture, resources.OvalSoftDarkPreviewTexture, 0.1f, true, true),
                new BrushItem(resources.ColorSet, resources.ParticleBrushTexture, resources.ParticleLightPreviewTexture, resources.ParticleDarkPreviewTexture, 0.2f, false, true),
                new BrushItem(resources.ColorSet, resources.SlashBrushTexture, resources.SlashLightPreviewTexture, resources.SlashDarkPreviewTexture, 0.2f, false, true),
                new BrushItem(resources.ColorSet, resources.GrungeBrushTexture, resources.GrungeLightPreviewTexture, resources.GrungeDarkPreviewTexture, 0.1f, false, true)
            };

            this._selectedBrushItem = this.BrushItems.First();

            this.actionHandler = new ActionHandler(globalBus, engine, engineViewModel);

            this._editMode = editMode;
            this._bakingCategoryKey = bakingCategoryKey;
            this._sectionArguments = sectionArguments;

            // Each branch fills _categories and fixes IsTemplateMode and ShowCategoryList. Those
            // two are get-only, so they can only be set here.
            switch (this._editMode)
            {
                case EditRootScreen.EditMode.HeadEditor:
                {
                    var categories = new List<ICategoryViewModel>();
                    // Categories follow s_faceCategories in order, minus group types the avatar
                    // lacks.
                    foreach (var category in s_faceCategories)
                    {
                        this.AddCategory(categories, resources, category.IconDisplayName, category.TransferableGroupType);
                    }
                
                    this._categories = categories.ToArray();
                    this.IsTemplateMode = false;
                    this.ShowCategoryList = true;
                    break;
                }
                case EditRootScreen.EditMode.BodyEditor:
                {
                    var categories = new List<ICategoryViewModel>();
                    foreach (var category in s_bodyCategories)
                    {
                        this.AddCategory(categories, resources, category.IconDisplayName, category.TransferableGroupType);
                    }

                    this._categories = categories.ToArray();
                    this.IsTemplateMode = false;
                    this.ShowCategoryList = true;
                    break;
                }
                case EditRootScreen.EditMode.HairEditor:
                {
                    // Hair gets one category per shared hair material, plus a Base category only
                    // when a BaseHair transferable exists.
                    var t = this._engine.Context.GetTransferableIdOfType("TransferableType.Common.VRoidStudio.Hair");

                    // All shared hair materials of the hair transferable. Each material path
                    // becomes its own category, in the order the query returns them.
                    var query = new GetAllMaterialsQuery(t);
                    var materialPaths = this._engine.Context.ExecuteSyncQuery(query);
                    
                    // Material categories come first and the Base category, when present, last.
                    this._categories =
                        materialPaths
                            .Select(path => (ICategoryViewModel) new HairMaterialCategoryViewModel(this.Resources, this._engine, path))
                            .Concat(this._engine.Context.GetTransferableIdOfType("TransferableType.N00.BaseHair") != null ? new ICategoryViewModel[]
                                {
                                    new TransferableGroupCategoryViewModel(
                                        resources,
                                        "\uE038", // Base
                                        new[] {"TransferableGroupType.N00.Level1.BaseHair"}
                                    )
                                }
                                : new ICategoryViewModel[0]
                            )
                            .ToArray();

                    this.IsTemplateMode = false;
                    this.ShowCategoryList = true;
                    break;
                }
                case EditRootScreen.EditMode.ClothingEditor:
                {
                    // Nine clothing group types in a fixed order. Each becomes a category only if
                    // the avatar has that group.
                    var categories = new List<ICategoryViewModel>();
                    this.AddCategory(categories, resources, "\uE04E", "TransferableGroupType.N00.Level1.Tops");
                    this.AddCategory(categories, resources, "\uE052", "TransferableGroupType.N00.Level1.Bottoms");
                    this.AddCategory(categories, resources, "\uE050", "TransferableGroupType.N00.Level1.Onepiece");
                    this.AddCategory(categories, resources, "\uE053", "TransferableGroupType.N00.Level1.Shoes");
                    this.AddCategory(categories, resources, "\uE054", "TransferableGroupType.N00.Level1.InnerTop");
                    this.AddCategory(categories, resources, "\uE055", "TransferableGroupType.N00.Level1.InnerBottom");
                    this.AddCategory(categories, resources, "\uE056", "TransferableGroupType.N00.Level1.Socks");
                    this.AddCategory(categories, resources, "\uE046", "TransferableGroupType.N00.Level1.NeckAccessory");
                    this.AddCategory(categories, resources, "\uE05B", "TransferableGroupType.N00.Level1.ArmAccessory");
                    
                    this._categories = categories.ToArray();
                    this.IsTemplateMode = true;
                    this.ShowCategoryList = true;
                    break;
                }
                case EditRootScreen.EditMode.AccessoryEditor:
                {
                    // Three accessory group types. Like clothing, they use template mode, but in
                    // the accessory variants of the begin command and query.
                    var categories = new List<ICategoryViewModel>();
                    this.AddCategory(categories, resources, "\uE047", "TransferableGroupType.N00.Level1.Glasses");
                    this.AddCategory(categories, resources, "\uE049", "TransferableGroupType.N00.Level1.AnimalEar");
                    this.AddCategory(categories, resources, "\uE048", "TransferableGroupType.N00.Level1.Horns");
                    
                    this._categories = categories.ToArray();
                    this.IsTemplateMode = true;
                    this.ShowCategoryList = true;
                    break;
                }
                default:
                    // Any other mode is rejected before anything is initialized or registered with
                    // the engine.
                    throw new ArgumentException($"Unknown edit mode: {this._editMode}");
            }

            // Begin-edit commands for every category run before any query. History is then cleared
            // so these setup commands cannot be undone.
            this.InitializePartCategories();

            // Listeners are added here and again in OnEnterFeature. The shown code does not guard
            // against a listener being added twice.
            engine.AddTransferableContentUpdatedEventListener(this);
            engine.AddTransferableGroupListUpdatedEventListener(this);
            engine.AddModelUpdateCompleteEventListener(this);

            // If the selector returns null or there is none, the first category is used. With no
            // categories at all this stays null, and SetPartCategory clears the sub-categories.
            var selectedCategory = initialCategorySelector?.Invoke(this.Categories);
            if (selectedCategory == null)
            {
                selectedCategory = this.Categories.FirstOrDefault();
            }

            this.SelectedCategory = selectedCategory;
        }

        private void AddCategory(ICollection<ICategoryViewModel> categories, BindableResources resources,
            string iconDisplayName, string transferableGroupType)
        {
            // Group types the current avatar lacks get no category, so the list may be shorter
            // than the table or empty.
            var transferableGroupId = this._engine.Context.GetTransferableGroupIdOfType(transferableGroupType);
            if (transferableGroupId == null)
            {
                return;
            }

            // Every category built through this method carries exactly one group type, which the
            // template-mode methods rely on.
            var transferableGroupTypes = new[] {transferableGroupType};
            categories.Add(new TransferableGroupCategoryViewModel(resources, iconDisplayName, transferableGroupTypes));
        }

        /// <summary>
        /// Screen transform and guide reset are deferred, presumably so the canvas size and draw
        /// target have settled; both check _isActive when they run, and it is set at the end of
        /// this method.
        /// </summary>
        internal override void OnEnterFeature()
        {
            // The tabs are restored only when a category is selected. With none, the cleared state
            // left by SetPartCategory stays.
            if (this._subCategories.Count == 0 && this.SelectedCategory != null)
            {
                this._subCategories.Add(this._mainSubCategory);
                this._subCategories.Add(this._alphaMaskSubCategory);
                this.OnPropertyChanged(nameof(this.ShowSubCategoryTab));
            }
            // The tabs were just restored, so a layer is picked again from the active tab.
            this.TrySelectAnyLayer();
            // This update is debounced, so it runs after _isActive is set at the end of this
            // method. An immediate update here would be skipped.
            this.UpdateTargetViewport();
            // Both resets run after 0.2 s. The screen reset then fits the bitmap to whatever
            // canvas size has been reported by that time.
            this._delayedResetScreenTransform();
            this._delayedResetGuideTexture();
            this._engine.AddTransferableContentUpdatedEventListener(this);
            this._engine.AddTransferableGroupListUpdatedEventListener(this);
            this._engine.AddModelUpdateCompleteEventListener(this);
            this._isActive = true;
        }

        internal override void OnLeaveFeature()
        {
            // Clearing _isActive first makes any pending debounced viewport update or delayed
            // reset a no-op after leaving.
            this._isActive = false;
            // Clearing the layer also clears the engine's draw target, through
            // OnSelectedLayerUpdated and UpdateTarget.
            this.SelectedLayer = null;
            // If the layer update did not already clear the overlay, this clears it and runs the
            // overlay chain with no overlay.
            this.ActiveMeshOverlay = null;
            this._meshOverlays.Clear();
            // Sub-categories are removed here, and OnEnterFeature re-adds them on enter. Only
            // _mainSubCategory and _alphaMaskSubCategory ever populate this collection.
            this._subCategories.Clear();
            this._engine.RemoveTransferableContentUpdatedEventListener(this);
            this._engine.RemoveTransferableGroupListUpdatedEventListener(this);
            this._engine.RemoveModelUpdateCompleteEventListener(this);
        }

        /// <summary>
        /// Order matters: the overlay is chosen first, the guide is taken from that overlay, and
        /// then the draw target is set with the overlay's mesh.
        /// </summary>
        private void OnSelectedLayerUpdated()
        {
            this.SelectedClothingTemplate = null;
            this.UpdateActiveMeshOverlayWithSelectedLayer();
            this.UpdateGuideTextureSourceWithActiveMeshOverlay();
            this.UpdateTarget();
        }

        /// <summary>
        /// Rule kept: the active overlay is either null or shares a texture path with the selected
        /// layer. If no overlay shares a path, it becomes null.
        /// </summary>
        private void UpdateActiveMeshOverlayWithSelectedLayer(bool forceRefresh = false)
        {
            if (this.SelectedLayer != null)
            {
                var referringTexturePaths = this.SelectedLayer.ReferringTexturePaths;
                // The overlay is kept if it still shares a texture path with the layer, so
                // switching layers within one texture does not jump overlays. forceRefresh is
                // needed after overlays are rebuilt, because the old instance is no longer in the
                // list.
                if (forceRefresh ||
                    this._activeMeshOverlay == null ||
                    !this._activeMeshOverlay.ReferringTexturePaths.Any(t => referringTexturePaths.Contains(t)))
                {
                    // The backing field is written directly to avoid the setter, whose
                    // OnActiveMeshOverlayUpdated would call back into layer selection and recurse.
                    this._activeMeshOverlay =
                        this._meshOverlays.FirstOrDefault(meshOverlay => meshOverlay.ReferringTexturePaths.Any(t =>
                            referringTexturePaths.Contains(t)));
                }
            }
            else
            {
                this._activeMeshOverlay = null;
            }

            foreach (var meshOverlay in this._meshOverlays)
            {
                // One failing overlay is logged without stopping notification of the others.
                try
                {
                    // Every overlay is told, not only the old and new ones, so each can refresh
                    // its active state.
                    meshOverlay.OnActiveMeshOverlayChanged();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }

            // Notified even when the overlay did not change, because the field was written without
            // the setter.
            this.OnPropertyChanged(nameof(this.ActiveMeshOverlay));
        }

        /// <summary>
        /// Mirror of OnSelectedLayerUpdated for the case where the overlay was chosen first: layer,
        /// then guide, then target.
        /// </summary>
        private void OnActiveMeshOverlayUpdated()
        {
            this.UpdateSelectedLayerWithActiveMeshOverlay();
            this.UpdateGuideTextureSourceWithActiveMeshOverlay();
            this.UpdateTarget();
        }

        private void UpdateGuideTextureSourceWithActiveMeshOverlay()
        {
            if (this._activeMeshOverlay == null)
            {
                this.GuideTextureSource = null;
                return;
            }

            // Only the first texture path of the overlay drives the guide texture.
            var referenceTexturePath = this._activeMeshOverlay.ReferringTexturePaths.FirstOrDefault();
            this.GuideTextureSource = this._engineViewModel.GetUVGuideTextureSource(referenceTexturePath);
        }

        private void UpdateSelectedLayerWithActiveMeshOverlay()
        {
            // Keeps the layer if it shares a texture path with the overlay. Otherwise it takes the
            // first layer of the first matching texture in the active tab, or null if none
            // matches.
            if (this.ActiveMeshOverlay != null)
            {
                var referringTexturePaths = this.ActiveMeshOverlay.ReferringTexturePaths;
                if (this._selectedLayer == null || !this._selectedLayer.ReferringTexturePaths.Any(t =>
                        referringTexturePaths.Contains(t)))
                {
                    var textureViewModel =
                        GetLeafSections(this.ActiveSubCategory)
                            .OfType<TextureViewModel>()
                            .FirstOrDefault(texture => texture.ReferringTexturePaths.Any(t =>
                                referringTexturePaths.Contains(t)));
                    // The backing field is written directly for the same reason: the SelectedLayer
                    // setter would call back into overlay selection.
                    this._selectedLayer = textureViewModel?.Layers?.FirstOrDefault();
                }
            }
            else
            {
                this._selectedLayer = null;
            }

            // Notified without the setter, so the template clearing and screen refit that the
            // setter does are skipped here.
            this.OnPropertyChanged(nameof(this.SelectedLayer));
        }

        private void UpdateTarget()
        {
            // Invalid layers, for example ones just deleted, must not stay as the draw target.
            if (this._selectedLayer == null || !this._selectedLayer.IsValid)
            {
                // Clearing instead of keeping a stale target means the canvas blanks and strokes
                // cannot begin against a removed image.
                this._engine.Context.ClearDrawTarget();
                return;
            }

            // A null mesh is passed through when there is no active overlay.
            this._engine.Context.SetDrawTarget(this._selectedLayer.Path.EditableImagePath,
                this._activeMeshOverlay?.Mesh);
            // A new target can have a different bitmap, so the engine's viewport is sent again,
            // debounced.
            this.UpdateTargetViewport();
        }

        /// <summary>
        /// These are created first in the constructor. The SelectedCategory setter runs later in it
        /// and can reach UpdateTargetViewport through layer selection and UpdateTarget.
        /// </summary>
        private readonly Action _debouncedUpdateTargetViewport;
        private readonly Action _onModelUpdateCompleteHandler;
        private readonly Action _delayedResetScreenTransform;
        private readonly Action _delayedResetGuideTexture;
        /// <summary>
        /// immediate runs the body now. Otherwise the request is merged with others that arrive
        /// within the debounce window.
        /// </summary>
        private void UpdateTargetViewport(bool immediate = false)
        {
            if (immediate)
            {
                this.UpdateTargetViewportBody();
            }
            else
            {
                this._debouncedUpdateTargetViewport();
            }
        }

        private static Action CreateDebouncedUpdateTargetViewport(WeakReference<ViewModel> weakSelf)
        {
            // Rapid viewport or matrix changes, such as during a resize, are merged into one
            // engine call 0.2 s after the last one.
            const float debounceTime = 0.2f;
            return DebounceUtil.CreateDebounced(
                () =>
                {
                    if (weakSelf.TryGetTarget(out var self))
                    {
                        self.UpdateTargetViewportBody();
                    }
                },
                debounceTime);
        }

        /// <summary>
        /// SetDrawViewport is skipped while inactive. ViewportSize and VPMatrix are read when the
        /// update runs, not when it was requested.
        /// </summary>
        private void UpdateTargetViewportBody()
        {
            if (!this._isActive)
            {
                return;
            }

            this._engine.Context.SetDrawViewport(this.ViewportSize, this.VPMatrix);
        }

        /// <summary>
        /// Runs once, from the constructor, for every category rather than only the selected one.
        /// Every category's images are therefore editable before any query is made.
        /// </summary>
        private void InitializePartCategories()
        {
            foreach (var category in this.Categories)
            {
                if (category is TransferableGroupCategoryViewModel transferableGroupCategory)
                {
                    this.InitializePartCategory(transferableGroupCategory.TransferableGroupTypes);
                }
                else if (category is HairMaterialCategoryViewModel hairMaterialCategory)
                {
                    // Hair-material categories begin editing per shared material path rather than
                    // per group type.
                    this.InitializePartCategoryHairMaterialMode(hairMaterialCategory.materialPath);
                }
            }

            this._engine.Context.ClearHistory();
        }

        #region Handlers
        /// <summary>
        /// Called by the SelectedCategory setter and whenever the engine reports a changed group
        /// list. Overlays are always cleared first, so none from the previous category survive.
        /// </summary>
        public void SetPartCategory()
        {
            this._meshOverlays.Clear();
            if (this.SelectedCategory == null)
            {
                // With no category, both tabs are emptied and main becomes active, so
                // TrySelectAnyLayer in the setter clears the selection.
                this._subCategories.Clear();
                this.ActiveSubCategory = this._mainSubCategory;
                return;
            }
            if (this.SelectedCategory is TransferableGroupCategoryViewModel transferableGroupCategory)
            {
                this.SetPartCategory(transferableGroupCategory.TransferableGroupTypes);
            }
            else if (this.SelectedCategory is HairMaterialCategoryViewModel hairMaterialCategory)
            {
                this.SetPartCategoryHairMaterialMode(hairMaterialCategory.materialPath);
            }
            else
            {
                // Only the two category kinds that the constructor builds are handled.
                throw new InvalidOperationException($"Unknown ICategoryViewModel {this.SelectedCategory}");
            }

            // Runs against the refreshed sections of the active tab, which the query step may have
            // switched.
            this.TrySelectAnyLayer();
        }
        #endregion Handlers

        /// <summary>
        /// Suffix order matters: _LeftOverlayColor and _RightOverlayColor must be tested before
        /// _OverlayColor, which would otherwise match them too. An unknown suffix logs a warning
        /// and falls back to the base colour label.
        /// </summary>
        private static string GetTranslationKey(string bodyKey)
        {
            if (bodyKey.EndsWith("_ShadowColor"))
            {
                return "Common.Color.SkinDark";
            }

            if (bodyKey.EndsWith("_MainColor"))
            {
                return "Common.Color.SkinMain";
            }

            // Example: Level3Iris_LeftOverlayColor passes the _ShadowColor and _MainColor tests
            // and matches here.
            if (bodyKey.EndsWith("_LeftOverlayColor"))
            {
                return "Common.Color.IrisLeftMain";
            }

            if (bodyKey.EndsWith("_RightOverlayColor"))
            {
                return "Common.Color.IrisRightMain";
            }
            if (bodyKey.EndsWith("_OverlayColor"))
            {
                return "Common.Color.Main";
            }

            if (bodyKey.EndsWith("_HighlightColor"))
            {
                return "Common.Color.SkinLight";
            }

            if (bodyKey.EndsWith("_MaterialColor"))
            {
                return "Common.Color.Base";
            }

            if (bodyKey.EndsWith("_MaterialShadeColor"))
            {
                return "Common.Color.Shade";
            }

            if (bodyKey.EndsWith("_MainImage"))
            {
                return "Common.Editable.Texture";
            }

            // The flag suffixes are tested after the colour ones. Flag keys end in DisableFlag, so
            // none of the colour tests can match them.
            if (bodyKey.EndsWith("_OverlayColorDisableFlag"))
            {
                return "Common.Editable.ColorChangerEnabled";
            }

            if (bodyKey.EndsWith("_SkinColorDisableFlag"))
            {
                return "Common.Editable.ColorChangerEnabled";
            }

            Debug.LogWarning("Unknown EditableElement key for GetTranslationKey: " + bodyKey);
            return "Common.Color.Base";
        }

        /// <summary>
        /// Lazy: the engine lookups for each row run as the caller enumerates. The chain goes from
        /// a category-list group type, through _category2TransferableGroupType to the edited group
        /// types, then to their transferable types, and finally to the transferables present on the
        /// avatar.
        /// </summary>
        private IEnumerable<NormalModeInitializationInfo> IterateNormalMode(IEnumerable<string> categoryListTransferableGroupTypes)
        {
            foreach (var categoryListTransferableGroupType in categoryListTransferableGroupTypes)
            {
                // Example: WholeBody maps to BodySkin, so it yields the BodySkin transferable's
                // row. Head maps to an empty list and yields nothing.
                if (!this._category2TransferableGroupType.TryGetValue(categoryListTransferableGroupType, out var transferableGroupTypes))
                {
                    continue;
                }

                foreach (var transferableGroupType in transferableGroupTypes)
                {
                    // Glasses are handled separately. When both types exist, the Hi type is
                    // preferred; otherwise Low is used, even if its id is null. Frame and lens
                    // each get their own entry.
                    if (transferableGroupType == "TransferableGroupType.N00.Level1.Glasses")
                    {
                        // The group id is looked up once and shared by the frame and lens rows.
                        var glassesGroupId = this._engine.Context.GetTransferableGroupIdOfType(transferableGroupType);
                        var glassesHiId = this._engine.Context.GetTransferableIdOfType("TransferableType.N00.GlassesHi");
                        var glassesLowId = this._engine.Context.GetTransferableIdOfType("TransferableType.N00.GlassesLow");

                        string glassesType;
                        string glassesId;
                        if (glassesHiId != null)
                        {
                            glassesType = "TransferableType.N00.GlassesHi";
                            glassesId = glassesHiId;
                        }
                        else
                        {
                            glassesType = "TransferableType.N00.GlassesLow";
                            glassesId = glassesLowId;
                        }

                        yield return new NormalModeInitializationInfo(
                            categoryListTransferableGroupType,
                            transferableGroupType,
                            glassesGroupId,
                            glassesType,
                            glassesId,
                            CreateGlassesCategoryInfo("Level1Glasses_Frame", "Common.Part.Glasses", "Common.Part.Glasses"));
                        yield return new NormalModeInitializationInfo(
                            categoryListTransferableGroupType,
                            transferableGroupType,
                            glassesGroupId,
                            glassesType,
                            glassesId,
                            CreateGlassesCategoryInfo("Level1Glasses_Lens", "Common.Part.Glasses", "Common.Part.Glasses"));
                        continue;
                    }

                    if (!s_category2TransferableTypes.TryGetValue(transferableGroupType, out var transferableTypes) ||
                        !s_category2TextureInfo.TryGetValue(transferableGroupType, out var textureInfo))
                    {
                        continue;
                    }

                    foreach (var transferableType in transferableTypes)
                    {
                        var transferableId = this._engine.Context.GetTransferableIdOfType(transferableType);
                        // A transferable type absent from the avatar is skipped, so AnimalEar
                        // yields only the ear kind that is present.
                        if (transferableId == null)
                        {
                            continue;
                        }

                        // The group id is looked up for each present transferable. If both
                        // AnimalEar types were present, the two rows would carry the same group
                        // id.
                        var transferableGroupId = this._engine.Context.GetTransferableGroupIdOfType(transferableGroupType);
                        yield return new NormalModeInitializationInfo(
                            categoryListTransferableGroupType,
                            transferableGroupType,
                            transferableGroupId,
                            transferableType,
                            transferableId,
                            textureInfo);
                    }
                }
            }
        }

        /// <summary>
        /// The mode was fixed at construction, so every category of this view model takes the same
        /// branch.
        /// </summary>
        private void InitializePartCategory(IEnumerable<string> categoryListTransferableGroupTypes)
        {
            if (this.IsTemplateMode)
            {
                this.InitializePartCategoryTemplateMode(categoryListTransferableGroupTypes);
            }
            else
            {
                this.InitializePartCategoryNormalMode(categoryListTransferableGroupTypes);
            }
        }

        private void InitializePartCategoryNormalMode(IEnumerable<string> categoryListTransferableGroupTypes)
        {
            // All rows of the category go into one begin command, which runs once.
            var inputs = new List<BeginAdvancedEditCommand.Input>();
            foreach (var initializationInfo in this.IterateNormalMode(categoryListTransferableGroupTypes))
            {
                // Colours are baked into the image only for the group matching the baking category
                // key. Every other group begins editing without them.
                var applyColors = this._bakingCategoryKey is TransferableGroupTypeBakingCategoryKey key &&
                                  key.TransferableGroupType == initializationInfo.transferableGroupType;
                
                inputs.Add(new BeginAdvancedEditCommand.OverlayInput(
                    initializationInfo.transferableId,
                    initializationInfo.transferableGroupId,
                    initializationInfo.textureInfo.textureInfos.Select(t => t.CreateMakeImageEditable(applyColors))
                ));
            }
            
            // The engine command also receives the current language's default-image message.
            var cmd = new BeginAdvancedEditCommand(
                inputs,
                MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.SketchUniversalCommandUtils.DefaultImage
            );
            this._engine.Context.ExecuteSyncCommand(cmd);
        }
        
        private void InitializePartCategoryTemplateMode(IEnumerable<string> categoryListTransferableGroupTypes)
        {
            var categoryListTransferableGroupTypeArray = categoryListTransferableGroupTypes.ToArray();
            // Only the first group type is used in template mode. More than one is logged, and an
            // empty sequence does nothing.
            if (categoryListTransferableGroupTypeArray.Length != 1)
            {
                Debug.LogWarning("Only 1 TransferableGroupType can be specified as now");
            }

            if (categoryListTransferableGroupTypeArray.Length == 0)
            {
                return;
            }

            var transferableGroupType = categoryListTransferableGroupTypeArray.First();
            var defaultImageMessage = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.SketchUniversalCommandUtils.DefaultImage;

            // Clothing begins editing for one group id, with the transferable ids of its leaf
            // group, and passes no applyColors value.
            if (this._editMode == EditRootScreen.EditMode.ClothingEditor)
            {
                var transferableGroupId = this._engine.Context.GetTransferableGroupIdOfType(transferableGroupType);
                var cmd = new BeginClothingAdvancedEditCommand(
                    this._engine.Context.ExecuteSyncQuery(
                        new GetTransferableIdsOfLeafTransferableGroupQuery(transferableGroupId)),
                    transferableGroupId,
                    defaultImageMessage
                );
                this._engine.Context.ExecuteSyncCommand(cmd);
            }
            else if (this._editMode == EditRootScreen.EditMode.AccessoryEditor)
            {
                // An avatar may have several groups of the accessory type, and each gets its own
                // begin command.
                var transferableGroupIds = this._engine.Context.GetTransferableGroupIdsOfType(transferableGroupType);
                foreach (var transferableGroupId in transferableGroupIds)
                {
                    // The result depends only on the group type, so every group of that type gets
                    // the same value.
                    var applyColors = this._bakingCategoryKey is TransferableGroupTypeBakingCategoryKey key &&
                                      key.TransferableGroupType == transferableGroupType;
                    var cmd = new BeginAccessoryAdvancedEditCommand(
                        this._engine.Context.ExecuteSyncQuery(
                            new GetTransferableIdsOfLeafTransferableGroupQuery(transferableGroupId)),
                        transferableGroupId,
                        defaultImageMessage,
                        applyColors
                    );
                    this._engine.Context.ExecuteSyncCommand(cmd);
                }
            }
            else
            {
                throw new ArgumentException($"Unknown edit mode: {this._editMode}");
            }
        }

        private void InitializePartCategoryHairMaterialMode(SharedHairMaterialPath materialPath)
        {
            // True only when the baking key names this exact material path. Every other hair
            // material begins editing without its colours.
            var applyColors = this._bakingCategoryKey is SharedHairMaterialBakingCategoryKey key &&
                              key.SharedHairMaterialPath == materialPath;
            
            var cmd = new BeginHairMaterialAdvancedEditCommand(
                materialPath,
                MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.SketchUniversalCommandUtils.DefaultImage,
                applyColors
            );
            this._engine.Context.ExecuteSyncCommand(cmd);
        }

        private void SetPartCategory(IEnumerable<string> categoryListTransferableGroupTypes)
        {
            if (this.IsTemplateMode)
            {
                this.SetPartCategoryTemplateMode(categoryListTransferableGroupTypes);
            }
            else
            {
                this.SetPartCategoryNormalMode(categoryListTransferableGroupTypes);
            }
        }

        /// <summary>
        /// One query input per row from IterateNormalMode, so the result's sections cover every
        /// present transferable of the category.
        /// </summary>
        private void SetPartCategoryNormalMode(IEnumerable<string> categoryListTransferableGroupTypes)
        {
            var inputs = new List<GetCommonQuery.Input>();
            foreach (var initializationInfo in this.IterateNormalMode(categoryListTransferableGroupTypes))
            {
                var transferableGroupType = initializationInfo.transferableGroupType;
                // ParameterKeys (texture colour keys) is passed as materialKeys, and MaterialKeys
                // as parameterKeys, in that argument order.
                var materialKeys = initializationInfo.textureInfo.ParameterKeys;
                var parameterKeys = initializationInfo.textureInfo.MaterialKeys;
                var textureKeys = initializationInfo.textureInfo.textureInfos.Select(t => t.TextureParameterKey);
                // The category label is empty for rows built from CreateEmptyCategoryInfo.
                var input = new GetCommonQuery.Input(
                    transferableGroupType,
                    initializationInfo.textureInfo.translationKey,
                    materialKeys,
                    parameterKeys,
                    textureKeys
                );
                inputs.Add(input);
            }

            var query = new GetCommonQuery(inputs);
            this.SetPartCategory(query);
        }

        /// <summary>
        /// Uses the same single group type, with the same checks, as
        /// InitializePartCategoryTemplateMode, so the query matches what began editing.
        /// </summary>
        private void SetPartCategoryTemplateMode(IEnumerable<string> categoryListTransferableGroupTypes)
        {
            var categoryListTransferableGroupTypeArray = categoryListTransferableGroupTypes.ToArray();
            if (categoryListTransferableGroupTypeArray.Length != 1)
            {
                Debug.LogWarning("Only 1 TransferableGroupType can be specified as now");
            }
            if (categoryListTransferableGroupTypeArray.Length == 0)
            {
                return;
            }

            var transferableGroupType = categoryListTransferableGroupTypeArray.First();

            if (this._editMode == EditRootScreen.EditMode.ClothingEditor)
            {
                var query = new GetClothingQuery(transferableGroupType);
                this.SetPartCategory(query);
            }
            else if (this._editMode == EditRootScreen.EditMode.AccessoryEditor)
            {
                var query = new GetAccessoryQuery(transferableGroupType);
                this.SetPartCategory(query);
            }
            else
            {
                throw new ArgumentException($"Unknown edit mode: {this._editMode}");
            }
        }

        private void SetPartCategoryHairMaterialMode(SharedHairMaterialPath materialPath)
        {
            var query = new GetHairMaterialQuery(materialPath);
            this.SetPartCategory(query);
        }

        /// <summary>
        /// Runs the query, splits the sections into tabs, refreshes the template notifications,
        /// updates the avatar, rebuilds the overlays, caches the sections and fixes the active tab.
        /// Choosing a layer is left to the caller.
        /// </summary>
        private void SetPartCategory(ISyncQuery<Result> advancedEditQuery)
        {
            var result = this._engine.Context.ExecuteSyncQuery(advancedEditQuery);

            // Alpha-type clothing templates go to the alpha-mask tab and everything else to the
            // main tab, so each section lands in exactly one of the two.
            var viewModelSections = result.sections.Where(section => !(section is CyveZo.Editing.Query.AdvancedEdit.ClothingTemplate clothingTemplate)
                            || clothingTemplate.transferableGroupEditableTemplateType != TransferableGroupEditableTemplateType.AlphaMask);
            var alphaMasks = result.sections.Where(section => section is CyveZo.Editing.Query.AdvancedEdit.ClothingTemplate clothingTemplate
                            && clothingTemplate.transferableGroupEditableTemplateType == TransferableGroupEditableTemplateType.AlphaMask);


            // Both tabs are rebuilt every time, even when one of them receives no sections.
            this._mainSubCategory.Apply(viewModelSections, this._sectionArguments);

            this._alphaMaskSubCategory.Apply(alphaMasks, this._sectionArguments);

            // The main tab's section count may have crossed the limit of 5, so both template
            // indicators are refreshed.
            this.OnPropertyChanged(nameof(ShowTemplateButton));
            this.OnPropertyChanged(nameof(ShowTemplateLimitExceededMessage));

            // Cleared because the overlays are about to be replaced. It is set again the next time
            // the active overlay is updated.
            this.GuideTextureSource = null;
            // The avatar is updated synchronously before overlays are collected, so the meshes
            // referring to the new textures reflect this result.
            this.GlobalBus.ModelUpdater.DangerouslyRunAvatarUpdateSynchronously();
            this._meshOverlays.Clear();
            // Only clothing templates and top categories are descended into; texture sections
            // produce the overlays.
            this.CollectActiveMeshOverlays(result.sections);

            // Sections are cached so overlays can be rebuilt after a skeleton update without
            // re-running the query.
            this._sectionInfos = result.sections;
            

            // If the active tab is now empty, switch to the first tab with content, falling back
            // to the main tab.
            if (this.ActiveSubCategory == null || !this.ActiveSubCategory.HasChildren)
            {
                // Example: the alpha-mask tab was active and the new category has no alpha-mask
                // templates. Main becomes active if it has sections, and if neither tab has any,
                // main is still chosen.
                this.ActiveSubCategory = this.SubCategories.FirstOrDefault((subCategory) => subCategory.HasChildren) ?? this._mainSubCategory;
            }

            this.OnPropertyChanged(nameof(ShowSubCategoryTab));
        }

        /// <summary>
        /// Adds one overlay for each mesh that refers to each texture path, tagged with that single
        /// path and the texture's editable image path. Sections of any other kind add nothing.
        /// </summary>
        private void CollectActiveMeshOverlays(IEnumerable<ISection> sections)
        {
            foreach (var root in sections)
            {
                switch (root)
                {
                    case CyveZo.Editing.Query.AdvancedEdit.ClothingTemplate clothingTemplate:
                        this.CollectActiveMeshOverlays(clothingTemplate.childSections);
                        break;
                    case CyveZo.Editing.Query.AdvancedEdit.TopCategory topCategory:
                        this.CollectActiveMeshOverlays(topCategory.childSections);
                        break;
                    case CyveZo.Editing.Query.AdvancedEdit.Texture texture:
                        foreach (var texturePath in texture.texturePaths)
                        {
                            // Hair textures are looked up without the fill-tiles query; every
                            // other mode uses it.
                            var shouldGetByGetFillTilesTextureReferringMeshQuery = this._editMode != EditRootScreen.EditMode.HairEditor;
                            foreach (var unresolvedMesh in
                                 this._engineViewModel.GetTextureReferringMeshAsUnresolvedMesh(texturePath, shouldGetByGetFillTilesTextureReferringMeshQuery))
                            {
                                this._meshOverlays
                                    .Add(new MeshOverlayViewModel(this.Resources, this.GlobalBus.Common3D, this,
                                        new[] {texturePath}, unresolvedMesh,
                                        texture.editableImagePath));
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Example: with width 0.5 and a drag starting at 0.6, the stored offset is -0.1. Dragging
        /// to 0.8 then gives a width of 0.7.
        /// </summary>
        public void OnBeginViewSplitterDrag(float position)
        {
            this._viewSplitterDragDelta = this.CameraViewWidth - position;
        }

        public void OnViewSplitterDrag(float position)
        {
            // The offset recorded when the drag began keeps the splitter from jumping to the
            // pointer. The width stays within 0.1 to 1.0.
            this.CameraViewWidth = Math.Min(Math.Max(this._viewSplitterDragDelta + position, 0.1f), 1.0f);
        }

        public void OnScrollCanvas(float scrollDeltaY)
        {
            // Each scroll unit multiplies the scale by 2^(1/9), so nine units double or halve the
            // zoom. The scale is kept within 0.1 to 10.
            var scale = Mathf.Clamp(this.ScreenTransform.scale * Mathf.Pow(2.0f, scrollDeltaY / 9.0f), 0.1f, 10.0f);
            // Example: at scale 8, a +9 scroll would give 16 and is clamped to 10. Rotation and
            // pan are kept.
            this.ScreenTransform = new ScreenTransform(scale, this.ScreenTransform.rotation, this.ScreenTransform.translation);
        }

        public void OnGrabCanvas(Vector2 delta)
        {
            // The drag delta is divided by scale so the canvas follows the pointer at any zoom: at
            // scale 2, a 10-pixel drag moves the translation by 5.
            var translation = this.ScreenTransform.translation + delta / this.ScreenTransform.scale;
            this.ScreenTransform = new ScreenTransform(this.ScreenTransform.scale, this.ScreenTransform.rotation, translation);
        }

        public void ShortcutZoomIn()
        {
            // Zoom grows by a factor of (1 + deltaTime) per frame while the key is held, so the
            // speed depends on elapsed time rather than frame rate.
            var scale = Mathf.Clamp(this.ScreenTransform.scale * (1.0f + Time.deltaTime), 0.1f, 10.0f);
            // Example: at 60 frames per second each frame multiplies the scale by about 1.0167, so
            // holding the key for one second gives roughly 1.0167^60, or about 2.7 times.
            this.ScreenTransform = new ScreenTransform(scale, this.ScreenTransform.rotation, this.ScreenTransform.translation);
        }

        public void ShortcutZoomOut()
        {
            // Divides by the same per-frame factor, so zooming in and then out for equal frame
            // times returns to the starting scale, unless the clamp was hit.
            var scale = Mathf.Clamp(this.ScreenTransform.scale / (1.0f + Time.deltaTime), 0.1f, 10.0f);
            this.ScreenTransform = new ScreenTransform(scale, this.ScreenTransform.rotation, this.ScreenTransform.translation);
        }
        
        private void ResetScreenTransform()
        {
            // No draw target means no bitmap size to fit, and while inactive the canvas size may
            // be stale, so nothing is reset.
            if (!this._engine.Context.DrawContext.IsTargetSet || !this._isActive)
            {
                return;
            }
            var bitmapSize = this._engine.Context.DrawContext.Target.bitmapSize;
            var canvasSize = this.DrawCanvasSize;
            var scaleWidth = canvasSize.x / bitmapSize.x;
            var scaleHeight = canvasSize.y / bitmapSize.y;
            // Fit the whole bitmap in the canvas by taking the smaller axis ratio. A 1000x500
            // canvas showing a 2048-pixel square gives min(0.49, 0.24) = 0.24, still inside the
            // 0.1 to 10 zoom range.
            var scaleMin = Mathf.Clamp(Mathf.Min(scaleWidth, scaleHeight),0.1f,10.0f);

            // Rotation and pan are reset too, so the bitmap ends up centred and upright at the
            // fitted scale.
            this.ScreenTransform = new ScreenTransform(scaleMin, 0.0f, new Vector2(0, 0));
        }
        
        /// <summary>
        /// Runs the reset 0.2 s after it is requested. Like the other deferred actions, it does
        /// nothing once the view model has been collected.
        /// </summary>
        private static Action CreateDelayedResetScreenTransform(WeakReference<ViewModel> weakSelf)
        {
            var delay = 0.2f;
            return DelayUtil.CreateDelayed(
                () =>
                {
                    if (weakSelf.TryGetTarget(out var self))
                    {
                        self.ResetScreenTransform();
                    }
                },
                delay);
        }

        /// <summary>
        /// Forces the overlay to be chosen again from the current list before the guide is
        /// refreshed, so a stale overlay instance is not kept.
        /// </summary>
        private void ResetGuideTexture()
        {
            this.UpdateActiveMeshOverlayWithSelectedLayer(true);
            this.UpdateGuideTextureSourceWithActiveMeshOverlay();
        }

        private static Action CreateDelayedResetGuideTexture(WeakReference<ViewModel> weakSelf)
        {
            var delay = 0.2f;
            return DelayUtil.CreateDelayed(
                () =>
                {
                    if (weakSelf.TryGetTarget(out var self))
                    {
                        self.ResetGuideTexture();
                    }
                },
                delay);
        }

        /// <summary>
        /// Called on a left-button press in the 2D canvas, with the pointer in bitmap pixels. A
        /// null result means no stroke begins, which happens with no selected layer or with the
        /// Select tool.
        /// </summary>
        public ISyncCommand<HistoryManagerContext, CyveZo.Common.SpecificTypes.Model> GetStrokeBeginCommand(PointerEvent pointerEvent)
        {
            if (this._selectedLayer == null)
            {
                return null;
            }

            var targetPath = this._selectedLayer.Path;
            // Comes from the layer's alpha lock and is passed to every tool's parameters.
            var preserveAlpha = this._selectedLayer.AlphaLocked;

            switch (this.CurrentTool)
            {
                case Tool.Select:
                    return null;
                case Tool.Brush:
                {
                    var renderer = new Brush<TargetData, CyveZo.Draw.BitmapFormat.RGBA8.PixelType, ShapePoint2dPenRendererParam, ShapePoint2dRendererStrokeParam, ShapePoint2dRendererPoint>(
                        new ShapePoint2dEventConverter(this.SizeSpace),
                        new ShapePoint2dPenRenderer(this.SelectedBrushItem.BitmapSize, this.SelectedBrushItem.BitmapData));
                    // The settings are read once, here. Later continue and finish commands carry
                    // only pointer events, so changing colour, radius or brush mid-stroke does not
                    // affect the stroke already begun.
                    var rendererParam = new ShapePoint2dPenRendererParam(
                        this.BrushColor, 
                        this.BrushRadiusForCyveZo, 
                        this.BrushOpacity, 
                        this.SelectedBrushItem.IntervalRatio, 
                        this.IsMirroring, 
                        preserveAlpha, 
                        this.SelectedBrushItem.DynamicRadius, 
                        this.SelectedBrushItem.DynamicOpacity);
                    return new TextureStrokeCommand<ShapePoint2dPenRendererParam, ShapePoint2dRendererStrokeParam, ShapePoint2dRendererPoint>(
                        targetPath, 
                        renderer, 
                        rendererParam, 
                        pointerEvent);
                }
                case Tool.Eraser:
                {
                    // Built like the pen but with the eraser renderer, and with no colour in its
                    // parameters.
                    var renderer = new Brush<TargetData, CyveZo.Draw.BitmapFormat.RGBA8.PixelType, ShapePoint2dEraserRendererParam, ShapePoint2dRendererStrokeParam, ShapePoint2dRendererPoint>(
                        new ShapePoint2dEventConverter(this.SizeSpace),
                        new ShapePoint2dEraserRenderer(this.SelectedBrushItem.BitmapSize, this.SelectedBrushItem.BitmapData));
                    var rendererParam = new ShapePoint2dEraserRendererParam(
                        this.BrushRadiusForCyveZo, 
                        this.BrushOpacity, 
                        this.SelectedBrushItem.IntervalRatio, 
                        this.IsMirroring, 
                        preserveAlpha,
                        this.SelectedBrushItem.DynamicRadius, 
                        this.SelectedBrushItem.DynamicOpacity);
                    return new TextureStrokeCommand<ShapePoint2dEraserRendererParam, ShapePoint2dRendererStrokeParam, ShapePoint2dRendererPoint>(
                        targetPath, 
                        renderer, 
                        rendererParam, 
                        pointerEvent);
                }
                case Tool.Blur:
                {
                    // Blur uses its own converter and renderer and does not use the selected
                    // brush's bitmap.
                    var renderer = new Brush<TargetData, CyveZo.Draw.BitmapFormat.RGBA8.PixelType, Blur2dRendererParam, Blur2dRendererStrokeParam, Blur2dRendererPoint>(
                        new Blur2dEventConverter(this.SizeSpace),
                        new Blur2dRenderer());
                    // Blur uses fixed values of 0.5 and 0.1 instead of brush-item settings; only
                    // radius, opacity, mirroring and alpha lock come from the UI.
                    var rendererParam = new Blur2dRendererParam(
                        this.BrushRadiusForCyveZo, 
                        0.5f, 
                        this.BrushOpacity, 
                        0.1f, 
                        this.IsMirroring, 
                        preserveAlpha, 
                        this.SelectedBrushItem.DynamicRadius, 
                        this.SelectedBrushItem.DynamicOpacity);
                    return new TextureStrokeCommand<Blur2dRendererParam, Blur2dRendererStrokeParam, Blur2dRendererPoint>(
                        targetPath, 
                        renderer, 
                        rendererParam, 
                        pointerEvent);
                }
                default:
                    throw new InvalidOperationException($"Unknown Tool Type: {this.CurrentTool}");
            }
        }

        /// <summary>
        /// Used by the 2D cursor. With a target, the radius is worked out for this size space and
        /// position; without one, the halved UI radius is returned as it is.
        /// </summary>
        public void GetPointerParameter(Vector2 position, out float pointerRadius)
        {
            if (!this._engine.Context.DrawContext.IsTargetSet)
            {
                pointerRadius = this.BrushRadiusForCyveZo;
                return;
            }
            pointerRadius = this._engine.Context.DrawContext.Target.GetBrushRadiusFor2dView(
                this.SizeSpace, 
                position, 
                this.BrushRadiusForCyveZo);
        }

        /// <summary>
        /// The colour is always the brush colour, even for the eraser and blur, and no texture
        /// source is supplied.
        /// </summary>
        public void GetPointerParameter3D(PointerEvent pointerEvent, out float pointerRadius, out UnityEngine.Color pointerColor, out ITextureSource pointerTextureSource)
        {
            if (!this._engine.Context.DrawContext.IsTargetSet)
            {
                // With no target, the 3D pointer radius is scaled by 0.0001, which shrinks it to
                // almost nothing.
                pointerRadius = this.BrushRadiusForCyveZo * 0.0001f;
            }
            else
            {
                pointerRadius = this._engine.Context.DrawContext.Target.GetBrushRadiusFor3dView(
                    this.SizeSpace,
                    pointerEvent.position,
                    this.BrushRadiusForCyveZo);
            }
            pointerColor = this.BrushColor;
            pointerTextureSource = null;
        }

        /// <summary>
        /// Same tool dispatch as the 2D version, but with 3D event converters and parameter types
        /// for the pen and eraser. The pointer event is passed through unchanged.
        /// </summary>
        public ISyncCommand<HistoryManagerContext, CyveZo.Common.SpecificTypes.Model> GetStrokeBeginCommand3D(PointerEvent pointerEvent)
        {
            if (this._selectedLayer == null)
            {
                return null;
            }

            var targetPath = this._selectedLayer.Path;
            var preserveAlpha = this._selectedLayer.AlphaLocked;

            switch (this.CurrentTool)
            {
                case Tool.Select:
                    return null;
                case Tool.Brush:
                {
                    var renderer = new Brush<TargetData, CyveZo.Draw.BitmapFormat.RGBA8.PixelType, ShapePoint3dPenRendererParam, ShapePoint3dRendererStrokeParam, ShapePoint3dRendererPoint>(
                        new ShapePoint3dEventConverter(this.SizeSpace),
                        new ShapePoint3dPenRenderer(this.SelectedBrushItem.BitmapSize, this.SelectedBrushItem.BitmapData));
                    var rendererParam = new ShapePoint3dPenRendererParam(
                        this.BrushColor, 
                        this.BrushRadiusForCyveZo, 
                        this.BrushOpacity, 
                        this.SelectedBrushItem.IntervalRatio, 
                        this.IsMirroring,
                        preserveAlpha,
                        this.SelectedBrushItem.DynamicRadius, 
                        this.SelectedBrushItem.DynamicOpacity);
                    return new TextureStrokeCommand<ShapePoint3dPenRendererParam, ShapePoint3dRendererStrokeParam, ShapePoint3dRendererPoint>(
                        targetPath, 
                        renderer, 
                        rendererParam, 
                        pointerEvent);
                }
                 case Tool.Eraser:
                {
                    var renderer = new Brush<TargetData, CyveZo.Draw.BitmapFormat.RGBA8.PixelType, ShapePoint3dEraserRendererParam, ShapePoint3dRendererStrokeParam, ShapePoint3dRendererPoint>(
                        new ShapePoint3dEventConverter(this.SizeSpace),
                        new ShapePoint3dEraserRenderer(this.SelectedBrushItem.BitmapSize, this.SelectedBrushItem.BitmapData));
                    var rendererParam = new ShapePoint3dEraserRendererParam(
                        this.BrushRadiusForCyveZo, 
                        this.BrushOpacity, 
                        this.SelectedBrushItem.IntervalRatio, 
                        this.IsMirroring, 
                        preserveAlpha,
                        this.SelectedBrushItem.DynamicRadius, 
                        this.SelectedBrushItem.DynamicOpacity);
                    return new TextureStrokeCommand<ShapePoint3dEraserRendererParam, ShapePoint3dRendererStrokeParam, ShapePoint3dRendererPoint>(
                        targetPath, 
                        renderer, 
                        rendererParam, 
                        pointerEvent);
                }
               case Tool.Blur:
                {
                    // The 3D blur pairs a 3D event converter with the 2D blur renderer and its
                    // parameter types.
                    var renderer = new Brush<TargetData, CyveZo.Draw.BitmapFormat.RGBA8.PixelType, Blur2dRendererParam, Blur2dRendererStrokeParam, Blur2dRendererPoint>(
                        new CyveZo.Draw.Brush.Brush3d.Blur.Blur3dEventConverter(this.SizeSpace),
                        new Blur2dRenderer());
                    // The 3D blur turns off dynamic radius and opacity regardless of the brush
                    // item.
                    var rendererParam = new Blur2dRendererParam(
                        this.BrushRadiusForCyveZo, 
                        0.5f, 
                        this.BrushOpacity, 
                        0.1f, 
                        this.IsMirroring, 
                        preserveAlpha, 
                        false, false);
                    return new TextureStrokeCommand<Blur2dRendererParam, Blur2dRendererStrokeParam, Blur2dRendererPoint>(targetPath, renderer,
                        rendererParam, pointerEvent);
                }
                default:
                    throw new InvalidOperationException($"Unknown Tool Type: {this.CurrentTool}");
            }
        }
        
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            var t = this.SubCategories.SelectMany(subCategory => subCategory.Sections).All(section=>section.IsValid);
        }
        
        /// <summary>
        /// A changed group list reruns the current category's query, which rebuilds tabs and
        /// overlays and picks a layer again.
        /// </summary>
        public void OnTransferableGroupListUpdated()
        {
            this.SetPartCategory();
        }

        public void OnModelUpdateComplete(MilaBex.Studio.Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs args)
        {
            // Only skeleton updates matter here; other model updates leave the overlays as they
            // are.
            if (!args.IsSkeletonUpdated)
            {
                return;
            }

            this._onModelUpdateCompleteHandler();
        }

        private static Action CreateOnModelUpdateCompleteHandler(WeakReference<ViewModel> weakSelf)
        {
            // Skeleton updates are debounced by 0.5 s, so a burst of updates rebuilds the mesh
            // overlays only once.
            const float debounceTime = 0.5f;
            return DebounceUtil.CreateDebounced(
                () =>
                {
                    if (weakSelf.TryGetTarget(out var self))
                    {
                        self.OnModelUpdateCompleteHandlerBody();
                    }
                },
                debounceTime);
        }
        
        private void OnModelUpdateCompleteHandlerBody()
        {
            if (!this._isActive)
            {
                return;
            }
            // After a skeleton change, overlays are rebuilt from the cached sections, with a
            // forced overlay refresh because the old instances are gone, and then the draw target
            // is re-set with the new mesh.
            this._meshOverlays.Clear();
            this.CollectActiveMeshOverlays(this._sectionInfos);
            this.UpdateActiveMeshOverlayWithSelectedLayer(true);
            this.UpdateTarget();
        }

        #region SwitchLayer
        public void SwitchLayerAutomatically(ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (eventArgs is EditableImageUpdatedEventArgs editableImageUpdatedEventArgs)
            {
                // The engine's suggested next layer is tried first; failing that, an invalidated
                // selection falls back to the top layer of the same image, and then to none.
                var nextActivePath = editableImageUpdatedEventArgs.NextActiveRasterLayerCandidate;
                if (nextActivePath != null && this.TrySelectLayer(nextActivePath))
                {
                    return;
                }
            }

            // Property pattern: true only for a non-null layer whose IsValid is false.
            if (this._selectedLayer is {IsValid: false})
            {
                if (this.TrySelectTopLayer(this._selectedLayer.Path.EditableImagePath))
                {
                    return;
                }

                this.SelectedLayer = null;
            }
        }

        /// <summary>
        /// Only leaf sections of the active tab are searched. A miss clears the selection.
        /// </summary>
        private bool TrySelectLayer(EditableImageRasterLayerPath path)
        {
            // Searches only the leaf texture sections of the active tab. The first layer whose
            // path equals the given one is selected.
            foreach (var section in GetLeafSections(this.ActiveSubCategory))
            {
                if (section is TextureViewModel textureViewModel)
                {
                    foreach (var layer in textureViewModel.Layers)
                    {
                        if (layer.Path == path)
                        {
                            this.SelectedLayer = layer;
                            return true;
                        }
                    }
                }
            }

            this.SelectedLayer = null;
            return false;
        }

        private bool TrySelectTopLayer(EditableImagePath path)
        {
            // Looks for a texture in the active tab with the given image path and selects its
            // first layer.
            foreach (var section in GetLeafSections(this.ActiveSubCategory))
            {
                if (section is TextureViewModel textureViewModel && textureViewModel.Path == path)
                {
                    this.SelectedLayer = textureViewModel.Layers.FirstOrDefault();
                    // Read back through the getter because the setter refuses invalid layers and
                    // keeps the previous selection.
                    return this.SelectedLayer != null;
                }
            }

            this.SelectedLayer = null;
            return false;
        }

        /// <summary>
        /// This stops at the first texture section, even if it has no layers, and does not look at
        /// later ones.
        /// </summary>
        private bool TrySelectAnyLayer()
        {
            // Picks the first layer of the first texture section in the active tab, or clears the
            // selection if the tab has no texture.
            foreach (var section in GetLeafSections(this.ActiveSubCategory))
            {
                if (section is TextureViewModel textureViewModel)
                {
                    this.SelectedLayer = textureViewModel.Layers.FirstOrDefault();
                    return this.SelectedLayer != null;
                }
            }

            this.SelectedLayer = null;
            return false;
        }

        /// <summary>
        /// Lazy: the result is evaluated again on each enumeration, so it always reflects the tab's
        /// current sections.
        /// </summary>
        private static IEnumerable<SectionViewModelBase> GetLeafSections(SubCategoryViewModel subCategory)
        {
            if (subCategory == null)
            {
                return Enumerable.Empty<SectionViewModelBase>();
            }

            // Clothing templates and top categories are flattened one level into their children;
            // other sections are leaves themselves.
            return subCategory.Sections.SelectMany<SectionViewModelBase, SectionViewModelBase>(section =>
                {
                    if (section is ClothingTemplateViewModel clothingTemplate)
                    {
                        return clothingTemplate.ChildSections;
                    }
                    else if (section is TopCategoryViewModel topCategory)
                    {
                        return topCategory.ChildSections;
                    }
                    else
                    {
                        return new SectionViewModelBase[] {section};
                    }
                })
                ;
        }
        #endregion


        public void ShortcutDecreaseBrushSize()
        {
            var brushRadius = this.BrushRadius - 0.5f;
            if (brushRadius < 10)
            {
                // Step down to the next multiple of the band width: 1 below 10, 5 below 50, 10
                // below 100, 25 above. Subtracting 0.5 first makes an exact multiple drop a full
                // step, so 25 becomes 24.5 and then floors to 20.
                brushRadius = Mathf.Floor(brushRadius / 1) * 1;
            }
            else if (brushRadius < 50)
            {
                // Example: 12 becomes 11.5 and floors to 10.
                brushRadius = Mathf.Floor(brushRadius / 5) * 5;
            }
            else if (brushRadius < 100)
            {
                // Example: 100 becomes 99.5, which falls in this band, and floors to 90.
                brushRadius = Mathf.Floor(brushRadius / 10) * 10;
            }
            else
            {
                // Example: 150 becomes 149.5 and floors to 125.
                brushRadius = Mathf.Floor(brushRadius / 25) * 25;
            }

            // The result never goes below 1, so decreasing from 1 stays at 1.
            this.BrushRadius = Mathf.Max(1, brushRadius);
        }

        public void ShortcutIncreaseBrushSize()
        {
            // Adding 0.5 before flooring means a value already on a multiple moves up one step, so
            // 20 becomes 20.5, floors to 20 and returns 25; 9 becomes 9.5 and returns 10.
            var brushRadius = this.BrushRadius + 0.5f;
            if (brushRadius < 10)
            {
                brushRadius = (Mathf.Floor(brushRadius / 1) + 1) * 1;
            }
            else if (brushRadius < 50)
            {
                // Example: 9.7 becomes 10.2, lands in this band and returns 15. A value just under
                // 10 therefore skips past 10.
                brushRadius = (Mathf.Floor(brushRadius / 5) + 1) * 5;
            }
            else if (brushRadius < 100)
            {
                // Example: 99 becomes 99.5 and returns 100.
                brushRadius = (Mathf.Floor(brushRadius / 10) + 1) * 10;
            }
            else
            {
                // Example: 100 becomes 100.5 and returns 125.
                brushRadius = (Mathf.Floor(brushRadius / 25) + 1) * 25;
            }

            // The result is capped at 300, so 290 steps to 300 and stays there.
            this.BrushRadius = Mathf.Min(300, brushRadius);
        }

        public void ShortcutDecreaseBrushOpacity()
        {
            // Steps of 0.1, never below 0. Increasing from 0.95 gives 1 because of the clamp
            // below.
            this.BrushOpacity = Math.Max(0.0f, this.BrushOpacity - 0.1f);
        }

        public void ShortcutIncreaseBrushOpacity()
        {
            this.BrushOpacity = Math.Min(1.0f, this.BrushOpacity + 0.1f);
        }


        /// <summary>
        /// The layer shortcuts act only on the selected layer and do nothing without one; the layer
        /// view model carries out each operation.
        /// </summary>
        public void ShortcutDeleteSelectedLayer()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.RemoveLayer();
        }

        public void ShortcutDuplicateSelectedLayer()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.DuplicateLayer();
        }

        public void ShortcutToggleSelectedLayerVisibility()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.ToggleLayerVisibility();
        }

        public void ShortcutRenameLayerSelectedLayer()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.RenameLayer();
        }

        public void ShortcutToggleSelectedLayerAlphaLock()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.ToggleLayerAlphaLock();
        }

        public void ShortcutImportSelectedLayer()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.ImportLayer();
        }

        public void ShortcutExportSelectedLayer()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.ExportLayer();
        }

        public void ShortcutMoveUpSelectedLayer()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.MoveUpLayer();
        }

        public void ShortcutMoveDownSelectedLayer()
        {
            if (this._selectedLayer == null)
            {
                return;
            }

            this._selectedLayer.MoveDownLayer();
        }

        /// <summary>
        /// Clears the option flag on every template, then sets it on the template holding the
        /// selected layer. If there is none, all templates stay cleared.
        /// </summary>
        public void ShortcutShowOption()
        {
            var clothingTemplateSection = this.GetSelectedLayerClothingTemplateSection();
            if (clothingTemplateSection == null)
            {
                return;
            }
            clothingTemplateSection.IsOptionSelected = true;
            clothingTemplateSection.OnClothingTemplateSelectionStatusChanged();
        }

        public void ShortcutShowBrush()
        {
            var clothingTemplateSection = this.GetSelectedLayerClothingTemplateSection();
            if (clothingTemplateSection == null)
            {
                return;
            }
            // Same lookup as ShortcutShowOption, but the found template's option flag stays false.
            clothingTemplateSection.IsOptionSelected = false;
            clothingTemplateSection.OnClothingTemplateSelectionStatusChanged();
        }
        
        /// <summary>
        /// Before searching, the option flag is cleared on every template, so the caller's next
        /// assignment applies to one template only. The search covers only the active tab.
        /// </summary>
        private ClothingTemplateViewModel GetSelectedLayerClothingTemplateSection()
        {
            if (this._selectedLayer == null || this.ActiveSubCategory == null)
            {
                return null;
            }
            
            // Both tabs are cleared here, although only the active tab is searched below.
            foreach (var section in this._subCategories)
            {
                foreach (var sectionSection in section.Sections)
                {
                    if (sectionSection is ClothingTemplateViewModel clothingTemplateSection)
                    {
                        clothingTemplateSection.IsOptionSelected = false;
                        clothingTemplateSection.OnClothingTemplateSelectionStatusChanged();
                    }
                }    
            }

            foreach (var sectionViewModelBase in ActiveSubCategory.Sections)
            {
                if (sectionViewModelBase is ClothingTemplateViewModel clothingTemplateSection)
                {
                    foreach (var viewModelBase in clothingTemplateSection.ChildSections)
                    {
                        if (viewModelBase is TextureViewModel textureViewModel)
                        {
                            // A template is matched when any of its texture children holds a layer
                            // with the selected layer's path.
                            var layer = textureViewModel.Layers.FirstOrDefault(x =>
                                x.Path == this._selectedLayer.Path);
                            Debug.Log(viewModelBase);
                            if (layer != null)
                            {
                                return clothingTemplateSection;
                            }
                        }
                    }
                }
            }


            return null;
        }
        
                
        /// <summary>
        /// Choices for the size space selector, labelled UV and World.
        /// </summary>
        public static SizeSpaceItem[] SizeSpaceItems { get; } =
        {
            new SizeSpaceItem("UV", SizeSpace.UV),
            new SizeSpaceItem("World", SizeSpace.World),
        };
    }
}
