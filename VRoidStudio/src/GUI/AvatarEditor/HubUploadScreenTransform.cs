// This is an auto-generated content from a Markup.
// DO NOT EDIT!
using Mux;
using Mux.Markup;
using UnityEngine;
using UI = UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.UI;
using MilaBex.UI.Component;
using static MilaBex.UI.Component.IdleDetector;
using SDK = VRoidSDK;
using vrm = VRM;
using Colorful;
using MilaBex.Studio;
using Mux.Markup.UI;
using MilaBex.UI.Messages;
namespace VRoidStudio.GUI.AvatarEditor
{
	/// <summary>
	/// Transform 定義クラス。
	/// HUB登録画面
	/// </summary>
	public sealed partial class HubUploadScreenTransform : TranslatableRectTransform
	{
		protected override void TextPropertyChange ()
		{
			// テキストの言語切り替え時にバインドプロパティを更新するように仕込んでおく。
			OnPropertyChanged ("Title");
		}

		
		/// <summary>
		/// タイトルのテキスト。
		/// </summary>
		public string Title => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.HubUploadScreenTransform.Title;

		
/// <summary>
/// Initializes a new instance of the <see cref="HubUploadScreenTransform"/> class.
/// </summary>
		public HubUploadScreenTransform()
		{
			// initialized
			InitializeComponent ();
		}


		private void OnClickGoBackButton ()
		{
			var viewModel = base.BindingContext as MilaBex.Studio.HubUploadScreen.ViewModel;
			viewModel.GoBack ();
		}

		private void __InitComponentRuntime()
		{
			this.LoadFromXaml (typeof(HubUploadScreenTransform));
		}
	}
}
