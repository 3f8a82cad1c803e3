/*
 * Pairs a TermsOfUseItemViewModel with a View, both required constructor arguments stored as
 * given. View in turn leads to the dialog strings, so Model.View.TermsOfUseDialogTransform.Title
 * is one full path.
 */
namespace MilaBex.UI.Messages.Main.Studio.Model
{
    public sealed class Model
    {
        public MilaBex.UI.Messages.Main.Studio.Model.TermsOfUseItemViewModel.TermsOfUseItemViewModel TermsOfUseItemViewModel
        {
            get;
        }

        public MilaBex.UI.Messages.Main.Studio.Model.View.View View
        {
            get;
        }

        public Model(MilaBex.UI.Messages.Main.Studio.Model.TermsOfUseItemViewModel.TermsOfUseItemViewModel TermsOfUseItemViewModel, MilaBex.UI.Messages.Main.Studio.Model.View.View View)
        {
            this.TermsOfUseItemViewModel = TermsOfUseItemViewModel;
            this.View = View;
        }
    }
}
