/*
 * Code-behind for one article row, whose button handler opens that article through its bound
 * ArticleViewModel.
 */
using Mux.Markup;
using MilaBex.UI;

namespace MilaBex.Studio.Announcements.View
{
	public sealed partial class ArticleTransform : RectTransform
	{
		public ArticleTransform()
		{
			InitializeComponent();
		}

		void OnClickButton()
		{
			((ArticleViewModel)this.BindingContext).OpenArticle();
		}
	}
}
