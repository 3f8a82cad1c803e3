/*
 * Wraps one TermsOfUseDialogTransform, whose type is written in full because the property shares
 * its simple name. The reference is stored as passed and cannot be replaced later.
 */
namespace MilaBex.UI.Messages.Main.Studio.Model.View
{
    public sealed class View
    {
        public MilaBex.UI.Messages.Main.Studio.Model.View.TermsOfUseDialogTransform.TermsOfUseDialogTransform TermsOfUseDialogTransform
        {
            get;
        }

        public View(MilaBex.UI.Messages.Main.Studio.Model.View.TermsOfUseDialogTransform.TermsOfUseDialogTransform TermsOfUseDialogTransform)
        {
            this.TermsOfUseDialogTransform = TermsOfUseDialogTransform;
        }
    }
}
