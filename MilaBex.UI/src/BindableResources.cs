/*
 * Holds, as one editor-created asset, serialized references to the fonts, animator controllers,
 * sprites, textures, meshes, materials and dialog prefab the UI draws with, each exposed through a
 * read-only property, plus a gizmo control point size. Views can bind to it through
 * INotifyPropertyChanged: OnValidate reports every property as changed after the asset is edited,
 * and assigning Popup reports that one property. Two values are not serialized: OnEnable rebuilds
 * the layer constants and the colour set each time the asset is enabled, so Layers and ColorSet
 * read null before that. The two tutorial thumbnail properties pick between Japanese and English
 * sprites at read time from the editor language preference.
 */
using System.ComponentModel;
using UnityEngine;
using MilaBex.UI.EditorOption;
using CyveZo.Common.ScriptableObjects;

namespace MilaBex.UI
{
    /// <summary>
    /// The attribute adds this type to the editor's asset creation menu; the resulting asset keeps
    /// every value set in its inspector, and code reads them through the properties below rather
    /// than the private fields.
    /// </summary>
    [CreateAssetMenu]
    public sealed class BindableResources : ScriptableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// SceneViewComponentsのすべての見た目関係が含まれているリソース。
        /// SceneViewComponentsおよびInspectorに対してXamlバインディングを使用し簡単に編集できるようにすること。
        /// </summary>

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Has no SerializeField, so Unity does not save it with the asset; it exists only after
        /// OnEnable has run.
        /// </summary>
        private LayerConstants _layers;
        /// <summary>
        /// Unity calls this when the asset is loaded or enabled again. Both runtime-only fields are
        /// replaced with new objects and no PropertyChanged is raised, so anything that kept the
        /// previous LayerConstants or ColorSet keeps the old instance.
        /// </summary>
        private void OnEnable()
        {
            _layers = LayerConstants.CreateInUnityLifecycle();

            // A fresh ColorSet on every enable, so any state held in the previous one is not
            // carried over.
            _colorSet = new ColorSet();
        }

