/*
 * Forwards this panel's UI events to the PhotoBoothViewModel held in BindingContext, one
 * view-model call per handler; each cast throws unless that view model is bound.
 */
using UnityEngine.EventSystems;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
	public sealed partial class Print3DPropertyPanel : Mux.Markup.RectTransform
	{
		public Print3DPropertyPanel()
		{
			this.InitializeComponent();
		}

		private void OnConfirm()
		{
			((PhotoBoothViewModel)base.BindingContext).SwitchPrint3DStep();
		}

		private void OnExport()
		{
			((PhotoBoothViewModel)base.BindingContext).ExportPrint3D();
		}

		/// <summary>
		/// The event data is ignored; only the view-model call matters.
		/// </summary>
		private void OnLinkFactory(BaseEventData data)
		{
			((PhotoBoothViewModel)base.BindingContext).LinkFactory();
		}

		private void OnLink3DPrintCaution(BaseEventData data)
		{
			((PhotoBoothViewModel)base.BindingContext).Link3DPrintCaution();
		}
	}
}
