/*
 * An error message dialog with a title and content that closes itself through the
 * provider-installed handler.
 */
namespace MilaBex.Studio.Dialog.ViewModel
{
    public sealed class ErrorDialogViewModel : DialogViewModelBase
    {
        public string Content { get; }

        public override Xamarin.Forms.DataTemplate DialogTemplate { get; } = new Xamarin.Forms.DataTemplate(typeof(MilaBex.Studio.Dialog.View.ErrorDialogTransform));

        public ErrorDialogViewModel(MilaBex.UI.BindableResources resources, string title, string content) : base(resources)
        {
            this.Title = title;
            this.Content = content;
        }

        public void Dismiss()
        {
            // Does nothing when no provider has attached a handler.
            this.DismissHandler?.Invoke();
        }
    }
}
