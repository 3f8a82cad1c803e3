using VRoidStudio.PhotoBooth;
using VRoidStudio.PhotoBooth.Upload.HubUploadTypeSelectionDialog.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using VRM;
using CyveZo.Common.Container;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing.Query;
using MilaBex.Studio;
using MilaBex.Studio.Analytics.Events;
using MilaBex.Studio.Component;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubUploadScreen;
using MilaBex.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel;
using MilaBex.Studio.Print3DScreen;
using MilaBex.Studio.Progress;
using MilaBex.Studio.Saving;
using MilaBex.Studio.UICulture;
using MilaBex.Studio.Util;
using MilaBex.UI;
using MilaBex.UI.Component;
using VRoidSDK;
using VRoidSDK.Extension.Upload;
using VRoidStudio.Application;
using VRoidStudio.Application.PUMA;
using VRoidStudio.Exporter;
using VRoidStudio.Packer;
using VRoidStudio.PhotoBooth.Export.VRMExportSettingsDialog.ViewModel;
using MilaBex.UI.Messages;
using Tool = VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothTools;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// Change notifications go through the PropertyChanged event declared further down. Every
    /// setter raises it via OnPropertyChanged, usually after its side effect, such as a handler or
    /// a scene update, has already run, so listeners read the finished state.
    /// </summary>
    internal class PhotoBoothViewModel : ViewModelBase, INotifyPropertyChanged, IViewModel, MilaBex.Studio.PhotoBoothScreen.IObsoleteLegacyPhotoBoothViewModel
    {
        /// <summary>
        /// The same flag is read elsewhere through the type name, as
        /// VRoidStudio.PhotoBooth.Print3D.IsPrint3D. This property, ModeList and the export code
        /// therefore all follow one shared flag, which OnEnterPrint3DEditMode sets and
        /// OnLeavePrint3DEditMode clears.
        /// </summary>
        public bool IsPrint3D => Print3D.IsPrint3D;

        /// <summary>
        /// Callers that test ModeList.Contains or take ModeList[0] get whichever list the flag
        /// selects at that moment. With the flag set, ModeList[0] is the Expression item of
        /// Print3DModeList, a separate instance from PhotoboothModeList[0] that carries the same
        /// EditMode.
        /// </summary>
        public ImmutableArray<EditModeListItem> ModeList => IsPrint3D ? Print3DModeList : PhotoboothModeList;

        public ImmutableArray<EditModeListItem> PhotoboothModeList { get; }

        public ImmutableArray<EditModeListItem> Print3DModeList { get; }

        /// <summary>
        /// These three items belong to neither list, so while one of them is selected
        /// ModeList.Contains(SelectedModeListItem) is false. SelectPhotoBoothMode and the two
        /// capture start methods rely on that test to move the selection back to a list entry.
        /// </summary>
        private EditModeListItem ExportMode { get; }
        
        private EditModeListItem UploadMode { get; }

        private EditModeListItem Print3DMode { get; }

        /// <summary>
        /// The dictionaries themselves are never replaced. OnUpdateLanguage raises a change
        /// notification for each one by name, so bindings look up their translated text again.
        /// </summary>
        public SuffixDictionary CommonDictionary { get; } = new SuffixDictionary("Common");
        public SuffixDictionary AvatarEditorCommonDictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.Common");
        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel");

        /// <summary>
        /// Only scene-independent state is built here. Cameras, the reference model,
        /// LightController, ExportSettings and the pose, animation and wind view models are created
        /// by OnEditorWindowModeEnter, so they stay null until the first entry.
        /// </summary>
        public PhotoBoothViewModel(BindableResources resources) : base(resources)
        {
            // These seven entries are shown outside 3D print mode. Index 0, Expression, is the
            // fallback that SelectPhotoBoothMode, leaving the window and both capture start
            // methods select.
            PhotoboothModeList = ImmutableArray.Create(
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Expression", EditMode.Expression, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Pose", EditMode.Pose, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Background", EditMode.Background, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Light", EditMode.Light, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Wind", EditMode.Wind, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PostEffect", EditMode.PostEffect, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CaptureSize", EditMode.CaptureSize, Resources));
            // OnPhotoBoothEditModeChanged maps modes onto this list by fixed position: 0 is
            // Expression, 1 is Pose and 2 is Wind. Reordering these three entries would change
            // which item that mapping picks.
            Print3DModeList = ImmutableArray.Create(
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Expression", EditMode.Expression, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Pose", EditMode.Pose, Resources),
                new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Wind", EditMode.Wind, Resources));
            ExportMode = new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Export", EditMode.Export, Resources);
            UploadMode = new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.UploadMode", EditMode.Upload, Resources);
            Print3DMode = new EditModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Print3D", EditMode.Print3D, Resources);
            // The first mode is chosen through the field directly, since the property setter would
            // read a null item.
            selectedModeListItem = ModeList[0];
            // Unlike the scene-bound members, these three holders are created once here and keep
            // their state across every entry and leave of the window, for example the captured
            // upload images and the chosen upload type.
            UploadSettings = new UploadSettings();
            CaptureSizeSetting = new CaptureSizeSetting();
            Print3D = new Print3D();
            PlayAnimationButtonIsVisible = true;
            CaptureButtonIsVisible = true;
            // Assigning false skips the setter branch that would select Print3DMode, so
            // construction ends with ModeList[0] still selected. The setter still raises its two
            // notifications.
            Print3DExportButtonIsVisible = false;
            // This seeds the entry that SwitchPrint3DStep returns to with the Print3D Expression
            // item. The Print3D enter branch of OnPhotoBoothEditModeChanged overwrites it with the
            // mode the user came from.
            Print3D.LocalCacheSelectedModeListItem = Print3DModeList[0];
        }

        /// <summary>
        /// This gates the blink, look-at, sync and gaze offset setters, which drop writes while it
        /// is false. Any assignment to SelectedModeListItem sets it, even one that leaves the mode
        /// unchanged.
        /// </summary>
        private bool isSelectedMode;
        public bool IsSelectedMode {
            get => isSelectedMode;
            private set => isSelectedMode = value;
        }

        private EditModeListItem selectedModeListItem;
        public EditModeListItem SelectedModeListItem
        {
            get => selectedModeListItem;
            // OnPhotoBoothEditModeChanged runs before the change notification, so enter and leave
            // handlers see the new item already stored. Assigning the same mode notifies nothing,
            // but it still marks a mode as selected.
            set
            {
                // The old mode is read before the new item is stored, so the current item must
                // never be null. The constructor fills it. Assigning null here throws a
                // NullReferenceException on the read of the new EditMode, after the field has
                // already been overwritten.
                EditMode oldMode = selectedModeListItem.EditMode;
                selectedModeListItem = value;
                EditMode newMode = selectedModeListItem.EditMode;

                // The comparison is by EditMode, not by item. Replacing the photo booth Expression
                // item with the Print3D Expression item stores the new item but runs no handler
                // and raises no notification, and this is what ends the recursive reassignments in
                // OnPhotoBoothEditModeChanged.
                if (oldMode != newMode)
                {
                    // The handler can assign SelectedModeListItem again, possibly more than once.
                    // Each inner call finds the mode unchanged and returns, and this outer call
                    // then raises a single notification that carries the final item.
                    OnPhotoBoothEditModeChanged(oldMode, newMode);
                    OnPropertyChanged(nameof(SelectedModeListItem));
                }

                IsSelectedMode = true;
            }
        }

        public void SelectPhotoBoothMode()
        {
            // Switches to the first entry only when the current one is outside the active list,
            // such as Export or Upload.
            if (!ModeList.Contains(SelectedModeListItem))
            {
                SelectedModeListItem = ModeList[0];
            }
        }

        /// <summary>
        /// The guard keeps a repeated call from reaching the setter at all, so IsSelectedMode is
        /// not set again while Export is already selected. Otherwise the setter runs the previous
        /// mode's leave handler and then OnEnterExportEditMode.
        /// </summary>
        public void SelectExportMode()
        {
            if (SelectedModeListItem != ExportMode)
            {
                SelectedModeListItem = ExportMode;
            }
        }

        /// <summary>
        /// StartPortraitImageCaputuring and UploadModeGoBack raise this with a glyph string when
        /// the back step of the upload capture flow changes. This class never reads the value back.
        /// </summary>
        public event Action<string> OnChangeUploadModeGoBackIcon;
        /// <summary>
        /// Upload locks the capture size to the preset of the sharing service and starts with the
        /// full body shot.
        /// </summary>
        public void SelectUploadMode(HubUploadType hubUploadType)
        {

            // Only OnEditorWindowModeEnter sets Interactable back to true. Once an upload has been
            // started, the capture size stays locked until the window is entered again.
            CaptureSizeSetting.Interactable = false;
            CaptureSizeSetting.SelectVRoidHubResolutionPresetItem();

            // The type is stored before capturing begins. Upload later uses it to choose between
            // the new character, new model and model update requests.
            UploadSettings.HubUploadType = hubUploadType;
            StartFullBodyImageCaputuring();
        }

        /// <summary>
        /// This calls the enter handler directly instead of assigning Print3DMode. The previous
        /// mode's leave handler only runs later, when OnEnterPrint3DEditMode assigns
        /// Print3DModeList[0] near its end.
        /// </summary>
        public void SelectPrint3DMode()
        {
            if (SelectedModeListItem != Print3DMode)
            {
                OnEnterPrint3DEditMode();
            }
        }

        /// <summary>
        /// SwitchPrint3DStep raises this with one glyph string when it moves to the export step and
        /// another when it moves back.
        /// </summary>
        public event Action<string>  OnChangePrint3DModeGoBackIcon;

        /// <summary>
        /// This is an index into the static PoseModeList, and the setter also casts it directly to
        /// PoseMode. On the first creation of the animation view model, OnEditorWindowModeEnter
        /// sets 1 for male avatars and 0 for all others.
        /// </summary>
        private int poseModeIndex;
        public int PoseModeIndex {
            get
            {
                return poseModeIndex;
            }
            set
            {
                this.poseModeIndex = value;
                // The cast has no range check. OnPoseModeIndexChanged dereferences the animation,
                // hand pose and pose view models, so this setter must not be used before
                // OnEditorWindowModeEnter has created them.
                PoseMode mode = (PoseMode)this.poseModeIndex;
                this.OnPoseModeIndexChanged(mode);
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// ModeList covers only the active list, so Print3DModeList is also walked explicitly. The
        /// three action items are refreshed by name because they belong to neither list.
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            this.OnPropertyChanged(nameof(CommonDictionary));
            this.OnPropertyChanged(nameof(AvatarEditorCommonDictionary));
            this.OnPropertyChanged(nameof(Dictionary));

            foreach (var modeListItem in ModeList)
            {
                modeListItem.UpdateTranslatedDisplayName();
            }

            this.OnPropertyChanged(nameof(ModeList));

            this.ExportMode.UpdateTranslatedDisplayName();
            this.UploadMode.UpdateTranslatedDisplayName();

            this.Print3DMode.UpdateTranslatedDisplayName();

            // ExportSettings is still null here on the first entry, because
            // OnEditorWindowModeEnter calls this method before it creates the settings.
            if (ExportSettings != null)
            {
                ExportSettings.UpdateTranslatedDisplayName();
            }

            foreach (var modeListItem in Print3DModeList)
            {
                modeListItem.UpdateTranslatedDisplayName();
            }

            // PoseModeList is static, so these items are shared by every instance and are
            // retranslated by whichever instance runs this.
            foreach (var poseModeListItem in PoseModeList)
            {
                poseModeListItem.UpdateTranslatedDisplayName();
            }

            this.OnPropertyChanged(nameof(PoseModeList));
            this.OnPropertyChanged(nameof(ExportMode));
            this.OnPropertyChanged(nameof(UploadMode));
            this.OnPropertyChanged(nameof(Print3DMode));
        }

        private ScreenColor currentColor;
        public ScreenColor CurrentColor
        {
            get
            {
                return currentColor;
            }
            set
            {
                // The field is stored first because BackgroundColorChanged reads it. That call
                // dereferences PhotoBoothCamera and PostEffectSettings, so this setter only works
                // after OnEditorWindowModeEnter has created both.
                currentColor = value;
                BackgroundColorChanged();
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// This starts true. On every entry it is applied to the new blinker through
        /// AutoBlinkChanged, which reads the getter rather than going through the setter, so the
        /// IsSelectedMode gate does not apply there.
        /// </summary>
        private bool isAutoBlink = true;
        public bool IsAutoBlink
        {
            get => isAutoBlink;
            set
            {
                // This only changes while IsSelectedMode is true. OnEditorWindowModeEnter clears
                // the flag, so programmatic writes before a mode is selected are dropped silently.
                if (IsSelectedMode && isAutoBlink != value)
                {
                    isAutoBlink = value;
                    // AutoBlinkChanged plays or stops the blinker component, which only exists
                    // between entering and leaving the window.
                    AutoBlinkChanged();
                    this.OnPropertyChanged(nameof(IsAutoBlink));
                }
            }
        }

        /// <summary>
        /// This starts true and is handed to each new GazeController on entry without going through
        /// this setter.
        /// </summary>
        private bool isLookAtCameraOn = true;
        public bool IsLookAtCameraOn
        {
            get => isLookAtCameraOn;
            set
            {
                if (IsSelectedMode && isLookAtCameraOn != value)
                {
                    isLookAtCameraOn = value;
                    OnIsLookAtCameraOnChanged();
                    OnPropertyChanged(nameof(IsLookAtCameraOn));
                    // IsGazePickerEnabled is computed from this field, so its notification has to
                    // be raised here by hand.
                    OnPropertyChanged(nameof(IsGazePickerEnabled));
                }
            }
        }

        public bool IsGazePickerEnabled => !isLookAtCameraOn;

        /// <summary>
        /// Both eyes start at (-1, 1). The Half property exposes that as (-0.5, 0.5).
        /// </summary>
        private Vector2 leftEyeGazeOffset = Vector2.left + Vector2.up;
        public Vector2 LeftEyeGazeOffset
        {
            get => leftEyeGazeOffset;
            set
            {
                // Changes are ignored until a mode has been selected after entering. This keeps
                // bindings from writing stale values while the window initialises.
                if (!IsSelectedMode) {
                    return;
                }
                // Unity's Vector2 equality tolerates tiny differences, so a change below that
                // tolerance is dropped just like an identical value.
                if (value == leftEyeGazeOffset) {
                    return;
                }
                leftEyeGazeOffset = value;
                // With sync on, the handler runs before this setter's notifications. Setting (0.4,
                // -0.2) stores it, pushes it to the controller, and then sets RightEyeGazeOffset
                // to the same value. That handler writes (0.4, -0.2) back here, which returns at
                // the equality check. The right eye therefore notifies first and the left eye
                // last.
                OnLeftEyeGazeOffsetChanged();
                OnPropertyChanged(nameof(LeftEyeGazeOffset));
                OnPropertyChanged(nameof(HalfLeftEyeGazeOffset));
            }
        }

        /// <summary>
        /// This is a view of the stored offset at half scale. Setting it doubles the value, so
        /// setting (0.2, -0.1) stores (0.4, -0.2).
        /// </summary>
        public Vector2 HalfLeftEyeGazeOffset
        {
            get => leftEyeGazeOffset / 2;
            set
            {
                LeftEyeGazeOffset = value * 2;
            }
        }

        /// <summary>
        /// This has the same default and gating as the left eye. The two fields are only kept equal
        /// while IsGazeOffsetSyncOn is true; with sync off, each eye keeps its own value.
        /// </summary>
        private Vector2 rightEyeGazeOffset = Vector2.left + Vector2.up;
        public Vector2 RightEyeGazeOffset
        {
            get => rightEyeGazeOffset;
            set
            {
                if (!IsSelectedMode) {
                    return;
                }
                if (value == rightEyeGazeOffset) {
                    return;
                }
                rightEyeGazeOffset = value;
                OnRightEyeGazeOffsetChanged();
                OnPropertyChanged(nameof(RightEyeGazeOffset));
                OnPropertyChanged(nameof(HalfRightEyeGazeOffset));
            }
        }

        /// <summary>
        /// This writes double the value through RightEyeGazeOffset, so the same gate and sync rules
        /// apply. For example, writing (0.3, 0.3) stores (0.6, 0.6) in both eyes while sync is on.
        /// </summary>
        public Vector2 HalfRightEyeGazeOffset
        {
            get => rightEyeGazeOffset / 2;
            set
            {
                RightEyeGazeOffset = value * 2;
            }
        }

        private bool isGazeOffsetSyncOn = true;
        public bool IsGazeOffsetSyncOn
        {
            get => isGazeOffsetSyncOn;
            set
            {
                if (IsSelectedMode && isGazeOffsetSyncOn != value)
                {
                    isGazeOffsetSyncOn = value;
                    // The handler runs after the flag is stored. Turning sync on copies the left
                    // value to the right eye, whose own handler now sees sync on and writes the
                    // same value back to the left eye, where the equality check stops it. Turning
                    // sync off copies once, with no echo.
                    OnIsGazeOffsetSyncOnChanged();
                    this.OnPropertyChanged(nameof(IsGazeOffsetSyncOn));
                }
            }
        }

        /// <summary>
        /// This public field is replaced by a new LightController on every entry and is null before
        /// the first one. The light properties below keep no state of their own and dereference it
        /// on each read and write.
        /// </summary>
        public LightController lightController;

        public float LightIntencity
        {
            get => lightController.GetLightIntensity();
            set
            {
                lightController.SetLightIntensity(value);
                OnPropertyChanged(nameof(LightIntencity));
            }
        }

        public float LightDegreeAltitude
        {
            get => lightController.GetLightAngleDegreeAltitude();
            set
            {
                lightController.SetLightAngleDegreeAltitude(value);
                OnPropertyChanged(nameof(LightDegreeAltitude));
            }
        }


        public float LightDegreeAzimuth
        {
            get => lightController.GetLightAngleDegreeAzimuth();
            set
            {
                lightController.SetLightAngleDegreeAzimuth(value);
                OnPropertyChanged(nameof(LightDegreeAzimuth));
            }
        }

        /// <summary>
        /// The color is converted on every access: from Unity Color to ScreenColor on read, and
        /// back through value.Color on write.
        /// </summary>
        public ScreenColor LightColor
        {
            get => ScreenColor.FromUnityColor(lightController.GetLightColor());
            set
            {
                lightController.SetLightColor(value.Color);
                OnPropertyChanged(nameof(LightColor));
            }
        }

        /// <summary>
        /// After a reset the light values change behind the properties, so all four are announced
        /// at once and bindings read them again.
        /// </summary>
        private void LightControllerPropertyChanged()
        {
            OnPropertyChanged(nameof(LightColor));
            OnPropertyChanged(nameof(LightDegreeAltitude));
            OnPropertyChanged(nameof(LightDegreeAzimuth));
            OnPropertyChanged(nameof(LightIntencity));
        }

        /// <summary>
        /// This setter, like the other visibility setters below, raises a notification on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private bool captureButtonIsVisible = true;

        public bool CaptureButtonIsVisible
        {
            get => captureButtonIsVisible;
            set
            {
                captureButtonIsVisible = value;
                OnPropertyChanged(nameof(CaptureButtonIsVisible));
            }
        }

        private bool playAnimationButtonIsVisible = true;

        public bool PlayAnimationButtonIsVisible
        {
            get => playAnimationButtonIsVisible;
            set
            {
                playAnimationButtonIsVisible = value;
                OnPropertyChanged(nameof(PlayAnimationButtonIsVisible));
            }
        }

        /// <summary>
        /// This is computed, not stored: it is true only in 3D print mode while the export button
        /// is hidden. The Print3DExportButtonIsVisible setter raises its notification.
        /// </summary>
        public bool Print3DConfirmButtonIsVisible => IsPrint3D && !Print3DExportButtonIsVisible;

        private bool print3DExportButtonIsVisible = false;

        public bool Print3DExportButtonIsVisible
        {
            get => print3DExportButtonIsVisible;
            set
            {
                // The field is stored before the selection. When the Print3D enter branch of
                // OnPhotoBoothEditModeChanged checks this property, it already reads true and does
                // not assign it again.
                print3DExportButtonIsVisible = value;
                if (print3DExportButtonIsVisible){
                    SelectedModeListItem = Print3DMode;
                }
                OnPropertyChanged(nameof(Print3DConfirmButtonIsVisible));
                OnPropertyChanged(nameof(Print3DExportButtonIsVisible));
            }
        }

        /// <summary>
        /// This is true only while Export is the selected mode: OnEnterExportEditMode shows the
        /// composition and OnLeaveExportEditMode hides it.
        /// </summary>
        private bool avatarCompositionIsVisible = false;
        public bool AvatarCompositionIsVisible
        {
            get => avatarCompositionIsVisible;
            set
            {
                avatarCompositionIsVisible = value;
                OnPropertyChanged(nameof(AvatarCompositionIsVisible));
            }
        }

        /// <summary>
        /// A new palette is assigned on every entry to the window, so state held by the previous
        /// palette does not carry over.
        /// </summary>
        private ColorPaletteViewModel _colorPalette;
        public ColorPaletteViewModel ColorPalette {
            get {
                return _colorPalette;
            }
            set {
                _colorPalette = value;
                OnPropertyChanged(nameof(ColorPalette));
            }
        }

        /// <summary>
        /// Gray20 serves as the default background color and as the fixed background of both upload
        /// captures. UpdateBackGroundColor swaps it for Gray70 under the light scheme.
        /// </summary>
        private Color PredefinedColor { get { return Colors.Gray20; } }

        /// <summary>
        /// These are positions in the category lists below and in the BlendShapeCategories built
        /// from them. Category 0 is the ALL group and category 2 is the EYE group.
        /// JoyBlendShapeCategory_Joy = 4 counts Neutral, Fun, Sorrow, Angry and lands on
        /// Fcl_ALL_Joy. Reordering the definitions shifts what every one of these picks.
        /// </summary>
        public static readonly int JoyBlendShapeCategory = 0;
        public static readonly int EyeBlendShapeCategory = 2;

        public static readonly int JoyBlendShapeCategory_Joy = 4;
        /// <summary>
        /// These are positions inside the EYE group. In s_giselleBlendShapeCategoryDefList, 0 to 2
        /// are Fcl_EYE_Close, Fcl_EYE_Close_R and Fcl_EYE_Close_L, and 3 to 5 are Fcl_EYE_Joy,
        /// Fcl_EYE_Joy_R and Fcl_EYE_Joy_L.
        /// </summary>
        public static readonly int EyeBlendShapeCategory_Both = 0;
        public static readonly int EyeBlendShapeCategory_Right = 1;
        public static readonly int EyeBlendShapeCategory_Left = 2;
        public static readonly int EyeBlendShapeCategory_Joy = 3;
        public static readonly int EyeBlendShapeCategory_JoyRight = 4;
        public static readonly int EyeBlendShapeCategory_JoyLeft = 5;

        /// <summary>
        /// BuildReference uses this list for every avatar whose saved category is not Male. Each
        /// category becomes one BlendShapeCategory and each entry one
        /// ObservableFacialBlendShapeSetter, in this order, so the index constants above depend on
        /// it. Entries whose last argument is null carry no BlendShapeKey.
        /// </summary>
        public static readonly List<FacialBlendShapeCategoryDef> s_giselleBlendShapeCategoryDefList = new List<FacialBlendShapeCategoryDef>()
        {
            // ALLカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_ALL_Neutral", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Neutral", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Neutral)),
                    new FacialBlendShapeDef("Fcl_ALL_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Fun", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Fun)),
                    new FacialBlendShapeDef("Fcl_ALL_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Sorrow", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Sorrow)),
                    new FacialBlendShapeDef("Fcl_ALL_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Angry", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Angry)),
                    new FacialBlendShapeDef("Fcl_ALL_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Joy", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Joy)),
                    new FacialBlendShapeDef("Fcl_ALL_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Surprised", FacialBlendShapeType.Expression, new BlendShapeKey("Surprised")),
                }
            ),
            // BRWカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_BRW_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Fun", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Sorrow", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Angry", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Joy", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Surprised", FacialBlendShapeType.Expression, null),
                }
            ),
 
            // EYEカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_EYE_Close", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Close", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Blink)),
                    new FacialBlendShapeDef("Fcl_EYE_Close_R", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Close_R", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Blink_R)),
                    new FacialBlendShapeDef("Fcl_EYE_Close_L", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Close_L", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Blink_L)),
                    new FacialBlendShapeDef("Fcl_EYE_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Joy", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Joy_R", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Joy_R", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Joy_L", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Joy_L", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Fun", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Angry", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Sorrow", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Surprised", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Spread", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Spread", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Iris_Hide", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Iris_Hide", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Highlight_Hide", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Highlight_Hide", FacialBlendShapeType.Expression, null),
                }
            ),

            // MTHカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_MTH_Neutral", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Neutral", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Close", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Close", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Up", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Down", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Down", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Small", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Small", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Large", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Large", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_A", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_A", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.A)),
                    new FacialBlendShapeDef("Fcl_MTH_I", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_I", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.I)),
                    new FacialBlendShapeDef("Fcl_MTH_U", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_U", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.U)),
                    new FacialBlendShapeDef("Fcl_MTH_E", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_E", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.E)),
                    new FacialBlendShapeDef("Fcl_MTH_O", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_O", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.O)),
                    new FacialBlendShapeDef("Fcl_MTH_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Angry", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Fun", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Joy", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Sorrow", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Surprised", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_SkinFung", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_SkinFung", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_SkinFung_R", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_SkinFung_R", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_SkinFung_L", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_SkinFung_L", FacialBlendShapeType.Expression, null),
                }
            ),

            // HAカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_HA_Hide", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Hide", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung1", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung1", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung1_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung1_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung1_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung1_Low", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung2", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung2", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung2_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung2_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung2_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung2_Low", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung3", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung3", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung3_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung3_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung3_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung3_Low", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Short", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Short", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Short_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Short_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Short_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Short_Low", FacialBlendShapeType.Design, null),
                }
            ),
        };

        /// <summary>
        /// BuildReference uses this list for male avatars. It matches the other list except that
        /// its EYE group puts Fcl_EYE_Fun before the Joy entries, so positions 3 to 5 there hold
        /// Fcl_EYE_Fun, Fcl_EYE_Joy and Fcl_EYE_Joy_R, and its first MTH entry is named
        /// Fcl_MTH_Natural.
        /// </summary>
        public static readonly List<FacialBlendShapeCategoryDef> s_adamBlendShapeCategoryDefList = new List<FacialBlendShapeCategoryDef>()
        {
            // ALLカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_ALL_Neutral", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Neutral", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Neutral)),
                    new FacialBlendShapeDef("Fcl_ALL_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Fun", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Fun)),
                    new FacialBlendShapeDef("Fcl_ALL_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Sorrow", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Sorrow)),
                    new FacialBlendShapeDef("Fcl_ALL_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Angry", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Angry)),
                    new FacialBlendShapeDef("Fcl_ALL_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Joy", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Joy)),
                    new FacialBlendShapeDef("Fcl_ALL_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.ALL_Surprised", FacialBlendShapeType.Expression, new BlendShapeKey("Surprised")),
                }
            ),
            // BRWカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_BRW_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Fun", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Sorrow", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Angry", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Joy", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_BRW_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.BRW_Surprised", FacialBlendShapeType.Expression, null),
                }
            ),

            // EYEカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_EYE_Close", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Close", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Blink)),
                    new FacialBlendShapeDef("Fcl_EYE_Close_R", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Close_R", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Blink_R)),
                    new FacialBlendShapeDef("Fcl_EYE_Close_L", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Close_L", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.Blink_L)),
                    new FacialBlendShapeDef("Fcl_EYE_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Fun", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Joy", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Joy_R", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Joy_R", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Joy_L", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Joy_L", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Angry", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Sorrow", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Surprised", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Spread", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Spread", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Iris_Hide", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Iris_Hide", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_EYE_Highlight_Hide", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.EYE_Highlight_Hide", FacialBlendShapeType.Expression, null),
                }
            ),

            // MTHカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_MTH_Natural", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Neutral", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Close", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Close", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Up", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Down", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Down", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Small", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Small", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Large", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Large", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_A", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_A", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.A)),
                    new FacialBlendShapeDef("Fcl_MTH_I", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_I", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.I)),
                    new FacialBlendShapeDef("Fcl_MTH_U", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_U", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.U)),
                    new FacialBlendShapeDef("Fcl_MTH_E", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_E", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.E)),
                    new FacialBlendShapeDef("Fcl_MTH_O", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_O", FacialBlendShapeType.Expression, new BlendShapeKey(BlendShapePreset.O)),
                    new FacialBlendShapeDef("Fcl_MTH_Angry", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Angry", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Fun", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Fun", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Joy", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Joy", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Sorrow", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Sorrow", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_Surprised", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_Surprised", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_SkinFung", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_SkinFung", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_SkinFung_R", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_SkinFung_R", FacialBlendShapeType.Expression, null),
                    new FacialBlendShapeDef("Fcl_MTH_SkinFung_L", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MTH_SkinFung_L", FacialBlendShapeType.Expression, null),
                }
            ),

            // HAカテゴリ
            new FacialBlendShapeCategoryDef("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA",
                new FacialBlendShapeDef[]
                {
                    new FacialBlendShapeDef("Fcl_HA_Hide", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Hide", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung1", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung1", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung1_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung1_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung1_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung1_Low", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung2", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung2", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung2_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung2_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung2_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung2_Low", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung3", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung3", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung3_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung3_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Fung3_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Fung3_Low", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Short", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Short", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Short_Up", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Short_Up", FacialBlendShapeType.Design, null),
                    new FacialBlendShapeDef("Fcl_HA_Short_Low", "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HA_Short_Low", FacialBlendShapeType.Design, null),
                }
            ),
        };

        /// <summary>
        /// This is built from one of the two definition lists on the first BuildReference and kept
        /// afterwards; later builds only rebind each category to the new reference object. The
        /// blinker setup and StopBlink index into it, so it must be filled before
        /// OnEditorWindowModeEnter creates the blinker.
        /// </summary>
        private List<BlendShapeCategory> _blendShapeCategories;
        public List<BlendShapeCategory> BlendShapeCategories {
            get
            {
                return _blendShapeCategories;
            }
            set
            {
                this._blendShapeCategories = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// This static list is shared across instances, and PoseModeIndex is a position in it.
        /// </summary>
        public static readonly List<PoseModeListItem> PoseModeList = new List<PoseModeListItem>()
        {
            new PoseModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.FemaleAnimationMode"),
            new PoseModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MaleAnimationMode"),
            new PoseModeListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseMode"),
        };

        /// <summary>
        /// This is taken from the reference model on each entry. Export mode disables it to freeze
        /// the pose, and ExportQuadHair turns it off while its dialog is open.
        /// </summary>
        private Animator animator;
        /// <summary>
        /// The photo booth and avatar camera objects are looked up once and kept, so the camera's
        /// position and settings survive leaving and re-entering the window.
        /// </summary>
        private GameObject photoBoothCameraObject;
        private GameObject avatarCameraObject;
        private GameObject captureCameraObject;

        /// <summary>
        /// This is null until the first entry, where it copies the avatar camera's settings. Later
        /// entries keep the same camera, with whatever the user has changed.
        /// </summary>
        public Camera PhotoBoothCamera { get; private set; }
        private Camera avatarCamera;
        private Texture2D backgroundTexture;
        /// <summary>
        /// A blinker is added to the reference model on each entry and destroyed on leave, so blink
        /// calls in between reach only the current one.
        /// </summary>
        private BlendShapeBlinker blendShapeBlinker;

        /// <summary>
        /// This is replaced with the result of each preview rebuild in UpdateExportPreview. The
        /// initial Composition is only created when none exists yet.
        /// </summary>
        public AvatarComposition.Composition Composition { get; private set; }
        public GazeController GazeController { get; private set; }

        public CaptureSizeSetting CaptureSizeSetting { get; private set; }
        public PostEffectSettings PostEffectSettings { get; private set; }
        public UploadSettings UploadSettings { get; private set; }
        public WindViewModel WindViewModel { get; private set; }
        public PosesViewModel PosesViewModel { get; private set; }
        public HandPosesViewModel HandPosesViewModel { get; private set; }
        public AnimationsViewModel AnimationsViewModel { get; private set; }

        public Color defaultBackgroundColor {
            get {
                return PredefinedColor;
            }
        }

        public ExportSettings ExportSettings { get; private set; }
        public Print3D Print3D { get; private set; }

        /// <summary>
        /// Both lookups call GameObject.Find on every access, so the objects must exist in the
        /// scene under these paths. A missing object makes the GetComponent call throw a
        /// NullReferenceException.
        /// </summary>
        private PhotoBoothCoroutineExecutor PhotoBoothCoroutineExecutor => GameObject.Find("/PhotoBooth/PhotoBoothCoroutineExecutor").GetComponent<PhotoBoothCoroutineExecutor>();

        private VRoidStudioPUMAOptimizationPreviewAvatar PreviewAvatar => GameObject.Find("/PhotoBooth/PUMAOptimizationPreviewAvatar").GetComponent<VRoidStudioPUMAOptimizationPreviewAvatar>();

        /// <summary>
        /// This is set from outside. The export, preview and upload code call Start, Update and
        /// Finish on it without a null check, so it must be assigned before any of them run.
        /// </summary>
        private IProgressProvider _progressViewModel;
        public IProgressProvider Progress
        {
            get => _progressViewModel;
            set
            {
                _progressViewModel = value;
                OnPropertyChanged(nameof(Progress));
            }
        }

        /// <summary>
        /// This reads and writes the comic book flag inside PostEffectSettings, which is null
        /// before the first entry. Changing it reapplies the background at once.
        /// </summary>
        public bool EnableComicBook
        {
            get => PostEffectSettings.comicBookParam.Enable;
            set
            {
                PostEffectSettings.comicBookParam.Enable = value;
                BackgroundColorChanged();
                OnPropertyChanged(nameof(EnableComicBook));
            }
        }

        /// <summary>
        /// This is the handle of the single coroutine that waits for pointers to be released before
        /// rebuilding the export preview. It is non-null while one is pending.
        /// </summary>
        private Coroutine waitForPointerUpAndUpdateExportPreview;

        public Tool CurrentTool;

        /// <summary>
        /// Order matters. The reference model must exist before the gaze, blinker and pose view
        /// models attach to it, and BlendShapeCategories are filled by BuildReference, called
        /// through EnsureReference, before the blinker reads them.
        /// </summary>
        public void OnEditorWindowModeEnter()
        {
            OnUpdateLanguage();
            // A handle left over from a previous session would make the
            // OptimizationParameterUpdated handler believe a coroutine is still pending and skip
            // the rebuild, so it is cleared on entry.
            waitForPointerUpAndUpdateExportPreview = null;

            // The export settings and their handlers are created only once. Later entries reuse
            // them and refresh the mesh pairs instead, so the handlers are never subscribed twice.
            if (ExportSettings == null)
            {
                ExportSettings = new ExportSettings(this);
                // The preview avatar receives the mesh reduction object once, when the settings
                // are created, and later entries keep the same pairing.
                PreviewAvatar.SetMeshReduction(ExportSettings.MeshReduction);
                ExportSettings.PropertyChanged += (sender, args) =>
                {
                    // Any property change on the export settings rebuilds the preview immediately,
                    // with the default message chosen in UpdateExportPreview.
                    UpdateExportPreview();
                };
                // Rebuilding the preview is postponed until every pointer is released, and only
                // one waiting coroutine exists at a time, so dragging a slider rebuilds once
                // instead of on every step.
                ExportSettings.MeshReduction.OptimizationParameterUpdated += () =>
                {
                    PreviewAvatar.SwitchToMeshReductionModel();
                    if (waitForPointerUpAndUpdateExportPreview != null)
                    {
                        return;
                    }
                    waitForPointerUpAndUpdateExportPreview = PhotoBoothCoroutineExecutor.StartCoroutine(WaitForPointerUpAndUpdateExportPreview());
                };
            }
            else
            {
                ExportSettings.MeshReduction.GetMashPairs();
            }

            if (avatarCameraObject == null)
            {
                // The avatar camera is found by name once and kept. Its position, its rotation and
                // its NormalLayerCamera child seed the photo booth camera.
                avatarCameraObject = GameObject.Find("AvatarMultipleRenderTextureCamera").gameObject;
            }

            // The photo booth camera starts from the avatar camera's position, rotation and
            // settings the first time only. Later entries keep the user's camera.
            if (photoBoothCameraObject == null)
            {
                photoBoothCameraObject = GameObject.Find("/PhotoBooth").transform.Find("PhotoBoothCamera").gameObject;
                photoBoothCameraObject.transform.position = avatarCameraObject.transform.position;
                photoBoothCameraObject.transform.rotation = avatarCameraObject.transform.rotation;
                // The eye dropper component is added only when it is absent, so repeated setups
                // never stack a second one.
                if (!photoBoothCameraObject.GetComponent<EyeDropperControl>())
                {
                    photoBoothCameraObject.AddComponent<EyeDropperControl>();
                }
            }

            if (PhotoBoothCamera == null)
            {
                avatarCamera = avatarCameraObject.transform.Find("TemplateCameraGroup/NormalLayerCamera").GetComponent<Camera>();
                PhotoBoothCamera = photoBoothCameraObject.GetComponent<Camera>();
                // Camera.CopyFrom copies the avatar's normal layer camera settings, including its
                // transform, onto the photo booth camera.
                PhotoBoothCamera.CopyFrom(avatarCamera);
                PostEffectSettings = new PostEffectSettings(PhotoBoothCamera);
                // PostEffectSettings must exist before CurrentColor is assigned, because the
                // setter's call to BackgroundColorChanged reads EnableComicBook from it.
                CurrentColor = ScreenColor.FromUnityColor(defaultBackgroundColor);
                OnPropertyChanged(nameof(PhotoBoothCamera));
                OnPropertyChanged(nameof(PostEffectSettings));
            }

            var reference = EnsureReference();
            // A fresh animator reference is needed on every entry, because leaving destroys the
            // reference model the old one belonged to.
            animator = reference.GetComponent<Animator>();
            photoBoothCameraObject.SetActive(true);

            if (Composition == null)
            {
                Composition = new AvatarComposition.Composition();
                OnPropertyChanged(nameof(Composition));
            }

            // A new GazeController and a new blinker are added on every entry. Leaving destroys
            // both, so each entry has exactly one of each.
            GazeController = reference.AddComponent<GazeController>();
            GazeController.Initialize(PhotoBoothCamera.transform);
            GazeController.UpdateExcursion(new EyeExcursionParameters());
            // The offsets and look-at flag kept from earlier sessions are pushed straight into the
            // new controller. The property setters are bypassed because they would drop these
            // values while IsSelectedMode is false or the value is unchanged.
            GazeController.SetLeftEyeGazeOffset(leftEyeGazeOffset.x, leftEyeGazeOffset.y);
            GazeController.SetRightEyeGazeOffset(rightEyeGazeOffset.x, rightEyeGazeOffset.y);
            GazeController.SetLookAtCamera(IsLookAtCameraOn);
            // Cleared so UI bindings firing during setup cannot change blink or gaze until the
            // user selects a mode.
            IsSelectedMode = false;

            // Each entry gets a new light controller. ResetLighting uses a null-conditional call
            // because this field is null before the first entry.
            lightController = new LightController();

            blendShapeBlinker = reference.AddComponent<BlendShapeBlinker>();
            // Worked through the constants, the blinker receives
            // BlendShapeCategories[2].BlendShapeSet, which is the EYE group, and
            // BlendShapeCategories[0].BlendShapeSet[4], which is the Fcl_ALL_Joy setter of the ALL
            // group.
            blendShapeBlinker.Init(BlendShapeCategories[EyeBlendShapeCategory].BlendShapeSet,
                BlendShapeCategories[JoyBlendShapeCategory].BlendShapeSet[JoyBlendShapeCategory_Joy],
                reference);
            // The stored auto blink choice is applied to the new blinker, which is played or
            // stopped right away.
            AutoBlinkChanged();

            if (PosesViewModel == null)
            {
                PosesViewModel = new PosesViewModel(reference, Resources);
            }

            if (HandPosesViewModel == null)
            {
                HandPosesViewModel = new HandPosesViewModel(reference, Resources);
            }

            // Male avatars start in pose mode index 1, and all others in index 0. This is decided
            // only the first time the view model is created.
            if (AnimationsViewModel == null)
            {
                // The saved category is a string compared with the enum name, so any value other
                // than the Male name takes the female path.
                if (SavingManager.Instance.VRoidFileMetaData.avatarCategory == SavingManager.AvatarCategory.Male.ToString())
                {
                    AnimationsViewModel = new AnimationsViewModel(reference, SavingManager.AvatarCategory.Male, Resources);
                    // Assigning through the setter forwards the mode at once. The pose and hand
                    // pose view models it reaches were created just above.
                    PoseModeIndex = 1;
                }
                else
                {
                    AnimationsViewModel = new AnimationsViewModel(reference, SavingManager.AvatarCategory.Female, Resources);
                    PoseModeIndex = 0;
                }
            }

            if (WindViewModel == null)
            {
                WindViewModel = new WindViewModel(reference);
            }
            // The updater is re-enabled on every entry, because OnEditorWindowModeLeave disables
            // it.
            WindViewModel.EnableUpdater();

            // This is called explicitly because the PoseModeIndex setter only ran on the first
            // entry. Later entries still need the current mode forwarded to view models that are
            // now bound to a new reference model.
            OnPoseModeIndexChanged((PoseMode)PoseModeIndex);
            OnPropertyChanged(nameof(GazeController));

            // Re-entering while in Export or Print3D rebuilds the preview and runs the enter logic
            // again, because leaving reset the reduction state.
            if (SelectedModeListItem.EditMode == EditMode.Export || SelectedModeListItem.EditMode == EditMode.Print3D)
            {
                // The preview rebuild starts before the enter handlers below run, and it uses the
                // generic loading text instead of the message chosen by material reduction mode.
                UpdateExportPreview(MilaBex.UI.Messages.Messages.Current.Common.Loading);
            }

            if (SelectedModeListItem.EditMode == EditMode.Export)
            {
                ExportSettings.MeshReduction.Reset(true);
                OnEnterExportEditMode();
            }

            if (SelectedModeListItem.EditMode == EditMode.Print3D)
            {
                ExportSettings.MeshReduction.Reset(true);
                OnEnterPrint3DEditMode();
            }

            // This undoes the lock that SelectUploadMode places on the capture size.
            CaptureSizeSetting.Interactable = true;
            // From here on, Update does its per-frame work.
            IsActive = true;
            ColorPalette = new ColorPaletteViewModel(Resources);
            // This runs last, so the background color, which is set to Gray20 on the first entry,
            // matches the current color scheme.
            UpdateBackGroundColor();
        }

        /// <summary>
        /// The default background gray is swapped for the counterpart of the current color scheme.
        /// A custom color is left as is.
        /// </summary>
        private void UpdateBackGroundColor()
        {
            var darkColor = Colors.Gray20;
            var lightColor = Colors.Gray70;
            // Only the exact gray of the other scheme is replaced. Under the light scheme a Gray20
            // background becomes Gray70, and after switching back to dark, Gray70 turns into
            // Gray20 on the next entry.
            switch (ColorSet.Scheme)
            {
                case ColorScheme.Dark:
                    if (CurrentColor.Color == lightColor)
                    {
                        CurrentColor = ScreenColor.FromUnityColor(darkColor);
                    }
                    break;
                case ColorScheme.Light:
                    if (CurrentColor.Color == darkColor)
                    {
                        CurrentColor = ScreenColor.FromUnityColor(lightColor);
                    }
                    break;
                default:
                    Debug.LogWarning(string.Format("Unknown ColorScheme: {0}", ColorSet.Scheme));
                    break;
            }
        }

        /// <summary>
        /// The field is cleared in finally, so stopping the coroutine also allows a new one to
        /// start.
        /// </summary>
        private IEnumerator WaitForPointerUpAndUpdateExportPreview()
        {
            try
            {
                // WaitWhile checks the condition once per frame, so the rebuild starts on the
                // first frame with no mouse button 0, 1 or 2 held and no touch active.
                yield return new WaitWhile(() =>
                    Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2) || Input.touchCount > 0);
                // meshChanged is true because this path only runs after a mesh reduction parameter
                // has changed.
                UpdateExportPreview(meshChanged: true);
            }
            finally
            {
                waitForPointerUpAndUpdateExportPreview = null;
            }
        }

        /// <summary>
        /// Without a message, the loading text is used when material reduction is off, and the 3D
        /// print processing text otherwise. Returns with no action until the export settings exist.
        /// </summary>
        private void UpdateExportPreview(string message = null, bool meshChanged = false)
        {
            if (ExportSettings == null)
            {
                return;
            }

            // Worked case: with material reduction set to None, the loading text appears. With any
            // other mode, such as the High mode that Print3D forces, the 3D print processing text
            // appears.
            if (message == null)
            {
                if (ExportSettings.CurrentMaterialReductionMode == MaterialReductionMode.None)
                {
                    message = MilaBex.UI.Messages.Messages.Current.Common.Loading;
                }
                else
                {
                    message = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Processing3DPrint;
                }
            }

            // Both the success callback and the failure callback finish the task handle returned
            // by Start, so the progress display closes either way.
            var task = Progress.Start(message, true);
            PreviewAvatar.UpdatePreviewOptimization(
                V1PhotoBooth,
                ExportSettings.CurrentMaterialReductionMode,
                ExportSettings.CurrentAtlasResolution,
                meshChanged,
                composition =>
                {
                    Composition = composition;
                    OnPropertyChanged(nameof(Composition));
                    Progress.Finish(task);
                    // The whole-reduction model is shown again after each rebuild, which undoes
                    // the switch to the mesh-reduction model made when a parameter changed.
                    PreviewAvatar.SwitchToWholeReductionModel();
                    // In Print3D the controller visibility and gaze offsets are restored after the
                    // preview rebuild. The offsets only apply while IsSelectedMode is true.
                    if (Print3D.IsPrint3D)
                    {
                        PosesViewModel.IsVisibleController = Print3D.LocalCacheVisibleController;
                        LeftEyeGazeOffset = Print3D.GlobalCacheLeftEyeGazeOffset;
                        RightEyeGazeOffset = Print3D.GlobalCacheRightEyeGazeOffset;
                    }
                },
                () =>
                {
                    Progress.Finish(task);
                },
                progress =>
                {
                    Progress.Update(task, progress);
                });
        }

        /// <summary>
        /// Leaving resets to the first list mode. Animation playback is turned back on so the
        /// editor resumes with a moving model.
        /// </summary>
        public void OnEditorWindowModeLeave()
        {
            // This is cleared first, so Update stops touching the Print3D preview while the window
            // is torn down.
            IsActive = false;
            WindViewModel.DisableUpdater();
            PosesViewModel.OnEditorWindowModeLeave();
            AnimationsViewModel.OnEditorWindowModeLeave();

            // Selecting ModeList[0] runs OnLeaveExportEditMode through the setter, which saves and
            // resets the reductions before the reduction reference is cleared.
            if (SelectedModeListItem.EditMode == EditMode.Export)
            {
                SelectedModeListItem = ModeList[0];
                ExportSettings.MeshReduction.ClearReference();
            }

            // Print3D is left by calling the handler directly, because the 3D print flag can be
            // set while the selection is an ordinary Print3D list entry, which the setter would
            // not treat as leaving Print3D.
            if (IsPrint3D)
            {
                OnLeavePrint3DEditMode();
                ExportSettings.MeshReduction.ClearReference();
            }

            // The capture flags are cleared, so after the next entry the capture button saves to a
            // file again.
            UploadSettings.IsEnableFullBodyImageCapturing = false;
            UploadSettings.IsEnablePortraitImageCapturing = false;

            // The pending preview coroutine is stopped, because it would otherwise touch the
            // preview after Cleanup.
            if (waitForPointerUpAndUpdateExportPreview != null)
            {
                PhotoBoothCoroutineExecutor.StopCoroutine(waitForPointerUpAndUpdateExportPreview);
            }
            waitForPointerUpAndUpdateExportPreview = null;

            // The order matters. ShowPUMAModel resets the layer of the reference model and hides
            // the preview before ClearReference destroys that model.
            PreviewAvatar.Cleanup();
            ShowPUMAModel();
            ClearReference();
            photoBoothCameraObject.SetActive(false);

            // Object.Destroy only removes the components at the end of the frame, so ForceReset
            // still runs on a live GazeController. The next entry adds fresh components.
            UnityEngine.Object.Destroy(blendShapeBlinker);
            GazeController?.ForceReset();
            UnityEngine.Object.Destroy(GazeController);
            OnPropertyChanged(nameof(GazeController));

            // The flag is cleared here, but the SelectedModeListItem assignment that follows sets
            // it again, so it stays true until the next entry clears it.
            IsSelectedMode = false;
            SelectedModeListItem = ModeList[0];

            if (!AnimationsViewModel.IsAnimationPlaying)
            {
                AnimationsViewModel.TogglePlayAnimation();
            }
        }

        /// <summary>
        /// Unlike ResetLightSetting, this raises no change notifications for the light properties
        /// and does nothing when no controller exists yet.
        /// </summary>
        public void ResetLighting()
        {
            lightController?.Reset();
        }

        private void OnPoseModeIndexChanged(PoseMode mode)
        {
            // The play animation button is hidden in manual pose mode and shown for the other pose
            // modes.
            this.PlayAnimationButtonIsVisible = (mode != PoseMode.ManualPose);
            this.AnimationsViewModel.OnPoseModeIndexChanged(mode);
            this.HandPosesViewModel.OnPoseModeIndexChanged(mode);
            this.PosesViewModel.OnPoseModeIndexChanged(mode);
        }

        /// <summary>
        /// Only body and hand poses are reset; the animation view model and the pose mode stay as
        /// they are.
        /// </summary>
        public void ResetPose()
        {
            this.PosesViewModel.Reset();
            this.HandPosesViewModel.Reset();
        }

        /// <summary>
        /// The old mode's leave logic runs before the new mode's enter logic. The Print3D branches
        /// map the other mode onto the matching Print3D list entry, and this reassigns
        /// SelectedModeListItem recursively.
        /// </summary>
        private void OnPhotoBoothEditModeChanged(EditMode oldMode, EditMode newMode)
        {
            // SelectedModeListItem already holds the new item when this runs, so handlers that
            // read it see the target mode, not the one being left.
            switch (oldMode)
            {
                case EditMode.Export:
                    OnLeaveExportEditMode();
                    break;
                case EditMode.Upload:
                    OnLeaveUploadEditMode();
                    break;
                case EditMode.Print3D:
                    // Leaving Print3D for Expression, Pose or Wind reselects the equivalent entry
                    // from the Print3D list. The recursive set finds the mode unchanged and stops.
                    if (newMode != EditMode.Print3D) {
                        EditModeListItem selectedModeListItem;
                        // Setting the export button to false skips its setter's selection branch,
                        // so hiding it here causes no further mode change.
                        if (Print3DExportButtonIsVisible) {
                            Print3DExportButtonIsVisible = false;
                        }
                        // The play button only comes back if the pose controller was hidden before
                        // Print3D was entered. With the controller shown, the button stays hidden.
                        if (!PlayAnimationButtonIsVisible && !Print3D.LocalCacheVisibleController) {
                            PlayAnimationButtonIsVisible = true;
                        }
                        // Worked case: leaving Print3DMode for the photo booth Pose item selects
                        // Print3DModeList[1]. The setter sees Pose on both sides, stores the
                        // Print3D item and stops.
                        switch (newMode)
                        {
                            case EditMode.Expression:
                                selectedModeListItem = Print3DModeList[0];
                                break;
                            case EditMode.Pose:
                                selectedModeListItem = Print3DModeList[1];
                                break;
                            case EditMode.Wind:
                                selectedModeListItem = Print3DModeList[2];
                                break;
                            default:
                                // Modes without a Print3D entry keep the item the setter has
                                // already stored, so this reassignment only marks a mode as
                                // selected.
                                selectedModeListItem = SelectedModeListItem;
                                break;
                        }
                        SelectedModeListItem = selectedModeListItem;
                    }
                    break;
                case EditMode.Expression:
                case EditMode.Background:
                case EditMode.Pose:
                case EditMode.Light:
                case EditMode.CaptureSize:
                case EditMode.PostEffect:
                case EditMode.Wind:
                    break;
                // This logs for any EditMode not named in the cases above, and the enter switch
                // below still runs.
                default:
                    Debug.LogError("Unknown PhotoBoothEditMode");
                    break;
            }

            switch (newMode)
            {
                case EditMode.Export:
                    OnEnterExportEditMode();
                    break;
                case EditMode.Pose:
                    // Pose mode previews the animation on the current reference model, which must
                    // already be built.
                    AnimationsViewModel.PreviewAnimation(umaGameObject); 
                    break;
                case EditMode.Upload:
                    OnEnterUploadEditMode();
                    break;
                case EditMode.Print3D:
                    // On entering Print3D, the mode the user came from is remembered, so returning
                    // from the export step can restore it.
                    if (oldMode != EditMode.Print3D) {
                        EditModeListItem selectedModeListItem;
                        // Worked trace: setting the export button to true makes its setter assign
                        // Print3DMode. The field already holds Print3DMode, so that inner
                        // assignment runs no handler and only the button notifications fire.
                        if (!Print3DExportButtonIsVisible) {
                            Print3DExportButtonIsVisible = true;
                        }
                        if (PlayAnimationButtonIsVisible) {
                            PlayAnimationButtonIsVisible = false;
                        }
                        // The mode being left is mapped to its Print3D list entry. For example,
                        // leaving the photo booth Wind item stores Print3DModeList[2], which
                        // SwitchPrint3DStep selects when it steps back.
                        switch (oldMode)
                        {
                            case EditMode.Expression:
                                selectedModeListItem = Print3DModeList[0];
                                break;
                            case EditMode.Pose:
                                selectedModeListItem = Print3DModeList[1];
                                break;
                            case EditMode.Wind:
                                selectedModeListItem = Print3DModeList[2];
                                break;
                            default:
                                // For modes outside the Print3D list this stores the current item,
                                // which is Print3DMode itself at this point.
                                selectedModeListItem = SelectedModeListItem;
                                break;
                        }
                        Print3D.LocalCacheSelectedModeListItem = selectedModeListItem;
                    }
                    break;
                case EditMode.Expression:
                case EditMode.Background:
                case EditMode.Light:
                case EditMode.CaptureSize:
                case EditMode.PostEffect:
                case EditMode.Wind:
                    break;
                default:
                    Debug.LogError("Unknown PhotoBoothEditMode");
                    break;
            }
        }

        private void OnEnterUploadEditMode()
        {
            // Entering Upload hides the capture and play buttons and resets the capture size to
            // its first entry.
            this.CaptureButtonIsVisible = false;
            this.PlayAnimationButtonIsVisible = false;

            this.CaptureSizeSetting.SelectedIndex = 0;
        }

        private void OnLeaveUploadEditMode()
        {
            // Clearing both flags means a later Capture call writes a file, unless a capture start
            // method sets a flag again afterwards.
            this.CaptureButtonIsVisible = true;
            this.PlayAnimationButtonIsVisible = true;

            UploadSettings.IsEnableFullBodyImageCapturing = false;
            UploadSettings.IsEnablePortraitImageCapturing = false;
        }

        /// <summary>
        /// The saved reduction settings are written before the reset, so re-entering Export can
        /// load them back.
        /// </summary>
        private void OnLeaveExportEditMode()
        {
            // The animator is re-enabled because OnEnterExportEditMode froze the pose by disabling
            // it.
            this.animator.enabled = true;

            this.ShowPUMAModel();

            // Reversing SaveSettings and Reset would store the reset values, and the next Export
            // entry would load those instead of the user's values.
            ExportSettings.hairBoneReduction.SaveSettings();
            ExportSettings.hairBoneReduction.Reset();
            
            ExportSettings.MeshReduction.SaveSettings();
            ExportSettings.MeshReduction.Reset(true);

            // The pose controller is shown again only if entering Export hid it.
            if (_isPoseControllerEnabled)
            {
                this.PosesViewModel.IsVisibleController = true;
                _isPoseControllerEnabled = false;
            }
            
            // Button and composition visibility are restored unconditionally, whatever state
            // Export was entered from.
            this.PlayAnimationButtonIsVisible = true;
            this.AvatarCompositionIsVisible = false;
            
            this.CaptureButtonIsVisible = true;
        } 

        private void OnEnterExportEditMode()
        {
            // _isPoseControllerEnabled records whether the controller was showing. A controller
            // that was already hidden stays hidden after Export, because the flag stays false.
            if (PosesViewModel.IsVisibleController)
            {
                _isPoseControllerEnabled = true;
                PosesViewModel.IsVisibleController = false;
            }

            // The live model moves to the export layer and the preview is shown before the saved
            // reductions are loaded.
            ShowExportModel();
            
            this.ExportSettings.hairBoneReduction.LoadSettings();
            this.ExportSettings.MeshReduction.LoadSettings();
            this.PlayAnimationButtonIsVisible = false;

            this.CaptureButtonIsVisible = false;
            this.AvatarCompositionIsVisible = true;
            // Disabling the animator holds the model in its current pose for as long as Export
            // stays selected.
            this.animator.enabled = false;

            this.CaptureSizeSetting.SelectedIndex = 0;
        }

        private void OnLeavePrint3DEditMode()
        {
            this.ShowPUMAModel();

            // Unlike leaving Export, the reductions are reset here without being saved, so the
            // reduction values used for 3D print are discarded.
            ExportSettings.hairBoneReduction.Reset();
            ExportSettings.MeshReduction.Reset(true);
            // The material reduction mode from before Print3D is restored. Print3D forces High,
            // and this must come before the IsPrint3D flag is cleared.
            ExportSettings.SetMaterialReductionMode(Print3D.OldMaterialReductionMode);
            // This undoes the hair cross-section setting that OnEnterPrint3DEditMode turned on.
            ExportSettings.MeshReduction.HairCrossSection = false;
            // The wind updater is disabled and then enabled again so it restarts on the switched
            // model.
            this.WindViewModel.DisableUpdater();
            this.WindViewModel.EnableUpdater();

            // Clearing the flag switches ModeList back to PhotoboothModeList and stops the
            // per-frame Print3D sync in Update.
            Print3D.IsPrint3D = false;
            // The blinker is restarted directly. The IsAutoBlink assignment below only changes it
            // again if a mode is selected and the cached value differs from the current one.
            blendShapeBlinker.Play();
            // The blink and look-at modes cached on entry are restored. Both setters only apply
            // while IsSelectedMode is true.
            IsAutoBlink = Print3D.GlobalCacheAutoBlinkMode;
            IsLookAtCameraOn = Print3D.GlobalCacheLookAtCameraMode;

            PlayAnimationButtonIsVisible = true;
            CaptureButtonIsVisible = true;
            // Setting false here selects nothing, since only true makes the setter select
            // Print3DMode.
            Print3DExportButtonIsVisible = false;

            // The Print3D models are large, so a collection and an asset unload release them right
            // away.
            GC.Collect();
            UnityEngine.Resources.UnloadUnusedAssets();
        }

        private void OnEnterPrint3DEditMode()
        {
            this.CaptureButtonIsVisible = false;

            this.Print3D.InitExportButton();

            // The pose controller's visibility is remembered before it is hidden.
            // UpdateExportPreview and SwitchPrint3DStep restore the remembered value later.
            Print3D.LocalCacheVisibleController = this.PosesViewModel.IsVisibleController;
            this.PosesViewModel.IsVisibleController = false;

            this.ExportSettings.hairBoneReduction.Reset();
            this.ExportSettings.MeshReduction.Reset(true);
            // The state cached here is what OnLeavePrint3DEditMode restores. It must be read
            // before IsPrint3D and the material mode change.
            Print3D.OldMaterialReductionMode = this.ExportSettings.CurrentMaterialReductionMode;
            Print3D.GlobalCacheAutoBlinkMode = IsAutoBlink;
            Print3D.GlobalCacheLookAtCameraMode = IsLookAtCameraOn;
            Print3D.GlobalCacheLeftEyeGazeOffset = leftEyeGazeOffset;
            Print3D.GlobalCacheRightEyeGazeOffset = rightEyeGazeOffset;
            

            // Setting the flag switches ModeList to Print3DModeList. It also makes
            // UpdateExportPreview pick the 3D print message and restore the cached state after
            // each rebuild.
            Print3D.IsPrint3D = true;
            ExportSettings.SetMaterialReductionMode(MaterialReductionMode.High);
            ExportSettings.MeshReduction.HairCrossSection = true;
            this.WindViewModel.DisableUpdater();
            this.WindViewModel.EnableUpdater();

            this.ShowExportModel();

            // The recursive set runs the Print3D enter branch, which shows the export button and
            // hides the play button.
            SelectedModeListItem = Print3DModeList[0];

            GC.Collect();
            UnityEngine.Resources.UnloadUnusedAssets();
            // The capture size is reset to its first entry, as the Export and Upload enter
            // handlers also do.
            CaptureSizeSetting.SelectedIndex = 0;
        }
        /// <summary>
        /// The layer switch hides the live model from the normal cameras while the preview model is
        /// shown.
        /// </summary>
        private void ShowExportModel()
        {
            // The null check covers a window that is set up or torn down without a reference
            // model; the preview is shown or hidden either way.
            if (umaGameObject != null) {
                LayerUtil.SetLayerRecursive(umaGameObject, LayerUtil.Layers.Export);
            }
            PreviewAvatar.ShowModel();
        }

        private void ShowPUMAModel()
        {
            if (umaGameObject != null) {
                LayerUtil.SetLayerRecursive(umaGameObject, LayerUtil.Layers.Default);
            }
            PreviewAvatar.HideModel();
        }

        /// <summary>
        /// This requires a controller, and it announces all four light properties after the reset.
        /// </summary>
        public void ResetLightSetting()
        {
            lightController.Reset();
            LightControllerPropertyChanged();
        }

        /// <summary>
        /// Upload capture flags take priority over saving to a file. Only one flag is expected to
        /// be set at a time, and the full body flag is checked first.
        /// </summary>
        public void Capture()
        {
            if (UploadSettings.IsEnableFullBodyImageCapturing)
            {
                CaptureAsFullBodyImage();
                return;
            }

            if (UploadSettings.IsEnablePortraitImageCapturing)
            {
                CaptureAsPortraitImage();
                return;
            }

            CaputreAsFile();
        }

        /// <summary>
        /// The file dialog completes off the Unity thread, so the capture and the PNG write are
        /// posted back to the context captured here. A cancelled dialog returns an empty path and
        /// writes nothing.
        /// </summary>
        private void CaputreAsFile()
        {
            // SynchronizationContext.Current is captured on the calling thread, so this must run
            // on a thread that has a context. Otherwise the Post call below throws a
            // NullReferenceException.
            var synchronizationContext = SynchronizationContext.Current;
            FileDialogUtil.SaveFilePanel(MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Capture, null, null, new[] { new FileDialogUtil.ExtensionFilter("png") })
                .ContinueWith((task) =>
                {
                    // task.Result rethrows a faulted dialog task inside the continuation, where
                    // nothing observes it. In that case nothing is posted and no file is written.
                    var exportPath = task.Result;
                    synchronizationContext.Post(_ =>
                    {
                        if (string.IsNullOrEmpty(exportPath))
                        {
                            return;
                        }
                        // WriteAllBytes creates the file at the chosen path or overwrites it.
                        System.IO.File.WriteAllBytes(exportPath, CaptureImage().EncodeToPNG());
                        return;
                    }, null);
                });
        }

        /// <summary>
        /// The capture uses the fixed gray background instead of the user's color and restores the
        /// old color afterwards. The full body shot comes first, then the portrait if none exists
        /// yet. With a portrait already present, it goes straight back to upload mode.
        /// </summary>
        private void CaptureAsFullBodyImage()
        {
            // The camera color is set directly rather than through CurrentColor. The stored color
            // and the comic book override stay untouched and take effect again once the old camera
            // color is restored.
            var prevColor = PhotoBoothCamera.backgroundColor;
            PhotoBoothCamera.backgroundColor = PredefinedColor;
            UploadSettings.FullBodyImage = CaptureImage();
            UploadSettings.IsEnableFullBodyImageCapturing = false;
            PhotoBoothCamera.backgroundColor = prevColor;

            if (UploadSettings.PortraitImage == null)
            {
                this.StartPortraitImageCaputuring();
                return;
            }

            // Selecting UploadMode runs OnEnterUploadEditMode, which hides the capture button
            // again.
            SelectedModeListItem = UploadMode;
        }

        /// <summary>
        /// The portrait is the last capture step and always returns to upload mode.
        /// </summary>
        private void CaptureAsPortraitImage()
        {
            var prevColor = PhotoBoothCamera.backgroundColor;
            PhotoBoothCamera.backgroundColor = PredefinedColor;
            UploadSettings.PortraitImage = CaptureImage();
            UploadSettings.IsEnablePortraitImageCapturing = false;
            PhotoBoothCamera.backgroundColor = prevColor;
            SelectedModeListItem = UploadMode;
        }

        private Texture2D CaptureImage()
        {
            // A new capture sequence object, given this view model, is created for every capture.
            var performCaptureSequence = new PerformCaptureSequence(this);
            return performCaptureSequence.Perform();
        }

        public void ResetMeshReduction()
        {
            ExportSettings.MeshReduction.Reset(true);

            ExportSettings.hairBoneReduction.UpdateBone();

            LayerUtil.SetLayerRecursive(ExportSettings.MeshReduction.EnsureReference(), LayerUtil.Layers.Default);
           
            // meshChanged is true because the reset above changed the mesh that the preview is
            // built from.
            UpdateExportPreview(meshChanged: true);
        }

        public void Export()
        {
            // The VRM settings dialog receives OnVRMSettingChanged as its callback. That callback
            // then asks for a save path and runs the export with the metadata it receives.
            V1PhotoBooth.GlobalBus.DialogProvider.Show(new VRMExportSettingsDialogViewModel(Resources, V1PhotoBooth.GetOriginalContext().ActiveModel.AppState.Vrm0Export, OnVRMSettingChanged));
        }

        /// <summary>
        /// The animator is stopped while the dialog is open and restored afterwards. The reduction
        /// settings are saved and reset, then loaded again in finally, and the optimization update
        /// event rebuilds the preview. A cancelled dialog returns through this same path.
        /// </summary>
        public void ExportQuadHair()
        {
            var synchronizationContext = SynchronizationContext.Current;
            var messages = MilaBex.UI.Messages.Messages.Current;
            // The animator's state is remembered, so it can be restored whether or not a path is
            // chosen.
            var tempAnimatorEnabled = animator.enabled;
            animator.enabled = false;

            FileDialogUtil.SaveFilePanel(messages.Common.Export, null, "Hair", new[] { new FileDialogUtil.ExtensionFilter("obj") }).
                ContinueWith(task =>
                {
                    var exportPath = task.Result;
                    synchronizationContext.Post(_ =>
                    {
                        ExportSettings.hairBoneReduction.SaveSettings();
                        ExportSettings.hairBoneReduction.Reset();
                        ExportSettings.MeshReduction.SaveSettings();
                        ExportSettings.MeshReduction.Reset(true);

                        try
                        {
                            animator.enabled = tempAnimatorEnabled;

                            if (string.IsNullOrEmpty(exportPath))
                            {
                                return;
                            }

                            // The unreduced hair meshes, written as one OBJ.
                            var hair = new VRoidStudio.Geometry.Mesh();
                            foreach (var mesh in ExportSettings.MeshReduction.HairMeshes)
                            {
                                hair.AddMesh(VRoidStudio.Geometry.Mesh.FromUnityMesh(mesh));
                            }
                            // WriteAllText overwrites any existing file, and DumpObj returns the
                            // whole OBJ text as one string before anything is written.
                            System.IO.File.WriteAllText(exportPath, hair.DumpObj());
                        }
                        finally
                        {
                            ExportSettings.hairBoneReduction.LoadSettings();
                            ExportSettings.MeshReduction.LoadSettings();

                            // This raises the event subscribed in OnEditorWindowModeEnter, which
                            // switches to the mesh-reduction model and schedules one preview
                            // rebuild for when all pointers are released.
                            ExportSettings.MeshReduction.TriggerOptimizationParameterUpdated();
                        }
                    }, null);
                });
        }

        public void ExportPrint3D()
        {
            // 3D print export skips the VRM settings dialog and uses fresh metadata. ExportVRM
            // then overwrites the title and author for print data.
            OnVRMSettingChanged(new VRM.glTF_VRM_Meta());
        }

        private void OnVRMSettingChanged(glTF_VRM_Meta meta)
        {
            var messages = MilaBex.UI.Messages.Messages.Current;
            // The current avatar id becomes the suggested file name in the save dialog.
            var avatarId = SavingManager.Instance.PathInfo.AvatarId;
            // Temporary avatar ids that are not sample ids are replaced with a fixed default file
            // name in the save dialog.
            if (SavingManager.Instance.PathInfo.IsTemporaryAvatarId && !SavingManager.Instance.PathInfo.IsSampleAvatarId)
            {
                avatarId = "VRoid";
            }
            var synchronizationContext = SynchronizationContext.Current;
            // The extension follows the static Print3D flag, so the same dialog saves a "fvp" file
            // in 3D print mode and a "vrm" file otherwise.
            var ext = VRoidStudio.PhotoBooth.Print3D.IsPrint3D ? "fvp" : "vrm";
            FileDialogUtil.SaveFilePanel(messages.Common.Export, null, avatarId, new[] { new FileDialogUtil.ExtensionFilter(ext) })
                .ContinueWith(task =>
                {
                    var exportPath = task.Result;
                    // The export runs from a file dialog continuation, so the work is posted back
                    // to the captured context, where Unity objects may be touched.
                    synchronizationContext.Post(state =>
                    {
                        OnVRMSettingChanged(meta, exportPath);
                    }, null);
                });
        }

        private void OnVRMSettingChanged(glTF_VRM_Meta meta, string path)
        {
            // Texture shrinking and material reduction are read before the coroutine starts, so
            // later changes to the settings do not affect an export already running.
            var shrinkTexture = ExportSettings.CurrentTextureCompressionMode == TextureCompressionMode.Shrinked;

            var materialReductionMode = ExportSettings.CurrentMaterialReductionMode;
            var message = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Processing;
            if (VRoidStudio.PhotoBooth.Print3D.IsPrint3D)
            {
                message = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Processing3DPrint;
            }
            // The task is opened here, and exactly one of the two completion callbacks passed to
            // ExportVRM finishes it.
            var progressTask = Progress.Start(message, false);

            // The animation and auto blink are paused so the exported pose and face are stable.
            // The flags record what to restore, and both completion callbacks undo exactly what
            // was paused here.
            var animationStopped = AnimationsViewModel.IsAnimationPlaying;
            if (animationStopped) {
                AnimationsViewModel.TogglePlayAnimation();
            }
            // Setting IsAutoBlink only takes effect while IsSelectedMode is true, so outside a
            // selected mode this pause, and the later restore, do nothing.
            var autoBlinkStopped = IsAutoBlink;
            if (autoBlinkStopped) {
                IsAutoBlink = false;
            }

            // runMeshOptimization is false here, so ExportVRM uses the reductions as they stand,
            // without loading saved settings first or resetting them afterwards.
            PhotoBoothCoroutineExecutor.StartCoroutine(
                ExportVRM(path,
                    meta,
                    ExportSettings.IsEnableHairCombination,
                    shrinkTexture,
                    materialReductionMode,
                    false,
                    () =>
                    {
                        Progress.Finish(progressTask);
                        if (animationStopped) {
                            AnimationsViewModel.TogglePlayAnimation();
                        }
                        if (autoBlinkStopped) {
                            IsAutoBlink = true;
                        }

                        // The analytics event is sent only from the success callback.
                        AnalyticsEvent.Custom(nameof(EventName.VRMExport));
                    },
                    () =>
                    {
                        Progress.Finish(progressTask);
                        if (animationStopped) {
                            AnimationsViewModel.TogglePlayAnimation();
                        }
                        if (autoBlinkStopped) {
                            IsAutoBlink = true;
                        }
                    },
                    (progress) => { Progress.Update(progressTask, progress); })
            );
        }

        private IEnumerator ExportVRM(
            string exportPath,
            glTF_VRM_Meta meta,
            bool isEnableHairCombination,
            bool shrinkTexture,
            MaterialReductionMode materialReductionMode,
            bool runMeshOptimization,
            Action onSuccess,
            Action onFailure,
            Action<double> onProgress
        )
        {
            // The caller's progress callback is wrapped once here, so the export steps can always
            // call onProgress even when the caller passed null.
            var onProgressInternal = onProgress;
            onProgress = delegate(double progress) { onProgressInternal?.Invoke(progress); };

            var success = false;
            Exception e;

            try
            {
                // With mesh optimization on, as in Upload, the saved reduction settings are loaded
                // first, so the exported model uses them.
                if (runMeshOptimization)
                {
                    ExportSettings.hairBoneReduction.LoadSettings();
                    ExportSettings.MeshReduction.LoadSettings();
                }

                // ExportSettings.MeshReduction.EnsureReference supplies the model that is
                // exported; a null result ends the export through the early exit below.
                var referenceModel = ExportSettings.MeshReduction.EnsureReference();
                // An empty path means the save dialog was cancelled. Leaving the coroutine here
                // skips the export, but the finally block still runs and reports failure, so the
                // caller's cleanup still happens.
                if (string.IsNullOrEmpty(exportPath) || referenceModel == null)
                {
                    yield break;
                }

                // The face thumbnail is captured from the reference model before any 3D print step
                // below is applied to it.
                var faceThumbnailTexture = FaceThumbnailCaptureUtil.Capture(referenceModel.transform);
                // The atlas resolution is read once and shared by both exports of a 3D print run.
                var atlasResolution = ExportSettings.CurrentAtlasResolution.GetValue();

                {
                    var isPrint3D = VRoidStudio.PhotoBooth.Print3D.IsPrint3D;
                    // Print3D export writes two files. The body goes to Print3D.vrmBodyPath, which
                    // Setup derives from the chosen path, and the facial expressions follow in a
                    // second export to vrmFacialExpPath.
                    if (isPrint3D)
                    {
                        // The mesh-reduction model must be active while Print3D.Update and
                        // CopyGaze read it. The whole-reduction model comes back before the
                        // preview is fetched for PreExport.
                        PreviewAvatar.SwitchToMeshReductionModel();
                        var sourceModel = this.EnsureReference();
                        VRoidStudio.PhotoBooth.Print3D.Update(
                            sourceModel,
                            referenceModel,
                            Print3DExportButtonIsVisible);

                        VRoidStudio.PhotoBooth.Print3D.CopyGaze(
                            sourceModel,
                            referenceModel);

                        VRoidStudio.PhotoBooth.Print3D.Setup(exportPath, referenceModel);
                        PreviewAvatar.SwitchToWholeReductionModel();
                        exportPath = VRoidStudio.PhotoBooth.Print3D.vrmBodyPath;
                        var original = PreviewAvatar.GetPreviewForPrint3D();
                        VRoidStudio.PhotoBooth.Print3D.PreExport(this.EnsureReference(), referenceModel, original);
                        meta.title = "3D print data";
                        meta.author = "3D print data";
                    }

                    // The eye excursion parameters come from a synchronous query on the photo
                    // booth context and go unchanged to both exports.
                    var eyeExcursionParameters = V1PhotoBooth.Context.ExecuteSyncQuery(new GetGlobalParametersQuery()).EyeExcursionParameters;
                    // This is true when any transferable on the active model has exactly the
                    // resource name given here; Any stops at the first match.
                    var hasDesignTransferable = V1PhotoBooth.Context.ActiveModel.Transferables.Values.Any(transferable =>
                        transferable.Header.ResourceName ==
                        "caldatra/VRoid/FixedPreset/N00/Preset_M/TransferableType.N00.FixedPreset.transferable");

                    // The error captured by the export callback is cleared before the first
                    // export, so a later check only ever sees errors raised by this run.
                    e = null;
                    // Yielding the nested IEnumerator makes Unity run the export as a
                    // sub-coroutine and resume here only after it finishes. Its error callback
                    // stores the exception in e instead of throwing it.
                    yield return VRoidStudioExportUtil.ExportAsVRM(
                        V1PhotoBooth,
                        referenceModel,
                        exportPath,
                        meta,
                        faceThumbnailTexture,
                        !isEnableHairCombination,
                        shrinkTexture,
                        materialReductionMode,
                        atlasResolution,
                        true,
                        PreviewAvatar.AvatarPacker,
                        eyeExcursionParameters,
                        hasDesignTransferable,
                        () => { },
                        (innerException) => e = innerException,
                        progress => onProgress(progress)
                    );

                    // Print3D.IsPrint3D is read again here rather than reusing isPrint3D, so this
                    // branch follows whatever state the first export left behind.
                    if (VRoidStudio.PhotoBooth.Print3D.IsPrint3D)
                    {
                        exportPath = VRoidStudio.PhotoBooth.Print3D.vrmFacialExpPath;
                        var sourceModel = this.EnsureReference();
                        var facialExpReference = VRoidStudio.PhotoBooth.Print3D.PreExportFacialExp(
                            V1PhotoBooth,
                            sourceModel,
                            referenceModel);
                        // The second export passes false where the body export passed true. It
                        // writes the facial expression model, and its error also lands in e, so a
                        // failure in either file reports the whole export as failed.
                        yield return VRoidStudioExportUtil.ExportAsVRM(
                            V1PhotoBooth,
                            facialExpReference,
                            exportPath,
                            meta,
                            faceThumbnailTexture,
                            !isEnableHairCombination,
                            shrinkTexture,
                            materialReductionMode,
                            atlasResolution,
                            false,
                            PreviewAvatar.AvatarPacker,
                            eyeExcursionParameters,
                            hasDesignTransferable,
                            () => { },
                            (innerException) => e = innerException,
                            progress => onProgress(progress)
                        );
                        // Both post-export steps run before the error check below, even when
                        // either export has stored an error in e.
                        VRoidStudio.PhotoBooth.Print3D.PostExportFacialExp(referenceModel, facialExpReference);
                        VRoidStudio.PhotoBooth.Print3D.PostExport(this.EnsureReference());
                        facialExpReference = null;
                    }
                }

                // IO errors get their own dialog text. Any other exception shows the generic
                // dialog with an empty message.
                if (e is System.IO.IOException)
                {
                    Debug.LogError(e);

                    V1PhotoBooth.GlobalBus.DialogProvider.Show(new MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog.ViewModel(Resources, MilaBex.UI.Messages.Messages.Current.ExportDialogController.ExportFailedAlertIO, MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog.ViewModel.ErrorType.IO));
                    success = false;
                }
                else if (e != null)
                {
                    Debug.LogError(e);

                    V1PhotoBooth.GlobalBus.DialogProvider.Show(new MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog.ViewModel(Resources, "", MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog.ViewModel.ErrorType.Exception));
                    success = false;
                }
                else
                {
                    success = true;
                }
            }
            finally
            {
                // Cleanup errors are caught separately, so onSuccess or onFailure is still invoked
                // exactly once and the progress task is always finished by the caller.
                try
                {
                    if (runMeshOptimization)
                    {
                        ExportSettings.MeshReduction.Reset(true);
                    }

                    if (VRoidStudio.PhotoBooth.Print3D.IsPrint3D)
                    {
                        // Print3D.Cleanup runs whenever the flag is set, including after a
                        // cancelled or failed 3D print export.
                        VRoidStudio.PhotoBooth.Print3D.Cleanup();
                    }
                }
                catch (Exception)
                {
                    // A cleanup failure turns even a finished export into a failure and shows the
                    // generic dialog, replacing the success result.
                    V1PhotoBooth.GlobalBus.DialogProvider.Show(new MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog.ViewModel(Resources, "", MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog.ViewModel.ErrorType.Exception));
                    success = false;
                }

                // Exactly one of onSuccess and onFailure runs, including the cancelled and
                // null-reference early exits, which leave success false.
                if (success)
                {
                    onSuccess?.Invoke();
                }
                else
                {
                    onFailure?.Invoke();
                }
            }
        }

        /// <summary>
        /// This walks a fixed object path and returns null as soon as any step is missing.
        /// </summary>
        private GameObject FindExportDialog() => GameObject.Find("ExportDialog")
            ?.transform?.Find("DialogCanvas")
            ?.transform?.Find("ExportDialogContainer")
            ?.Find("ExportDialog")?.gameObject;

        /// <summary>
        /// The comic book effect forces a white background and ignores currentColor. Toggling
        /// EnableComicBook calls this again to switch between the two.
        /// </summary>
        public void BackgroundColorChanged()
        {
            // NOTE: Backgroundカラー設定時、エッジ検出の黒線が強調されるため、先にBackgroundを白に設定する。
            PhotoBoothCamera.backgroundColor = (EnableComicBook) ? Color.white : currentColor.Color;
        }

        public void ChangeBackgroundImage()
        {
            var synchronizationContext = SynchronizationContext.Current;
            // A null default path leaves the choice of starting folder to the file dialog.
            const string defaultLoadPath = null;
            FileDialogUtil.OpenFilePanel(Dictionary["Background"], defaultLoadPath, ExtensionFilters, false)
                .ContinueWith(task =>
                {
                    var readPath = task.Result;
                    synchronizationContext.Post(_ =>
                    {
                        // Exactly one non-empty path is accepted. The path goes through Uri to
                        // turn a file URI into a local path with escapes such as %20 decoded.
                        if (readPath.Length == 1 && !string.IsNullOrEmpty(readPath[0]))
                        {
                            var url = new Uri(readPath[0]).AbsolutePath;
                            var path = Uri.UnescapeDataString(url);

                            // The background canvas is activated here, and RemoveBackgroundImage
                            // hides it again.
                            this.backgroundCanvas.gameObject.SetActive(true);

                            // ReadAllBytes runs inside the posted callback, so a missing or
                            // unreadable file throws on the thread the context belongs to.
                            var binary = System.IO.File.ReadAllBytes(path);

                            // The 2x2 size is only a placeholder, since LoadImage resizes the
                            // texture to the image. The previous texture is destroyed before being
                            // replaced, so repeated loads do not leak GPU memory.
                            var texture =  new Texture2D(2, 2);
                            texture.LoadImage(binary);

                            if (BackgroundTexture != null)
                            {
                                UnityEngine.Object.Destroy(BackgroundTexture);
                            }

                            // The raw image and the bound BackgroundTexture property both point at
                            // the new texture, and the property setter also announces
                            // BackgroundAspectRatio.
                            this.backgroundImage.texture = texture;
                            this.BackgroundTexture = texture;

                            // The aspect ratio is width over height in float. For example,
                            // 1920x1080 gives about 1.78.
                            this.backgroundAspectRatioFitter.aspectRatio = texture.width * 1F / texture.height;
                        }
                    }, null);
                });
        }

        public void RemoveBackgroundImage()
        {
            // The texture is destroyed before the references are dropped, so its memory is
            // released. Without a loaded image, this only hides the canvas and clears the
            // references.
            if (this.BackgroundTexture != null)
            {
                UnityEngine.Object.Destroy(this.BackgroundTexture);
            }

            this.backgroundCanvas.gameObject.SetActive(false);
            this.backgroundImage.texture = null;
            this.BackgroundTexture = null;
        }


        /// <summary>
        /// One filter, labelled Image Files, accepts png, jpg and jpeg.
        /// </summary>
        private static readonly FileDialogUtil.ExtensionFilter[] ExtensionFilters = 
            { new FileDialogUtil.ExtensionFilter("Image Files", "png", "jpg", "jpeg") };

        /// <summary>
        /// Like the coroutine executor lookup, these properties search the scene on every access,
        /// and the image and the fitter share the BackgroundImage object.
        /// </summary>
        private Canvas backgroundCanvas => GameObject.Find("/PhotoBooth/PhotoBoothCamera").transform.Find("BackgroundCanvas").GetComponent<Canvas>();
        private RawImage backgroundImage => this.backgroundCanvas.transform.Find("BackgroundImage").GetComponent<RawImage>();
        private AspectRatioFitter backgroundAspectRatioFitter => this.backgroundCanvas.transform.Find("BackgroundImage").GetComponent<AspectRatioFitter>();

        public Texture2D BackgroundTexture {
            get => backgroundTexture;
            // The setter is private, so only ChangeBackgroundImage and RemoveBackgroundImage
            // replace the texture. Each change also announces BackgroundAspectRatio, which is
            // derived from the texture.
            private set
            {
                backgroundTexture = value;
                this.OnPropertyChanged();
                this.OnPropertyChanged(nameof(BackgroundAspectRatio));
            } 
        }

        public float BackgroundAspectRatio
        {
            get
            {
                if (backgroundTexture == null)
                {
                    return 0;
                }
                // Returns 0 when there is no texture. Otherwise the value is width over height,
                // for example 800x600 gives about 1.33.
                return 1F * backgroundTexture.width / backgroundTexture.height;
            }
        }

        private void AutoBlinkChanged()
        {
            // This requires a blinker, which exists only between entering and leaving the window.
            // The IsAutoBlink setter reaches this only after a mode has been selected.
            if (IsAutoBlink) {
                blendShapeBlinker.Play();
            }
            else {
                blendShapeBlinker.Stop();
            }
        }

        public void StartBlink() {
            // The blinker is played directly, and the IsAutoBlink flag is left as it is.
            blendShapeBlinker.Play();
        }

        /// <summary>
        /// The blinker is initialised again before stopping. Stopping mid-phase could otherwise
        /// leave the eyes forced shut.
        /// </summary>
        public void StopBlink() {
            // NOTE: 分がフェーズの値になっていると強制的に閉じるので、一度Initする
            blendShapeBlinker.Init(BlendShapeCategories[EyeBlendShapeCategory].BlendShapeSet,
            BlendShapeCategories[JoyBlendShapeCategory].BlendShapeSet[JoyBlendShapeCategory_Joy],
            umaGameObject);
            blendShapeBlinker.Stop();
        }

        private void OnIsLookAtCameraOnChanged()
        {
            // This requires the GazeController that was added on entry.
            GazeController.SetLookAtCamera(IsLookAtCameraOn);
        }

        /// <summary>
        /// With sync on, the other eye is set through its property. Its own handler sets this eye
        /// back to the same value, and the equality check there ends the loop after one round.
        /// </summary>
        private void OnLeftEyeGazeOffsetChanged()
        {
            // The null-conditional call lets the offset change before the first entry has created
            // a GazeController. The stored value is then applied when an entry creates one.
            GazeController?.SetLeftEyeGazeOffset(leftEyeGazeOffset.x, leftEyeGazeOffset.y);
            if (IsGazeOffsetSyncOn) {
                RightEyeGazeOffset = leftEyeGazeOffset;
            }
        }

        private void OnRightEyeGazeOffsetChanged()
        {
            GazeController?.SetRightEyeGazeOffset(rightEyeGazeOffset.x, rightEyeGazeOffset.y);
            if (IsGazeOffsetSyncOn) {
                LeftEyeGazeOffset = rightEyeGazeOffset;
            }
        }

        /// <summary>
        /// Turning sync on or off copies the left offset to the right eye. This only takes effect
        /// while IsSelectedMode is true.
        /// </summary>
        private void OnIsGazeOffsetSyncOnChanged()
        {
            RightEyeGazeOffset = leftEyeGazeOffset;
        }

        // for HUB連携
        /// <summary>
        /// 全身画像を VRoid Hub にアップロードするために準備します
        /// </summary>
        public void StartFullBodyImageCaputuring()
        {
            // The selection comes before the flags, because leaving UploadMode clears both capture
            // flags. If the flags were set first, the leave handler would wipe them.
            if (!ModeList.Contains(SelectedModeListItem))
            {
                SelectedModeListItem = ModeList[0];
            }

            CaptureSizeSetting.SelectVRoidHubResolutionPresetItem();
            CaptureButtonIsVisible = true;
            PlayAnimationButtonIsVisible = true;
            // Only the full body flag is set, so the next Capture takes the full body path.
            UploadSettings.IsEnableFullBodyImageCapturing = true;
            UploadSettings.IsEnablePortraitImageCapturing = false;
        }

        /// <summary>
        /// 顔のアップの画像を VRoid Hub にアップロードするために準備します
        /// </summary>
        public void StartPortraitImageCaputuring()
        {
            if (!ModeList.Contains(SelectedModeListItem))
            {
                SelectedModeListItem = ModeList[0];
            }

            CaptureSizeSetting.SelectVRoidHubResolutionPresetItem();
            CaptureButtonIsVisible = true;
            PlayAnimationButtonIsVisible = true;
            // The portrait flag is set and the full body flag cleared, so the next Capture takes
            // the portrait path.
            UploadSettings.IsEnablePortraitImageCapturing = true;
            UploadSettings.IsEnableFullBodyImageCapturing = false;

            OnChangeUploadModeGoBackIcon?.Invoke("\uE030");
        }

        private void CancelImageCapturing()
        {
            // The flags are cleared before the selection, and selecting UploadMode then runs
            // OnEnterUploadEditMode.
            UploadSettings.IsEnablePortraitImageCapturing = false;
            UploadSettings.IsEnableFullBodyImageCapturing = false;
            SelectedModeListItem = UploadMode;
        }

        public void CheckLoginAndUpload()
        {
            // Upload is handed over as the action to run once a login exists.
            V1PhotoBooth.GlobalBus.HubConnection.ShowLoginDialogIfNoLogin(true, Upload);
        }

        /// <summary>
        /// Upload first exports a temporary VRM with hair combination forced on and mesh
        /// optimization enabled. ExportVRM then loads the saved reduction settings and resets them
        /// again in its finally block.
        /// </summary>
        private void Upload()
        {
            // The reduction and compression choices are read now, and the export itself starts
            // later from the posted callback.
            var materialReductionMode = ExportSettings.CurrentMaterialReductionMode;
            var shrinkTexture = ExportSettings.CurrentTextureCompressionMode == TextureCompressionMode.Shrinked;
            const bool isEnableHairCombination = true;
            // The temporary VRM always has the same name in the cache folder, so each upload
            // overwrites the previous file.
            var tempVrmPath = UnityEngine.Application.temporaryCachePath + "/upload_tmp_file.vrm";
            // The optimize progress task is started before Post and arrives as the state argument.
            // Each ExportVRM callback finishes it, and the success path starts the upload task
            // first so the progress display never goes empty between the two.
            SynchronizationContext.Current.Post(optimizeTask =>
            {
                // This is the only call that passes true for runMeshOptimization; the direct VRM
                // export passes false.
                PhotoBoothCoroutineExecutor.StartCoroutine(
                    ExportVRM(
                        tempVrmPath,
                        ExportSettings.VRMMetaData,
                        isEnableHairCombination,
                        shrinkTexture,
                        materialReductionMode,
                        true,
                        () =>
                        {
                            var task = Progress.Start(MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Uploading, false);
                            Progress.Finish(optimizeTask);

                            // Both capture textures must be set by now. The capture flow only
                            // reaches UploadMode after both images exist, and a null texture here
                            // would throw.
                            var fullBodyImage = (UploadSettings.FullBodyImage.EncodeToPNG());
                            var portraitImage = (UploadSettings.PortraitImage.EncodeToPNG());

                            // The upload type decides the API sequence. A new character posts the
                            // character model and then a version, and an update puts the model
                            // data and then posts a version. An unknown type only logs, and its
                            // progress task is never finished.
                            if (UploadSettings.HubUploadType is AddCharacter addCharacter)
                            {
                                SubmitNewCharacter(task, fullBodyImage, portraitImage, tempVrmPath, addCharacter);
                            }
                            else if (UploadSettings.HubUploadType is AddCharacterModel addCharacterModel)
                            {
                                SubmitNewModel(task, fullBodyImage, portraitImage, tempVrmPath, addCharacterModel);
                            }
                            else if (UploadSettings.HubUploadType is UpdateCharacterModel updateCharacterModel)
                            {
                                SubmitModelUpdate(task, fullBodyImage, portraitImage, tempVrmPath, updateCharacterModel);
                            }
                            else
                            {
                                Debug.LogErrorFormat("Unrecognized upload type: {0}", UploadSettings.HubUploadType);
                            }

                            AnalyticsEvent.Custom(nameof(EventName.SendModel));
                        },
                        () =>
                        {
                            Progress.Finish(optimizeTask);
                        },
                        (progress) =>
                        {
                            Progress.Update(optimizeTask, progress);
                        }
                    )
                );
            }, Progress.Start(MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Processing, false));
        }

        /// <summary>
        /// A new character model is created from the two images and a single tag, and the VRM is
        /// then uploaded as its first version. Both steps report errors to OnUploadError.
        /// </summary>
        private void SubmitNewCharacter(object task, byte[] fullBodyImage, byte[] portraitImage, string tempVrmPath,
            AddCharacter addCharacter)
        {
            try
            {
                var postCharacterModelParams =
                    new PostCharacterModelParams(addCharacter.CharacterModelName, addCharacter.EnumAgeLimit)
                    {
                        full_body_image = fullBodyImage,
                        portrait_image = portraitImage,
                        tags = new List<string>
                        {
                            "VRoidStudio"
                        }
                    };
                // The VRM file is read only after the character model is created, so a failed
                // creation never loads the file. Any exception while building the version request
                // finishes the progress and then rethrows.
                Action<CharacterModelDetail> invokeOnSuccess = (characterModelDetail) =>
                {
                    try
                    {
                        HubUploadApi.PostCharacterModelVersion(
                            characterModelDetail.character_model.id,
                            new PostCharacterModelVersionParams(System.IO.File.ReadAllBytes(tempVrmPath)),
                            (characterModelDetail2) => { OnUploadSuccess(task, characterModelDetail2); },
                            (progress) => { Progress.Update(task, progress); },
                            (error) => { OnUploadError(task, error); });
                    }
                    catch (Exception)
                    {
                        Progress.Finish(task);
                        throw;
                    }
                };

                Action<ApiErrorFormat> invokeOnError = (error) =>
                {
                    OnUploadError(task, error);
                };

                // Results arrive through the two callbacks. The surrounding try block covers only
                // what runs before this call returns.
                HubUploadApi
                    .PostCharacterModel(
                        postCharacterModelParams,
                        invokeOnSuccess,
                        invokeOnError
                    );
            }
            catch (Exception)
            {
                // アップロードのための準備で失敗した場合、プログレスを終了する
                Progress.Finish(task);
                throw;
            }
        }

        /// <summary>
        /// This follows the same flow as SubmitNewCharacter, except that PostCharactersModel adds
        /// the model to the existing character identified by CharacterId.
        /// </summary>
        private void SubmitNewModel(object task, byte[] fullBodyImage, byte[] portraitImage, string tempVrmPath,
            AddCharacterModel addCharacterModel)
        {
            try
            {
                var characterId = addCharacterModel.CharacterId;
                var postCharactersModelParams =
                    new PostCharactersModelParams(addCharacterModel.CharacterModelName, addCharacterModel.EnumAgeLimit)
                    {
                        full_body_image = fullBodyImage,
                        portrait_image = portraitImage,
                        tags = new List<string>
                        {
                            "VRoidStudio"
                        }
                    };
                // The version is posted to the id of the newly created model taken from the
                // response, not to the character id.
                Action<CharacterModelDetail> invokeOnSuccess = (characterModelDetail) =>
                {
                    try
                    {
                        HubUploadApi.PostCharacterModelVersion(
                            characterModelDetail.character_model.id,
                            new PostCharacterModelVersionParams(System.IO.File.ReadAllBytes(tempVrmPath)),
                            (characterModelDetail2) => { OnUploadSuccess(task, characterModelDetail2); },
                            (progress) => { Progress.Update(task, progress); },
                            (error) => { OnUploadError(task, error); });
                    }
                    catch (Exception)
                    {
                        Progress.Finish(task);
                        throw;
                    }
                };

                Action<ApiErrorFormat> invokeOnError = (error) =>
                {
                    OnUploadError(task, error);
                };

                HubUploadApi
                    .PostCharactersModel(
                        characterId,
                        postCharactersModelParams,
                        invokeOnSuccess,
                        invokeOnError
                    );
            }
            catch (Exception)
            {
                // アップロードのための準備で失敗した場合、プログレスを終了する
                Progress.Finish(task);
                throw;
            }
        }

        /// <summary>
        /// An existing model is updated: PutCharacterModel sends the images and tag first, and the
        /// VRM then follows as a new version.
        /// </summary>
        private void SubmitModelUpdate(object task, byte[] fullBodyImage, byte[] portraitImage, string tempVrmPath,
            UpdateCharacterModel updateCharacterModel)
        {
            try
            {
                var modelId = updateCharacterModel.CharacterModel.id;
                var putCharacterModelParams = new PutCharacterModelParams
                {
                    full_body_image = fullBodyImage,
                    portrait_image = portraitImage,
                    tags = new List<string>
                    {
                        "VRoidStudio"
                    }
                };

                // The PUT response is ignored, and the version is posted to the id of the model
                // being updated.
                Action<CharacterModelDetail> invokeOnPutCharacterModelSuccess = (_) =>
                {
                    try
                    {
                        HubUploadApi.PostCharacterModelVersion(
                            updateCharacterModel.CharacterModel.id,
                            new PostCharacterModelVersionParams(System.IO.File.ReadAllBytes(tempVrmPath)),
                            (characterModelDetail) => { OnUploadSuccess(task, characterModelDetail); },
                            (progress) => { Progress.Update(task, progress); },
                            (error) => { OnUploadError(task, error); });
                    }
                    catch (Exception)
                    {
                        Progress.Finish(task);
                        throw;
                    }
                };

                Action<ApiErrorFormat> invokeOnError = (error) =>
                {
                    OnUploadError(task, error);
                };

                HubUploadApi
                    .PutCharacterModel(
                        modelId,
                        putCharacterModelParams,
                        invokeOnPutCharacterModelSuccess,
                        invokeOnError
                    );
            }
            catch (Exception)
            {
                // アップロードのための準備で失敗した場合、プログレスを終了する
                Progress.Finish(task);
                throw;
            }
        }

        /// <summary>
        /// After a successful upload the edit page of the model opens in the browser. Both captured
        /// images are cleared so the next upload starts capturing again, and the upload screen is
        /// popped.
        /// </summary>
        private void OnUploadSuccess(object task, CharacterModelDetail characterModelDetail)
        {
            this.Progress.Finish(task);
            // The edit page address is built from the character model returned by the version
            // request.
            UnityEngine.Application.OpenURL(HubRouteUri.CharacterModelEdit(characterModelDetail.character_model).ToString());
            UploadSettings.FullBodyImage = null;
            UploadSettings.PortraitImage = null;
            // Whichever screen is active at this moment is popped.
            V1PhotoBooth.GlobalBus.ScreenNavigation.Pop(V1PhotoBooth.GlobalBus.ScreenNavigation.ActiveScreen, true);
        }

        private void OnUploadError(object task, ApiErrorFormat error)
        {
            this.Progress.Finish(task);
            // API errors go to the shared handler, which gets Upload as its retry action, so a
            // retry runs the whole export and upload again.
            V1PhotoBooth.GlobalBus.HubConnection.HandleApiError(error, true, Upload);
        }

        /// <summary>
        /// プロパティが変更された際に呼び出されます
        /// 外部から呼び出すことは出来ません
        /// 
        /// C# 5.0 から利用可能になった CallerMemberName 属性の機能で、
        /// 呼び出し元のメソッドまたはプロパティ名が自動的に挿入されるようになっています
        /// </summary>
        /// <param name="name">プロパティで変更が起こった場合にここにプロパティ名が挿入される</param>
        internal void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        // プロパティが変更された場合に呼び出されるハンドラー
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Update does nothing until the window has been entered.
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Only OnEnterExportEditMode sets this, when it hides a visible pose controller, and
        /// OnLeaveExportEditMode clears it after showing the controller again.
        /// </summary>
        private bool _isPoseControllerEnabled;
        
        /// <summary>
        /// Called every frame. While in Print3D it keeps the print preview in step with the source
        /// model, and skips frames until the preview exists.
        /// </summary>
        public void Update()
        {
            if (!IsActive)
            {
                return;
            }

            if (VRoidStudio.PhotoBooth.Print3D.IsPrint3D)
            {
                var animationStopped = AnimationsViewModel.IsAnimationPlaying;
                var sourceModel = this.EnsureReference();
                var testController = PreviewAvatar.GetPreviewForPrint3D();
                if (testController == null) {
                    return;
                }
                VRoidStudio.PhotoBooth.Print3D.Update(sourceModel, testController, this.Print3DExportButtonIsVisible);
            }
        }

        public bool IsColorPickerOnByKeyboard
        {
            get => _isColorPickerOnByKeyboard;
            set
            {
                // Repeated assignments of the same value return early, so the start and end
                // shortcuts fire once per change.
                if (_isColorPickerOnByKeyboard == value)
                {
                    return;
                }
                _isColorPickerOnByKeyboard = value;

                if (_isColorPickerOnByKeyboard)
                {
                    ShortcutStartToColorPicker();
                }
                else
                {
                    ShortcutEndToColorPicker();
                }

                OnPropertyChanged(nameof(IsColorPickerOnByKeyboard));
            }
        }

        private void ShortcutStartToColorPicker()
        {
            // The eye dropper is found through a static lookup and may be absent, hence the
            // null-conditional call.
            EyeDropperControl.GetEyeDropperControl()?.ShortcutStartToColorPicker();
        }

        private void ShortcutEndToColorPicker()
        {
            EyeDropperControl.GetEyeDropperControl()?.ShortcutEndToColorPicker();
        }


        private bool _isColorPickerOnByKeyboard;

        // for print 3d
        public void SwitchPrint3DStep()
        {
            if (Print3DExportButtonIsVisible)
            {
                // Setting false here selects nothing, so the mode is restored explicitly further
                // down from LocalCacheSelectedModeListItem.
                Print3DExportButtonIsVisible = false;
                if (!Print3D.LocalCacheVisibleController)
                {
                    PlayAnimationButtonIsVisible = true;
                }
                if (!AnimationsViewModel.IsAnimationPlaying) {
                    AnimationsViewModel.TogglePlayAnimation();
                }
                // These setters only act while IsSelectedMode is true, which holds once any mode
                // has been selected since the last entry.
                IsAutoBlink = Print3D.LocalCacheAutoBlinkMode;
                IsLookAtCameraOn = Print3D.LocalCacheLookAtCameraMode;
                // With look-at off, the cached offsets are pushed directly into the controller,
                // because the property setters may skip unchanged or unselected values.
                if (!IsLookAtCameraOn) {
                    GazeController.SetLeftEyeGazeOffset(Print3D.GlobalCacheLeftEyeGazeOffset.x, Print3D.GlobalCacheLeftEyeGazeOffset.y);
                    GazeController.SetRightEyeGazeOffset(Print3D.GlobalCacheRightEyeGazeOffset.x, Print3D.GlobalCacheRightEyeGazeOffset.y);
                }
                // Worked case: entering the export step from the Print3D Pose item cached
                // Print3DModeList[1]. This line selects Pose again, and the Print3D leave branch
                // maps it to that same item.
                SelectedModeListItem = Print3D.LocalCacheSelectedModeListItem;
                this.PosesViewModel.IsVisibleController = Print3D.LocalCacheVisibleController;

                this.ShowPrint3DLeftPanelActiveState?.Invoke();

                this.OnChangePrint3DModeGoBackIcon?.Invoke("\uE031");
            }
            else
            {
                // Setting true makes the setter select Print3DMode. The enter branch then caches
                // the mode being left, such as Print3DModeList[1] for Pose, for the return trip.
                Print3DExportButtonIsVisible = true;
                PlayAnimationButtonIsVisible = false;

                if (AnimationsViewModel.IsAnimationPlaying) {
                    AnimationsViewModel.TogglePlayAnimation();
                }
                
                // The local and gaze caches are written before blink and look-at are switched off,
                // so the return step restores the user's values rather than the forced ones.
                Print3D.LocalCacheAutoBlinkMode = IsAutoBlink;
                Print3D.LocalCacheLookAtCameraMode = IsLookAtCameraOn;
                Print3D.GlobalCacheLeftEyeGazeOffset = leftEyeGazeOffset;
                Print3D.GlobalCacheRightEyeGazeOffset = rightEyeGazeOffset;
                IsAutoBlink = false;
                IsLookAtCameraOn = false;
                Print3D.LocalCacheVisibleController = this.PosesViewModel.IsVisibleController;
                this.PosesViewModel.IsVisibleController = false;

                this.HidePrint3DLeftPanelActiveState?.Invoke();

                this.OnChangePrint3DModeGoBackIcon?.Invoke("\uE030");
            }
        }

        /// <summary>
        /// Both link methods open an address taken from the current localized message set.
        /// </summary>
        public void LinkFactory()
        {
            UnityEngine.Application.OpenURL(MilaBex.UI.Messages.Messages.Current.URL.About3DPrintFactory);
        }

        public void Link3DPrintCaution()
        {
            UnityEngine.Application.OpenURL(MilaBex.UI.Messages.Messages.Current.URL.About3DPrintCaution);
        }

        /// <summary>
        /// This must be set before the first entry, because BuildReference, the export and upload
        /// paths and every dialog call go through it.
        /// </summary>
        public MilaBex.Studio.PhotoBooth.ViewModel V1PhotoBooth { get; set; }

        /// <summary>
        /// DestroyImmediate removes the model in the same frame, so a rebuild right after never
        /// finds two reference models.
        /// </summary>
        private void ClearReference()
        {
            // Unity's == treats a destroyed object as null, so a model that is already destroyed
            // is not destroyed again, and the field is still cleared.
            if (!(this.umaGameObject == null))
            {
                UnityEngine.GameObject.DestroyImmediate(this.umaGameObject);
            }

            this.umaGameObject = null;
        }

        private GameObject umaGameObject;

        GameObject GetReference() => this.umaGameObject;

        /// <summary>
        /// The model is copied from the current origin together with its blend shape state.
        /// Categories are built once per avatar type, and later builds only rebind them to the new
        /// object.
        /// </summary>
        GameObject BuildReference()
        {
            // The source object and the blend shape state are fetched on every build, so a rebuild
            // copies the avatar as it is at that moment.
            var original = this.V1PhotoBooth.DangerouslyUpdateAndGetModelOrigin().gameObject;
            var blendShapeState = V1PhotoBooth.DangerouslyGetBlendShapeState();
            
            umaGameObject = ReferenceModelUtil.Build(
                original,
                "PhotoBoothModel",
                Application.LayerUtil.Layers.Default,
                blendShapeState,
                false,
                false);
            // The avatar category is checked only when the categories are first built, so a later
            // build for a different category keeps the first list.
            if (this.BlendShapeCategories == null)
            {
                if (SavingManager.Instance.VRoidFileMetaData.avatarCategory == SavingManager.AvatarCategory.Male.ToString())
                {
                    this.BlendShapeCategories = s_adamBlendShapeCategoryDefList.Select(categoryDef => new BlendShapeCategory(V1PhotoBooth.Resources,
                        categoryDef.DisplayName,
                        categoryDef.BlendShapeDefs.Select(
                            blendShapeDef => new ObservableFacialBlendShapeSetter(V1PhotoBooth.Resources,
                                umaGameObject,
                                blendShapeDef.BlendShapeKey,
                                blendShapeDef.DisplayName,
                                false
                            )
                        )
                    )).ToList();
                }
                else
                {
                    this.BlendShapeCategories = s_giselleBlendShapeCategoryDefList.Select(categoryDef => new BlendShapeCategory(V1PhotoBooth.Resources,
                        categoryDef.DisplayName,
                        categoryDef.BlendShapeDefs.Select(
                            blendShapeDef => new ObservableFacialBlendShapeSetter(V1PhotoBooth.Resources,
                                umaGameObject,
                                blendShapeDef.BlendShapeKey,
                                blendShapeDef.DisplayName,
                                false
                            )
                        )
                    )).ToList();
                }
            }
            else
            {
                foreach (var blendShapeCategory in BlendShapeCategories)
                {
                    blendShapeCategory.UpdateModel(umaGameObject);
                }
            }

            // NOTE: ここで既に作られたものをオブジェクトに対して再適用する
            this.PosesViewModel?.SetGO(umaGameObject);
            // On the first entry, EnsureReference runs before these view models are created. The
            // null-conditional calls skip them, and their constructors receive the model instead.
            this.HandPosesViewModel?.SetGO(umaGameObject);
            this.AnimationsViewModel?.SetGO(umaGameObject);
            this.WindViewModel?.SetGO(umaGameObject);

            return umaGameObject;
        }

        internal GameObject EnsureReference()
        {
            if (umaGameObject == null)
            {
                // BuildReference stores the new object in the field itself, so this assignment
                // writes the same reference again.
                umaGameObject = BuildReference();
            }

            return umaGameObject;
        }

        internal GameObject RebuildReference()
        {
            // Unlike EnsureReference, this always replaces the model, and every view model that
            // BuildReference rebinds moves to the new one.
            ClearReference();
            umaGameObject = BuildReference();
            return umaGameObject;
        }


        public void SelectUploadType()
        {
            // The dialog object is built before login is checked but is only shown from the login
            // continuation. The chosen type is written into UploadSettings.
            var hubUploadTypeSelectionDialog = new HubUploadTypeSelectionDialogViewModel(
                this.Resources,
                this.V1PhotoBooth.GlobalBus.DialogProvider,
                this.V1PhotoBooth.GlobalBus.HubConnection,
                hubUploadType =>
                {
                    this.UploadSettings.HubUploadType = hubUploadType;
                }
                );


            this.V1PhotoBooth.GlobalBus.HubConnection.ShowLoginDialogIfNoLogin(true, () =>
            {
                this.V1PhotoBooth.GlobalBus.DialogProvider.Show(hubUploadTypeSelectionDialog);
            });
        }

        /// <summary>
        /// Going back steps through the capture flow in reverse. From upload, the portrait is
        /// retaken. From the portrait step, it returns to upload if a portrait exists, otherwise it
        /// goes back to the full body step. From the full body step, it returns if the image
        /// exists, otherwise it confirms discarding before leaving the screen.
        /// </summary>
        public void UploadModeGoBack(MilaBex.Studio.HubUploadScreen.ViewModel popScreen)
        {
            if (SelectedModeListItem == UploadMode)
            {
                // Retaking from UploadMode discards only the portrait; the full body image stays.
                UploadSettings.PortraitImage = null;
                this.StartPortraitImageCaputuring();
                return;
            }

            if (UploadSettings.IsEnablePortraitImageCapturing)
            {
                if (UploadSettings.PortraitImage != null)
                {
                    CancelImageCapturing();
                    return;
                }
                // The back icon changes because the full body step comes next, and the full body
                // image is discarded before that step restarts.
                this.OnChangeUploadModeGoBackIcon?.Invoke("\uE031");
                UploadSettings.FullBodyImage = null;
                this.StartFullBodyImageCaputuring();
                return;
            }

            if (UploadSettings.IsEnableFullBodyImageCapturing)
            {
                if (UploadSettings.FullBodyImage != null)
                {
                    CancelImageCapturing();
                    return;
                }

                // With no full body image yet, leaving needs confirmation, and the screen is
                // popped only through the action handed to the warning dialog.
                V1PhotoBooth.GlobalBus.DialogProvider.Show(new HubUploadDiscardingStateWarningDialogViewModel(Resources, () =>
                {
                    V1PhotoBooth.GlobalBus.ScreenNavigation.Pop(popScreen, true);
                }));
                return;
            }
        }

        /// <summary>
        /// In the export step, going back returns to posing. Otherwise the Print3D screen is
        /// popped.
        /// </summary>
        public void Print3DModeGoBack(MilaBex.Studio.Print3DScreen.ViewModel popScreen)
        {
            if (Print3DExportButtonIsVisible)
            {
                SwitchPrint3DStep();
            }
            else
            {
                V1PhotoBooth.GlobalBus.ScreenNavigation.Pop(popScreen, true);
            }
        }

        /// <summary>
        /// InitPrint3D sets both actions, and they are null before it runs. SwitchPrint3DStep
        /// invokes them through null-conditional calls.
        /// </summary>
        private UnityEngine.Events.UnityAction ShowPrint3DLeftPanelActiveState;

        private UnityEngine.Events.UnityAction HidePrint3DLeftPanelActiveState;

        public void InitPrint3D(TranslatableRectTransform translatableRectTransform)
        {
            // The explicit cast throws InvalidCastException unless the transform passed in is a
            // Print3DScreenTransform.
            Print3DScreenTransform print3DScreenTransform = (Print3DScreenTransform)translatableRectTransform;
            this.ShowPrint3DLeftPanelActiveState = new UnityEngine.Events.UnityAction(print3DScreenTransform.ShowPrint3DLeftPanelActiveState);
            this.HidePrint3DLeftPanelActiveState = new UnityEngine.Events.UnityAction(print3DScreenTransform.HidePrint3DLeftPanelActiveState);
        }
    }
}
