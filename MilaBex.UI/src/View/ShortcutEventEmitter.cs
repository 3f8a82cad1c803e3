/*
 * Connects a Unity-side shortcut component to a bindable ShortcutHandler. The constructor
 * subscribes HandleShortcut to a callback object, AwakeInMainThread hands that object to the
 * component body, and each invocation calls Handle on whichever handler is bound at that moment.
 */
using Mux.Markup;
using MilaBex.UI.Shortcut;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
	[UnityEngine.AddComponentMenu("Mux/UIBehaviour/ShortcutEventEmitter")]
	public sealed class ShortcutEventEmitter : Behaviour<Component.ShortcutEventEmitter>
	{
		public static readonly BindableProperty ShortcutHandlerProperty = BindableProperty.Create(nameof(ShortcutHandler),
			typeof(ShortcutHandler),
			typeof(ShortcutEventEmitter),
			null,
			BindingMode.OneWay);

		public ShortcutHandler ShortcutHandler {
			get { return (ShortcutHandler) GetValue(ShortcutHandlerProperty); }
			set { SetValue(ShortcutHandlerProperty, value); }
		}

		readonly Component.ShortcutEventEmitter.HandleShortcutEvent _handleShortcutCallback = new Component.ShortcutEventEmitter.HandleShortcutEvent();

		public ShortcutEventEmitter()
		{
			_handleShortcutCallback.AddListener(HandleShortcut);
		}

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();

			Body.handleShortcutCallback = _handleShortcutCallback;
		}

		void HandleShortcut()
		{
			// When no handler is bound, the shortcut is dropped.
			ShortcutHandler?.Handle();
		}
	}
}
