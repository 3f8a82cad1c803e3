/*
 * Code-behind for the light settings panel, whose reset action asks the bound PhotoBoothViewModel
 * to reset the light settings.
 */
using Xamarin.Forms.Xaml;
using UnityEngine;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
	public sealed partial class LightPropertyPanel
	{
		public LightPropertyPanel()
		{
			InitializeComponent();
		}

		private void OnResetLightSetting()
		{
			var viewModel = (PhotoBoothViewModel)BindingContext;
			viewModel.ResetLightSetting();
		}
	}
}
