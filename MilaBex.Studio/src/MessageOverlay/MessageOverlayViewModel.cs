/*
 * Shows a message overlay and, while it is shown, enables running in the background via
 * RunInBackgroundUtil; Finish clears the message and restores that setting, so Start and Finish
 * pair up.
 */
using MilaBex.Studio.Util;
using MilaBex.UI;

namespace MilaBex.Studio.MessageOverlay
{
	public sealed class MessageOverlayViewModel : ViewModelBase, IMessageOverlayProvider
	{
		public MessageOverlayViewModel(BindableResources resources) : base(resources)
		{
		}

		private bool _isShow;
		private string _message = "";

		public string Message => _message;
		public bool IsShow => _isShow;

		public void Start(string message)
		{
			RunInBackgroundUtil.Enable();
			_message = message;
			_isShow = true;
			// Both properties are notified only after both fields change, so bindings see message
			// and visibility together.
			OnPropertyChanged(nameof(Message));
			OnPropertyChanged(nameof(IsShow));
		}

		public void Finish()
		{
			_message = "";
			_isShow = false;
			RunInBackgroundUtil.Restore();
			OnPropertyChanged(nameof(Message));
			OnPropertyChanged(nameof(IsShow));
		}
	}
}
