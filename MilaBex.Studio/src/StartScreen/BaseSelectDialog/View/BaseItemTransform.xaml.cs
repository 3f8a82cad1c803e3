/*
 * Code-behind for one base entry in the list; a click forwards to the bound item view model's
 * Select.
 */
using Mux.Markup;
using MilaBex.Studio.StartScreen.BaseSelectDialog.ViewModel;

namespace MilaBex.Studio.StartScreen.BaseSelectDialog.View {
    public sealed partial class BaseItemTransform : RectTransform {
        public BaseItemTransform() => InitializeComponent();

        private void OnClick() {
            ((BaseItemViewModel)BindingContext).Select();
        }
    }
}
