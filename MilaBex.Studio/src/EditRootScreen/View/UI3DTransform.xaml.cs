/*
 * Code-behind for a Transform whose gizmo event handlers forward translate, rotate, scale and
 * edit-end events to the accessory editor's selected instance.
 */
using Mux.Markup;

namespace MilaBex.Studio.EditRootScreen.View
{
    public partial class UI3DTransform : Transform
    {
        public UI3DTransform()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// BindingContext must be a ViewModel or the cast throws; with no selected instance, the
        /// event is dropped.
        /// </summary>
        private void OnAccessoryTranslationUpdate(UI.View.GizmoTranslateTransform.TranslationUpdatedEventArgs eventArgs)
        {
            ((ViewModel)BindingContext).AccessoryEditor.SelectedInstance?.OnTranslationUpdate(eventArgs);
        }

        private void OnAccessoryRotationUpdate(UI.View.GizmoRotateTransform.RotationUpdatedEventArgs eventArgs)
        {
            ((ViewModel)BindingContext).AccessoryEditor.SelectedInstance?.OnRotationUpdate(eventArgs);
        }

        private void OnAccessoryScaleUpdate(UI.View.GizmoScaleTransform.ScaleUpdatedEventArgs eventArgs)
        {
            ((ViewModel)BindingContext).AccessoryEditor.SelectedInstance?.OnScaleUpdate(eventArgs);
        }

        /// <summary>
        /// Forwards the end of a gizmo drag, after any translation, rotation or scale updates for
        /// the same instance.
        /// </summary>
        private void OnAccessoryGizmoUpdateEnded(UI.View.GizmoTransformBase.UpdateEndedEventArgs eventArgs)
        {
            ((ViewModel)BindingContext).AccessoryEditor.SelectedInstance?.OnGizmoUpdateEnded(eventArgs);
        }
    }
}
