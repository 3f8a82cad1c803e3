/*
 * Builds its component tree on construction and again on each Reload, and forwards pointer clicks
 * that hit no 3D object to the bound view model's bus.
 */
using Mux.Markup;
using UnityEngine;
using MilaBex.Studio;
using MilaBex.UI.Component;
using MilaBex.UI.Shortcut;
using RectTransform = Mux.Markup.RectTransform;

namespace VRoidStudio.GUI.AvatarEditor
{
	public sealed partial class UIRoot : RectTransform, IReloadable
	{
		public UIRoot() : base()
		{
			this.InitializeComponent();
		}

		public void Reload()
		{
			this.InitializeComponent();
		}

		private void OnPointerClickNotHit3D(EventSystem3D.PointerInfo pointerInfo)
		{
			// The cast throws unless the binding context is a MainViewModel.
			MainViewModel vm = (MainViewModel)this.BindingContext;
			vm.GlobalBus.InvokePointerClickNotHit3D(pointerInfo);
		}
	}
}
