/*
 * Wraps a CurrentFileModel for binding. It builds the engine's view model from the model's engine
 * and the edit transform. Preview-context changes are routed through this class so that each one
 * raises a PreviewContext notification.
 */
using MilaBex.Studio.Engine;
using MilaBex.Studio.View;
using MilaBex.UI;
using CyveZo.Editing;

namespace MilaBex.Studio
{
    public sealed class CurrentFileViewModel : ViewModelBase
    {
        public readonly CurrentFileModel model;

        public ViewModel Engine { get; }
        /// <summary>
        /// Reads the model's field directly, so listeners only learn of changes made through this
        /// class's two methods.
        /// </summary>
        public Context PreviewContext => model.previewContext;
        public EditModelTransform EditModelTransform { get; }
        public PreviewModelTransform PreviewModelTransform { get; }

        public CurrentFileViewModel(BindableResources resources, CurrentFileModel model, EditModelTransform editModelTransform, PreviewModelTransform previewModelTransform) : base(resources)
        {
            this.model = model;
            Engine = new ViewModel(resources, model.engine, editModelTransform);
            EditModelTransform = editModelTransform;
            PreviewModelTransform = previewModelTransform;
        }

        public Context RecreatePreviewContext()
        {
            var context = model.RecreatePreviewContext();
            OnPropertyChanged(nameof(PreviewContext));
            return context;
        }

        public void ClearPreviewContext()
        {
            // Clears the field directly, with the same effect as
            // CurrentFileModel.ClearPreviewContext.
            model.previewContext = null;
            OnPropertyChanged(nameof(PreviewContext));
        }
    }
}
