/*
 * Top of the texture editor chain: TextureEditor leads to AddTemplateDialog, then ViewModel, then
 * the dialog's strings.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.TextureEditor
{
	public sealed class TextureEditor
	{  
		public AddTemplateDialog.AddTemplateDialog AddTemplateDialog { get; }

		public TextureEditor
		(
			AddTemplateDialog.AddTemplateDialog AddTemplateDialog
		)
		{
			this.AddTemplateDialog = AddTemplateDialog;  
		}
	}
}
