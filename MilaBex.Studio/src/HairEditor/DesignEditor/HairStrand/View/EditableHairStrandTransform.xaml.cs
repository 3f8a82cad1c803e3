/*
 * Code-behind for the editable hair strand transform; it only loads its paired XAML content.
 */
using Mux.Markup;
using Xamarin.Forms.Xaml;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.View
{
	public sealed partial class EditableHairStrandTransform : Transform
	{
		public EditableHairStrandTransform()
		{
			this.InitializeComponent();
		}
	}
}
