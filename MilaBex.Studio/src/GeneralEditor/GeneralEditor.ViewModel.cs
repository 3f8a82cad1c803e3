/*
 * Builds the general editor's five sub-editor view models and tracks which one is selected. All
 * five share the same resources, global bus, model and engine. SubEditors lists them in a fixed
 * order, and the constructor selects the first. Each assignment to CurrentSubEditor first
 * retargets the avatar's gaze and then raises change notifications for both the selection and its
 * zero-or-one-item wrapper, _CurrentSubEditors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.GeneralEditor.EyeExcursionEditor;
using MilaBex.Studio.GeneralEditor.OutlineParameterEditor;
using MilaBex.Studio.GeneralEditor.RimLightEditor;
using MilaBex.Studio.GeneralEditor.ShadingParameterEditor;
using MilaBex.Studio.GeneralEditor.SpringBonePropertyEditor;
using MilaBex.Studio.GeneralEditor.SubEditor.ViewModel;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.GeneralEditor
{
    public sealed class ViewModel : FeatureViewModelBase
    {
        public EyeExcursionEditor.ViewModel EyeExcursionEditor { get; }
        public OutlineParameterEditor.ViewModel OutlineParameterEditor { get; }
        public RimLightEditor.ViewModel RimLightEditor { get; }
        public ShadingParameterEditor.ViewModel ShadingParameterEditor { get; }
        public SpringBonePropertyEditor.ViewModel SpringBonePropertyEditor { get; }

        /// <summary>
        /// A new array is built on every read. Its order decides the initial selection:
        /// OutlineParameterEditor comes first, so it is what the constructor selects.
        /// </summary>
        public IEnumerable<SubEditorViewModelBase> SubEditors => new SubEditorViewModelBase[]
        {
            OutlineParameterEditor,
            RimLightEditor,
            ShadingParameterEditor,
            EyeExcursionEditor,
            SpringBonePropertyEditor,
        };

        /// <summary>
        /// There is no equality check, so assigning the same editor again still reruns the gaze
        /// logic and raises the notifications.
        /// </summary>
        private SubEditorViewModelBase _currentSubEditor;

        public SubEditorViewModelBase CurrentSubEditor
        {
            get => _currentSubEditor;
            set
            {
                _currentSubEditor = value;
                // The gaze target is updated before any notification fires, so handlers of
                // PropertyChanged see the avatar already retargeted.
                OnCurrentSubEditorChanged();
                OnPropertyChanged();
                // _CurrentSubEditors is computed from the selection and has no setter of its own,
                // so it must be notified here or bound lists would go stale.
                OnPropertyChanged(nameof(_CurrentSubEditors));
            }
        }

        /// <summary>
        /// Yields one element when an editor is selected and an empty sequence when the selection
        /// is null, so a list-style view shows at most the current editor.
        /// </summary>
        public IEnumerable<SubEditorViewModelBase> _CurrentSubEditors => new SubEditorViewModelBase[] {CurrentSubEditor}.Where(x => x != null);

        internal ViewModel(
            MilaBex.UI.BindableResources resources, GlobalBus globalBus, Model model, MilaBex.Studio.Engine.Model engine) : base(resources, globalBus)
        {
            EyeExcursionEditor = new EyeExcursionEditor.ViewModel(resources, globalBus, model, engine);
            OutlineParameterEditor = new OutlineParameterEditor.ViewModel(resources, globalBus, model, engine);
            RimLightEditor = new RimLightEditor.ViewModel(resources, globalBus, model, engine);
            ShadingParameterEditor = new ShadingParameterEditor.ViewModel(resources, globalBus, model, engine);
            SpringBonePropertyEditor = new SpringBonePropertyEditor.ViewModel(resources, globalBus, model, engine);

            // Must run after all five properties are assigned. An unassigned property would sit in
            // the array as null, and First() would select it. Going through the setter also clears
            // any gaze target when ModelUpdater exists, because Outline is not the eye editor.
            CurrentSubEditor = SubEditors.First();
        }

        /// <summary>
        /// Selecting the eye excursion editor makes the avatar look at the camera transform, but
        /// only if both ModelUpdater and AvatarCamera exist; otherwise the target is left as it
        /// was. Any other editor, or null, sets the target to null whenever ModelUpdater exists.
        /// </summary>
        private void OnCurrentSubEditorChanged()
        {
            if (CurrentSubEditor is EyeExcursionEditor.ViewModel)
            {
                if (globalBus.ModelUpdater != null && globalBus.Common3D.AvatarCamera != null)
                {
                    globalBus.ModelUpdater.GazeTarget = globalBus.Common3D.AvatarCamera.Transform;
                }
            }
            else if (globalBus.ModelUpdater != null)
            {
                globalBus.ModelUpdater.GazeTarget = null;
            }
        }

        /// <summary>
        /// Entering or leaving the feature changes nothing here; the gaze target changes only
        /// through CurrentSubEditor.
        /// </summary>
        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }
    }
}
