/*
 * Code-behind for the announcement detail view, whose back handler closes the detail on its bound
 * AnnouncementViewModel.
 */
using System.Collections.Immutable;
using Mux.Markup;
using Mux.Markup.UI;
using MilaBex.UI;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.Announcements.View
{
	public sealed partial class AnnouncementTransform : RectTransform
	{
		public AnnouncementTransform()
		{
			InitializeComponent();
		}

		void OnClickPrev()
		{
			((AnnouncementViewModel)this.BindingContext).CloseAnnouncement();
		}
	}
}
