/*
 * Builds the message overlay view by calling InitializeComponent on construction.
 */
using Mux.Markup;

namespace MilaBex.Studio.MessageOverlay.View
{
	public sealed partial class MessageOverlayTransform : RectTransform
	{
		public MessageOverlayTransform()
		{
			InitializeComponent();
		}
	}
}
