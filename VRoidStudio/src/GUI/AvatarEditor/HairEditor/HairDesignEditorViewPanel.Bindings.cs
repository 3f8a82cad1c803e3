/*
 * Reads and writes view model properties for HairDesignEditorViewPanel by following chains of
 * nullable links. Getters return (property, true) when every link on the path is non-null.
 * Otherwise they return default, which is (type default, false). Setters follow the same path and
 * silently skip the write when any link is null. For each binding, numbered Part methods return
 * the objects along that path in order, from the view model to the object that owns the property.
 * All members are static and hold no state, so they can be called in any order.
 */
namespace VRoidStudio.GUI.AvatarEditor.HairEditor
{
    using global::System;
    using global::MilaBex.Studio;
    using global::MilaBex.Studio.AccessoryEditor;
    using global::MilaBex.Studio.HairDesignEditorScreen;
    using global::MilaBex.Studio.HairEditor.DesignEditor;
    using global::MilaBex.UI.Component;
    using global::MilaBex.UI.GenericCamera;
    using MultipleRenderTextureCamera = global::MilaBex.UI.GenericCamera.MultipleRenderTextureCamera;

    public sealed partial class HairDesignEditorViewPanel : global::Mux.Markup.RectTransform
    {
        /// <summary>
        /// The var pattern always matches, even on null, so the explicit common3D != null test
        /// decides the branch. A null view model, GlobalBus or Common3D gives (default, false). A
        /// present Common3D always gives HasValue true, whatever AvatarCamera holds. This lets
        /// callers tell a broken path from an empty value.
        /// </summary>
        private static (MultipleRenderTextureCamera Value, bool HasValue) GetAvatarCamera(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.GlobalBus?.Common3D is var common3D && common3D != null ? (common3D.AvatarCamera, true) : default;
        /// <summary>
        /// Writes only when the view model, GlobalBus and Common3D are all non-null. Otherwise the
        /// value is dropped without error, so setting a camera before the bus is attached has no
        /// effect.
        /// </summary>
        private static void SetAvatarCamera(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, MultipleRenderTextureCamera value) { if (viewModel?.GlobalBus?.Common3D is var common3D && common3D != null) { common3D.AvatarCamera = value; } }
        /// <summary>
        /// AvatarCameraPart0 to Part2 return the view model, its GlobalBus and its Common3D in path
        /// order. Unlike the getter, they use plain member access. Part1 therefore expects a
        /// non-null view model, and Part2 also needs a non-null GlobalBus; otherwise a
        /// NullReferenceException is thrown.
        /// </summary>
        private static object AvatarCameraPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object AvatarCameraPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.GlobalBus;
        private static object AvatarCameraPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.GlobalBus.Common3D;
        /// <summary>
        /// Uses the same null-guarded path as the avatar camera binding, ending at
        /// Common3D.EventSystem3D. The two bindings share their first three links, so a null
        /// Common3D disables both at once.
        /// </summary>
        private static (EventSystem3D Value, bool HasValue) GetEventSystem3D(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.GlobalBus?.Common3D is var common3D && common3D != null ? (common3D.EventSystem3D, true) : default;
        private static void SetEventSystem3D(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, EventSystem3D value) { if (viewModel?.GlobalBus?.Common3D is var common3D && common3D != null) { common3D.EventSystem3D = value; } }
        /// <summary>
        /// These Part methods mirror AvatarCameraPart0 to Part2 exactly, because the path up to
        /// Common3D is identical.
        /// </summary>
        private static object EventSystem3DPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object EventSystem3DPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.GlobalBus;
        private static object EventSystem3DPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.GlobalBus.Common3D;
        /// <summary>
        /// Reads DesignEditor.CurrentTool and returns (default, false) when the view model or its
        /// DesignEditor is null.
        /// </summary>
        private static (Tool Value, bool HasValue) GetSelectToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.CurrentTool, true) : default;
        /// <summary>
        /// Every tool binding below writes this same CurrentTool property. Setting it here changes
        /// what the brush, retouch and control point getters report too; only the value passed in
        /// tells the bindings apart.
        /// </summary>
        private static void SetSelectToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, Tool value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.CurrentTool = value; } }
        /// <summary>
        /// Two-link path: the view model, then DesignEditor, which owns CurrentTool.
        /// </summary>
        private static object SelectToolPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object SelectToolPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Looks up the label under the fixed key "Select" in AvatarEditorCommonToolsDictionary.
        /// The null guard covers the view model, DesignEditor and the dictionary, but not the key
        /// lookup itself. Label bindings have no setter and are read-only.
        /// </summary>
        private static (string Value, bool HasValue) GetSelectToolLabel(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor?.AvatarEditorCommonToolsDictionary is var dictionary && dictionary != null ? (dictionary["Select"], true) : default;
        /// <summary>
        /// Three-link path that ends at the tools dictionary rather than at DesignEditor, because
        /// the label is read from the dictionary.
        /// </summary>
        private static object SelectLabelPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object SelectLabelPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        private static object SelectLabelPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor.AvatarEditorCommonToolsDictionary;
        /// <summary>
        /// Same body as GetSelectToolCurrentTool, reading the shared CurrentTool.
        /// </summary>
        private static (Tool Value, bool HasValue) GetBrushToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.CurrentTool, true) : default;
        /// <summary>
        /// Writes the shared CurrentTool with the same guard as the select setter.
        /// </summary>
        private static void SetBrushToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, Tool value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.CurrentTool = value; } }
        private static object BrushToolPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object BrushToolPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Same lookup as the select label, using the key "Brush".
        /// </summary>
        private static (string Value, bool HasValue) GetBrushToolLabel(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor?.AvatarEditorCommonToolsDictionary is var dictionary && dictionary != null ? (dictionary["Brush"], true) : default;
        private static object BrushLabelPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object BrushLabelPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        private static object BrushLabelPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor.AvatarEditorCommonToolsDictionary;
        /// <summary>
        /// Reads the shared CurrentTool again. The retouch binding also has an availability flag
        /// below that the other tools lack.
        /// </summary>
        private static (Tool Value, bool HasValue) GetRetouchToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.CurrentTool, true) : default;
        private static void SetRetouchToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, Tool value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.CurrentTool = value; } }
        private static object RetouchToolPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object RetouchToolPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Read-only flag from DesignEditor.CanUseRetouchTool. The tuple separates two cases: a
        /// missing DesignEditor gives (false, false), while an editor that forbids retouching gives
        /// (false, true).
        /// </summary>
        private static (bool Value, bool HasValue) GetCanUseRetouchTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.CanUseRetouchTool, true) : default;
        private static object CanUseRetouchToolPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object CanUseRetouchToolPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Uses the key "Retouch" in the tools dictionary.
        /// </summary>
        private static (string Value, bool HasValue) GetRetouchToolLabel(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor?.AvatarEditorCommonToolsDictionary is var dictionary && dictionary != null ? (dictionary["Retouch"], true) : default;
        private static object RetouchLabelPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object RetouchLabelPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        private static object RetouchLabelPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor.AvatarEditorCommonToolsDictionary;
        /// <summary>
        /// Reads the shared CurrentTool for the control point binding.
        /// </summary>
        private static (Tool Value, bool HasValue) GetControlPointToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.CurrentTool, true) : default;
        private static void SetControlPointToolCurrentTool(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, Tool value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.CurrentTool = value; } }
        private static object ControlPointToolPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object ControlPointToolPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Uses the key "ControlPoint" in the tools dictionary, with the same guard as the other
        /// tool labels.
        /// </summary>
        private static (string Value, bool HasValue) GetControlPointToolLabel(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor?.AvatarEditorCommonToolsDictionary is var dictionary && dictionary != null ? (dictionary["ControlPoint"], true) : default;
        private static object ControlPointLabelPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object ControlPointLabelPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        private static object ControlPointLabelPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor.AvatarEditorCommonToolsDictionary;
        /// <summary>
        /// Read-only DesignEditor.IsGizmoSelectable with no setter; it returns (false, false) when
        /// DesignEditor is null.
        /// </summary>
        private static (bool Value, bool HasValue) GetIsGizmoSelectable(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.IsGizmoSelectable, true) : default;
        private static object IsGizmoSelectablePart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object IsGizmoSelectablePart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// The translate, rotate and scale interactable getters all read the same
        /// IsGizmoInteractable, so the three gizmos are enabled or disabled together.
        /// </summary>
        private static (bool Value, bool HasValue) GetTranslateGizmoInteractable(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.IsGizmoInteractable, true) : default;
        private static object TranslateGizmoInteractablePart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object TranslateGizmoInteractablePart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Reads the shared GizmoIconMode. The translate, rotate and scale mode bindings all read
        /// and write this one property, so choosing one gizmo changes the value the other two
        /// report.
        /// </summary>
        private static (GizmoMode Value, bool HasValue) GetTranslateGizmoIconMode(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.GizmoIconMode, true) : default;
        /// <summary>
        /// Skips the write when DesignEditor is null.
        /// </summary>
        private static void SetTranslateGizmoIconMode(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, GizmoMode value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.GizmoIconMode = value; } }
        private static object TranslateGizmoModePart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object TranslateGizmoModePart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Gizmo labels come from AvatarEditorCommonGizmosDictionary, a separate dictionary from
        /// the tool labels, here under the key "Translate".
        /// </summary>
        private static (string Value, bool HasValue) GetTranslateGizmoLabel(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor?.AvatarEditorCommonGizmosDictionary is var dictionary && dictionary != null ? (dictionary["Translate"], true) : default;
        private static object TranslateLabelPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object TranslateLabelPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// The path ends at the gizmos dictionary, parallel to the tool label paths.
        /// </summary>
        private static object TranslateLabelPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor.AvatarEditorCommonGizmosDictionary;
        /// <summary>
        /// Reads the same IsGizmoInteractable as the translate binding.
        /// </summary>
        private static (bool Value, bool HasValue) GetRotateGizmoInteractable(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.IsGizmoInteractable, true) : default;
        private static object RotateGizmoInteractablePart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object RotateGizmoInteractablePart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Reads the shared GizmoIconMode for the rotate binding.
        /// </summary>
        private static (GizmoMode Value, bool HasValue) GetRotateGizmoIconMode(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.GizmoIconMode, true) : default;
        /// <summary>
        /// Writes the same GizmoIconMode as the translate setter.
        /// </summary>
        private static void SetRotateGizmoIconMode(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, GizmoMode value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.GizmoIconMode = value; } }
        private static object RotateGizmoModePart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object RotateGizmoModePart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Uses the key "Rotate" in the gizmos dictionary.
        /// </summary>
        private static (string Value, bool HasValue) GetRotateGizmoLabel(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor?.AvatarEditorCommonGizmosDictionary is var dictionary && dictionary != null ? (dictionary["Rotate"], true) : default;
        private static object RotateLabelPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object RotateLabelPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        private static object RotateLabelPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor.AvatarEditorCommonGizmosDictionary;
        /// <summary>
        /// Reads the same IsGizmoInteractable as the other two gizmo bindings.
        /// </summary>
        private static (bool Value, bool HasValue) GetScaleGizmoInteractable(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.IsGizmoInteractable, true) : default;
        private static object ScaleGizmoInteractablePart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object ScaleGizmoInteractablePart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Reads the shared GizmoIconMode for the scale binding.
        /// </summary>
        private static (GizmoMode Value, bool HasValue) GetScaleGizmoIconMode(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.GizmoIconMode, true) : default;
        private static void SetScaleGizmoIconMode(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, GizmoMode value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.GizmoIconMode = value; } }
        private static object ScaleGizmoModePart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object ScaleGizmoModePart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        /// <summary>
        /// Uses the key "Scale" in the gizmos dictionary.
        /// </summary>
        private static (string Value, bool HasValue) GetScaleGizmoLabel(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor?.AvatarEditorCommonGizmosDictionary is var dictionary && dictionary != null ? (dictionary["Scale"], true) : default;
        private static object ScaleLabelPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object ScaleLabelPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
        private static object ScaleLabelPart2(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor.AvatarEditorCommonGizmosDictionary;
        /// <summary>
        /// Reads DesignEditor.IsMirroring. As with the retouch flag, (false, false) means there is
        /// no DesignEditor, while (false, true) means mirroring is off.
        /// </summary>
        private static (bool Value, bool HasValue) GetIsMirroring(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel?.DesignEditor is var designEditor && designEditor != null ? (designEditor.IsMirroring, true) : default;
        /// <summary>
        /// Two-way counterpart that sets IsMirroring only when DesignEditor exists; otherwise the
        /// change is discarded.
        /// </summary>
        private static void SetIsMirroring(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel, bool value) { if (viewModel?.DesignEditor is var designEditor && designEditor != null) { designEditor.IsMirroring = value; } }
        private static object IsMirroringPart0(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel;
        private static object IsMirroringPart1(MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel) => viewModel.DesignEditor;
    }
}