        /// <summary>
        /// Unity calls this in the editor when a value of the asset changes in the inspector and
        /// when the asset loads. A null property name in PropertyChangedEventArgs is the standard
        /// signal that all properties may have changed, so bound views re-read every getter instead
        /// of one. Nothing is raised when no handler is attached.
        /// </summary>
        private void OnValidate()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }

        //ビルド番号
        [SerializeField]
        private string _buildNumber = null;
        /// <summary>
        /// Returns null when no build number was set in the inspector, since the field starts as
        /// null.
        /// </summary>
        public string BuildNumber => _buildNumber;

        //フォント
        [SerializeField]
        private Font _regularFont = null;
        public Font RegularFont => _regularFont;

        [SerializeField]
        private Font _boldFont = null;
        /// <summary>
        /// CheckBoxSingleParameterViewModel takes this font for both its label and its number text.
        /// </summary>
        public Font BoldFont => _boldFont;

        [SerializeField]
        private Font _iconsFont = null;
        public Font IconsFont => _iconsFont;

        //アニメーション
        [SerializeField]
        private RuntimeAnimatorController _expanderInitiallyExpandedAnimatorController = null;
        /// <summary>
        /// Expander controllers come in pairs, one per initial state; the Beta expander and group
        /// transform pairs below follow the same expanded/collapsed split, and which one of a pair
        /// a view uses is decided outside this class.
        /// </summary>
        public RuntimeAnimatorController ExpanderInitiallyExpandedAnimatorController => _expanderInitiallyExpandedAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _expanderInitiallyCollapsedAnimatorController = null;
        public RuntimeAnimatorController ExpanderInitiallyCollapsedAnimatorController => _expanderInitiallyCollapsedAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _betaExpanderInitiallyExpandedAnimatorController = null;
        public RuntimeAnimatorController BetaExpanderInitiallyExpandedAnimatorController => _betaExpanderInitiallyExpandedAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _betaExpanderInitiallyCollapsedAnimatorController = null;
        public RuntimeAnimatorController BetaExpanderInitiallyCollapsedAnimatorController => _betaExpanderInitiallyCollapsedAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _groupTransformInitiallyExpandedAnimatorController = null;
        public RuntimeAnimatorController GroupTransformInitiallyExpandedAnimatorController => _groupTransformInitiallyExpandedAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _groupTransformInitiallyCollapsedAnimatorController = null;
        public RuntimeAnimatorController GroupTransformInitiallyCollapsedAnimatorController => _groupTransformInitiallyCollapsedAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _femaleAnimatorController = null;
        /// <summary>
        /// Female, male and manual controllers are three separate assets; nothing here checks that
        /// they are assigned, so each property is null until set in the inspector.
        /// </summary>
        public RuntimeAnimatorController FemaleAnimatorController => _femaleAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _maleAnimatorController = null;
        public RuntimeAnimatorController MaleAnimatorController => _maleAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _manualAnimatorController = null;
        public RuntimeAnimatorController ManualAnimatorController => _manualAnimatorController;

        //CharacterGroup
        [SerializeField]
        private Sprite _arc = null;
        public Sprite Arc => _arc;

        [SerializeField]
        private Sprite _studioArc = null;
        public Sprite StudioArc => _studioArc;

        [SerializeField]
        private Sprite _characterTypeFemale = null;
        public Sprite CharacterTypeFemale => _characterTypeFemale;

        [SerializeField]
        private Sprite _characterTypeMale = null;
        public Sprite CharacterTypeMale => _characterTypeMale;

        [SerializeField]
        private Sprite _coin = null;
        public Sprite Coin => _coin;

        //プレビュー用のAnimatorController
        [SerializeField]
        private RuntimeAnimatorController _cyveZoF00AnimatorController = null;
        /// <summary>
        /// Each preview controller, F00 and M00, has a separate thumbnail counterpart read through
        /// its own property.
        /// </summary>
        public RuntimeAnimatorController CyveZoF00AnimatorController => _cyveZoF00AnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _cyveZoF00ThumbnailAnimatorController = null;
        public RuntimeAnimatorController CyveZoF00ThumbnailAnimatorController => _cyveZoF00ThumbnailAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _cyveZoM00AnimatorController = null;
        public RuntimeAnimatorController CyveZoM00AnimatorController => _cyveZoM00AnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _cyveZoM00ThumbnailAnimatorController = null;
        public RuntimeAnimatorController CyveZoM00ThumbnailAnimatorController => _cyveZoM00ThumbnailAnimatorController;

        //CyveZo用のShader
        [SerializeField]
        private ShaderLibrary _cyveZoShaderLibrary = null;
        /// <summary>
        /// A single ShaderLibrary asset reference; nothing in this class reads its contents.
        /// </summary>
        public ShaderLibrary CyveZoShaderLibrary => _cyveZoShaderLibrary;

        //ColorField
        [SerializeField]
        private Material _colorPickerHueMaterial = null;
        /// <summary>
        /// Three independent colour field materials. Only the shared asset reference is handed out,
        /// so changing a property on a returned Material changes it for every user of that same
        /// material.
        /// </summary>
        public Material ColorPickerHueMaterial => _colorPickerHueMaterial;

        [SerializeField]
        private Material _colorPickerSaturationValueMaterial = null;
        public Material ColorPickerSaturationValueMaterial => _colorPickerSaturationValueMaterial;

        [SerializeField]
        private Material _colorCircleHueMaterial = null;
        public Material ColorCircleHueMaterial => _colorCircleHueMaterial;

        //Icons
        [SerializeField]
        private Sprite _arrow = null;
        /// <summary>
        /// Icon sprites; each is a plain reference, null until assigned.
        /// </summary>
        public Sprite Arrow => _arrow;

        [SerializeField]
        private Sprite _bandAid = null;
        public Sprite BandAid => _bandAid;

        [SerializeField]
        private Sprite _blur = null;
        public Sprite Blur => _blur;

        [SerializeField]
        private Sprite _checkmark = null;
        public Sprite Checkmark => _checkmark;

        [SerializeField]
        private Sprite _cursor = null;
        public Sprite Cursor => _cursor;

        [SerializeField]
        private Sprite _eraser = null;
        public Sprite Eraser => _eraser;

        [SerializeField]
        private Sprite _eye = null;
        public Sprite Eye => _eye;

        [SerializeField]
        private Sprite _eyedropper = null;
        public Sprite Eyedropper => _eyedropper;

        [SerializeField]
        private Sprite _padlock = null;
        public Sprite Padlock => _padlock;

        [SerializeField]
        private Sprite _mirror = null;
        public Sprite Mirror => _mirror;

        [SerializeField]
        private Sprite _pen = null;
        public Sprite Pen => _pen;

        [SerializeField]
        private Sprite _pointEdit = null;
        public Sprite PointEdit => _pointEdit;

        [SerializeField]
        private Sprite _plus = null;
        public Sprite Plus => _plus;

        [SerializeField]
        private Sprite _up = null;
        public Sprite Up => _up;

        //チュートリアルのサムネイル画像
        [SerializeField]
        private Sprite _tutorialThumbnailJaA = null;
        [SerializeField]
        private Sprite _tutorialThumbnailJaB = null;
        [SerializeField]
        private Sprite _tutorialThumbnailEnA = null;
        [SerializeField]
        private Sprite _tutorialThumbnailEnB = null;
        /// <summary>
        /// Read on every access through EditorOptionManager.Instance, EditorOption and Preference,
        /// so all three must exist at read time and the result follows the current preference: Ja
        /// returns the Japanese sprite and every other language mode returns the English one.
        /// Changing the language raises no PropertyChanged from this class, so bound views keep the
        /// old sprite until they read the property again.
        /// </summary>
        public Sprite TutorialThumbnailA => EditorOptionManager.Instance.EditorOption.Preference.languageMode != LanguageMode.Ja ? _tutorialThumbnailEnA : _tutorialThumbnailJaA;
        /// <summary>
        /// Same rule for the B sprites: Ja gives _tutorialThumbnailJaB, any other mode gives
        /// _tutorialThumbnailEnB.
        /// </summary>
        public Sprite TutorialThumbnailB => EditorOptionManager.Instance.EditorOption.Preference.languageMode != LanguageMode.Ja ? _tutorialThumbnailEnB : _tutorialThumbnailJaB;

        //Texture2D
        [SerializeField]
        private Texture2D _eyedropperTexture = null;
        public Texture2D EyedropperTexture => _eyedropperTexture;

        [SerializeField]
        private Texture2D _progressCursorTexture = null;
        public Texture2D ProgressCursorTexture => _progressCursorTexture;

        [SerializeField]
        private Texture2D _prohibitionCursorTexture = null;
        public Texture2D ProhibitionCursorTexture => _prohibitionCursorTexture;

        [SerializeField]
        private Texture2D _panelResizeCursorTexture = null;
        public Texture2D PanelResizeCursorTexture => _panelResizeCursorTexture;

        [SerializeField]
        private Texture2D _panelResizeCursorForMacTexture = null;
        /// <summary>
        /// A separate resize cursor texture for Mac; choosing between the two resize cursors is
        /// left to the caller.
        /// </summary>
        public Texture2D PanelResizeCursorForMacTexture => _panelResizeCursorForMacTexture;

        //ボーン操作用のAnimatorController
        [Space]
        [SerializeField]
        private RuntimeAnimatorController _femaleEditModelAnimatorController = null;
        /// <summary>
        /// Distinct from FemaleAnimatorController and MaleAnimatorController above, so each sex has
        /// two controllers held here.
        /// </summary>
        public RuntimeAnimatorController FemaleEditModelAnimatorController => _femaleEditModelAnimatorController;

        [SerializeField]
        private RuntimeAnimatorController _maleEditModelAnimatorController = null;
        public RuntimeAnimatorController MaleEditModelAnimatorController => _maleEditModelAnimatorController;

        //SceneViewComponents
        [SerializeField]
        private Mesh _sphereMesh = null;
        /// <summary>
        /// Most gizmo shapes below come in pairs, a drawn mesh and a Hit mesh (arrow, rotate,
        /// scale, unit plane); the sphere, scale centre, cone and cylinder meshes have no Hit
        /// counterpart.
        /// </summary>
        public Mesh SphereMesh => _sphereMesh;

        [SerializeField]
        private Mesh _scaleCenterMesh = null;
        public Mesh ScaleCenterMesh => _scaleCenterMesh;

        [SerializeField]
        private Material _sphereMaterial = null;
        public Material SphereMaterial => _sphereMaterial;

        [SerializeField]
        private Mesh _arrowMesh = null;
        public Mesh ArrowMesh => _arrowMesh;

        [SerializeField]
        private Mesh _arrowHitMesh = null;
        public Mesh ArrowHitMesh => _arrowHitMesh;

        [SerializeField]
        private Mesh _rotateMesh = null;
        public Mesh RotateMesh => _rotateMesh;

        [SerializeField]
        private Mesh _rotateHitMesh = null;
        public Mesh RotateHitMesh => _rotateHitMesh;

        [SerializeField]
        private Mesh _scaleMesh = null;
        public Mesh ScaleMesh => _scaleMesh;

        [SerializeField]
        private Mesh _scaleHitMesh = null;
        public Mesh ScaleHitMesh => _scaleHitMesh;

        [SerializeField]
        private Mesh _unitPlaneMesh = null;
        public Mesh UnitPlaneMesh => _unitPlaneMesh;

        [SerializeField]
        private Mesh _unitPlaneHitMesh = null;
        public Mesh UnitPlaneHitMesh => _unitPlaneHitMesh;

        [SerializeField]
        private Material _disabledGizmoMaterial = null;
        /// <summary>
        /// Disabled, discard and highlighted are single state materials with no hover variants.
        /// </summary>
        public Material DisabledGizmoMaterial => _disabledGizmoMaterial;

        [SerializeField]
        private Material _discardGizmoMaterial = null;
        public Material DiscardGizmoMaterial => _discardGizmoMaterial;

        [SerializeField]
        private Material _highlightedGizmoMaterial = null;
        public Material HighlightedGizmoMaterial => _highlightedGizmoMaterial;

        /// <summary>
        /// Every constraint material from here to ZX has a Hover counterpart: centre,
        /// unconstrained, X, Y, Z and the XY, YZ and ZX planes, sixteen materials in all.
        /// </summary>
        [SerializeField]
        private Material _centerMaterial = null;
        public Material CenterMaterial => _centerMaterial;

        [SerializeField]
        private Material _centerHoverMaterial = null;
        public Material CenterHoverMaterial => _centerHoverMaterial;

        [SerializeField]
        private Material _unconstrainedMaterial = null;
        public Material UnconstrainedMaterial => _unconstrainedMaterial;

        [SerializeField]
        private Material _unconstrainedHoverMaterial = null;
        public Material UnconstrainedHoverMaterial => _unconstrainedHoverMaterial;

        [SerializeField]
        private Material _xMaterial = null;
        public Material XMaterial => _xMaterial;

        [SerializeField]
        private Material _xHoverMaterial = null;
        public Material XHoverMaterial => _xHoverMaterial;

        [SerializeField]
        private Material _yMaterial = null;
        public Material YMaterial => _yMaterial;

        [SerializeField]
        private Material _yHoverMaterial = null;
        public Material YHoverMaterial => _yHoverMaterial;

        [SerializeField]
        private Material _zMaterial = null;
        public Material ZMaterial => _zMaterial;

        [SerializeField]
        private Material _zHoverMaterial = null;
        public Material ZHoverMaterial => _zHoverMaterial;

        [SerializeField]
        private Material _xyMaterial = null;
        public Material XYMaterial => _xyMaterial;

        [SerializeField]
        private Material _xyHoverMaterial = null;
        public Material XYHoverMaterial => _xyHoverMaterial;

        [SerializeField]
        private Material _yzMaterial = null;
        public Material YZMaterial => _yzMaterial;

        [SerializeField]
        private Material _yzHoverMaterial = null;
        public Material YZHoverMaterial => _yzHoverMaterial;

        [SerializeField]
        private Material _zxMaterial = null;
        public Material ZXMaterial => _zxMaterial;

        [SerializeField]
        private Material _zxHoverMaterial = null;
        public Material ZXHoverMaterial => _zxHoverMaterial;

        [SerializeField]
        private Material _guideMaterial = null;
        /// <summary>
        /// The guide has one material, while its handle has a normal and a hover material.
        /// </summary>
        public Material GuideMaterial => _guideMaterial;

        [SerializeField]
        private Material _guideHandleNormalMaterial = null;
        public Material GuideHandleNormalMaterial => _guideHandleNormalMaterial;

        [SerializeField]
        private Material _guideHandleHoverMaterial = null;
        public Material GuideHandleHoverMaterial => _guideHandleHoverMaterial;

        /// <summary>
        /// Has no initializer, so it is 0 until set in the inspector; the property does no
        /// clamping, so any value entered there is returned unchanged.
        /// </summary>
        [SerializeField]
        private float _controlPointSize;
        public float ControlPointSize => _controlPointSize;

        [SerializeField]
        private Material _boneSelectionBaseMaterial = null;
        public Material BoneSelectionBaseMaterial => _boneSelectionBaseMaterial;

        [SerializeField]
        private Material _jointMaterial = null;
        public Material JointMaterial => _jointMaterial;

        [SerializeField]
        private Mesh _coneMesh = null;
        public Mesh ConeMesh => _coneMesh;

        [SerializeField]
        private Mesh _cylinderMesh = null;
        public Mesh CylinderMesh => _cylinderMesh;

        [SerializeField]
        private Material _axisCylinderMaterial = null;
        /// <summary>
        /// The axis cylinder has one material, while the axis sphere has a normal and a hover
        /// material.
        /// </summary>
        public Material AxisCylinderMaterial => _axisCylinderMaterial;

        [SerializeField]
        private Material _axisSphereNormalMaterial = null;
        public Material AxisSphereNormalMaterial => _axisSphereNormalMaterial;

        [SerializeField]
        private Material _axisSphereHoverMaterial = null;
        public Material AxisSphereHoverMaterial => _axisSphereHoverMaterial;

        [Space]
        [SerializeField]
        private GameObject _renameDialogPrefab = null;
        /// <summary>
        /// Returns the prefab asset reference itself, not an instance of it.
        /// </summary>
        public GameObject RenameDialogPrefab => _renameDialogPrefab;

        //BrushSettingsPanel
        [Space]
        [SerializeField]
        private Texture2D _ovalSoftBrushTexture = null;
        /// <summary>
        /// Oval soft, particle, slash and grunge brushes each have a brush texture plus a light and
        /// a dark preview texture, twelve in all; the pencil brush at the end of this group has
        /// only a brush texture.
        /// </summary>
        public Texture2D OvalSoftBrushTexture => _ovalSoftBrushTexture;

        [SerializeField]
        private Texture2D _particleBrushTexture = null;
        public Texture2D ParticleBrushTexture => _particleBrushTexture;

        [SerializeField]
        private Texture2D _slashBrushTexture = null;
        public Texture2D SlashBrushTexture => _slashBrushTexture;

        [SerializeField]
        private Texture2D _grungeBrushTexture = null;
        public Texture2D GrungeBrushTexture => _grungeBrushTexture;

        [SerializeField]
        private Texture2D _ovalSoftLightPreviewTexture = null;
        public Texture2D OvalSoftLightPreviewTexture => _ovalSoftLightPreviewTexture;

        [SerializeField]
        private Texture2D _particleLightPreviewTexture = null;
        public Texture2D ParticleLightPreviewTexture => _particleLightPreviewTexture;

        [SerializeField]
        private Texture2D _slashLightPreviewTexture = null;
        public Texture2D SlashLightPreviewTexture => _slashLightPreviewTexture;

        [SerializeField]
        private Texture2D _grungeLightPreviewTexture = null;
        public Texture2D GrungeLightPreviewTexture => _grungeLightPreviewTexture;

        [SerializeField]
        private Texture2D _ovalSoftDarkPreviewTexture = null;
        public Texture2D OvalSoftDarkPreviewTexture => _ovalSoftDarkPreviewTexture;

        [SerializeField]
        private Texture2D _particleDarkPreviewTexture = null;
        public Texture2D ParticleDarkPreviewTexture => _particleDarkPreviewTexture;

        [SerializeField]
        private Texture2D _slashDarkPreviewTexture = null;
        public Texture2D SlashDarkPreviewTexture => _slashDarkPreviewTexture;

        [SerializeField]
        private Texture2D _grungeDarkPreviewTexture = null;
        public Texture2D GrungeDarkPreviewTexture => _grungeDarkPreviewTexture;

        [SerializeField]
        private Texture2D _pencilBrushTexture = null;
        public Texture2D PencilBrushTexture => _pencilBrushTexture;

        //Material
        [SerializeField]
        private Material _alphaBlendMaterial = null;
        public Material AlphaBlendMaterial => _alphaBlendMaterial;

        [SerializeField]
        private Material _checkerMaterial = null;
        public Material CheckerMaterial => _checkerMaterial;

        [SerializeField]
        private Material _drawCursorMaterial = null;
        public Material DrawCursorMaterial => _drawCursorMaterial;

        [SerializeField]
        private Material _pointerOverlayMaterial = null;
        public Material PointerOverlayMaterial => _pointerOverlayMaterial;

        //end画像
        [SerializeField]
        private Texture2D _ctaGradationTexture = null;
        public Texture2D CTAGradationTexture => _ctaGradationTexture;

        //StartScreenView
        [Space]
        [SerializeField]
        private Sprite _startScreenLogo = null;
        public Sprite StartScreenLogo => _startScreenLogo;

        [SerializeField]
        private Sprite _baseAvatarMaleThumbnail = null;
        public Sprite BaseAvatarMaleThumbnail => _baseAvatarMaleThumbnail;

        [SerializeField]
        private Sprite _baseAvatarFemaleThumbnail = null;
        public Sprite BaseAvatarFemaleThumbnail => _baseAvatarFemaleThumbnail;

        [SerializeField]
        private Texture2D _hairMaterialTemplate0ThumbnailTexture = null;
        /// <summary>
        /// Hair material template thumbnails 0 to 2 are separate properties rather than a
        /// collection, so another template needs its own field and property.
        /// </summary>
        public Texture2D HairMaterialTemplate0ThumbnailTexture => _hairMaterialTemplate0ThumbnailTexture;

        [SerializeField]
        private Texture2D _hairMaterialTemplate1ThumbnailTexture = null;
        public Texture2D HairMaterialTemplate1ThumbnailTexture => _hairMaterialTemplate1ThumbnailTexture;

        [SerializeField]
        private Texture2D _hairMaterialTemplate2ThumbnailTexture = null;
        public Texture2D HairMaterialTemplate2ThumbnailTexture => _hairMaterialTemplate2ThumbnailTexture;

        [SerializeField]
        private Texture2D _emptyHairCustomItemThumbnail = null;
        public Texture2D EmptyHairCustomItemThumbnail => _emptyHairCustomItemThumbnail;

        //レイヤー情報
        public LayerConstants Layers => _layers;

        //カラーセット
        private ColorSet _colorSet;
        /// <summary>
        /// Null until OnEnable has run, then the instance made by the latest OnEnable.
        /// </summary>
        public ColorSet ColorSet => _colorSet;

        //ポップアップ
        private IPopupProvider _popup;
        /// <summary>
        /// Not serialized, so it is null after each load until code assigns a provider.
        /// </summary>
        public IPopupProvider Popup
        {
            get
            {
                return _popup;
            }
            set
            {
                _popup = value;
                // Raised on every assignment, even when the same provider or null is set again.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Popup)));
            }
        }
    }
}
