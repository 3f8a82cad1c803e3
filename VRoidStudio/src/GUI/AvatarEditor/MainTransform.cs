// This is an auto-generated content from a Markup.
// DO NOT EDIT!
using System.ComponentModel;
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
using MilaBex.Studio.View;
namespace VRoidStudio.GUI.AvatarEditor
{
	/// <summary>
	/// Transform 定義クラス。
	/// アバターエディターのメイン画面
	/// </summary>
	public sealed partial class MainTransform : Mux.Markup.Transform
	{

		/// <summary>
		/// モデルビュー
		/// </summary>
		public MilaBex.Studio.View.EditModelTransform EditModelTransform => (MilaBex.Studio.View.EditModelTransform)GetValue (EditModelTransformProperty);
		public static readonly BindablePropertyKey s_editModelTransformPropertyKey = BindableProperty.CreateReadOnly("EditModelTransform", typeof(MilaBex.Studio.View.EditModelTransform), typeof(MainTransform), default(MilaBex.Studio.View.EditModelTransform));
		public static readonly BindableProperty EditModelTransformProperty = s_editModelTransformPropertyKey.BindableProperty;

		/// <summary>
		/// モデルビュー
		/// </summary>
		public MilaBex.Studio.View.PreviewModelTransform PreviewModelTransform => (MilaBex.Studio.View.PreviewModelTransform)GetValue (PreviewModelTransformProperty);
		public static readonly BindablePropertyKey s_previewModelTransformPropertyKey = BindableProperty.CreateReadOnly("PreviewModelTransform", typeof(MilaBex.Studio.View.PreviewModelTransform), typeof(MainTransform), default(MilaBex.Studio.View.PreviewModelTransform));
		public static readonly BindableProperty PreviewModelTransformProperty = s_previewModelTransformPropertyKey.BindableProperty;
		
/// <summary>
/// Initializes a new instance of the <see cref="MainTransform"/> class.
/// </summary>
		public MainTransform()
		{
			// initialized
			InitializeComponent ();
		}

		protected override void AwakeInMainThread ()
		{
			base.AwakeInMainThread ();

			SetValue (
				s_editModelTransformPropertyKey,
				(MilaBex.Studio.View.EditModelTransform)_editModelTransform
			);
			SetValue (
				s_previewModelTransformPropertyKey,
				(MilaBex.Studio.View.PreviewModelTransform)_previewModelTransform
			);
		}

		private void OnIdleDetect (MilaBex.UI.Component.IdleDetector.IdleDetectEventArgs idleDetectEventArgs)
		{
			var viewModel = BindingContext as MilaBex.Studio.MainViewModel;
			if( viewModel == null )
			{
				return;
			}
			viewModel.GlobalBus.InvokeOnIdleDetect(idleDetectEventArgs);
		}

		private void __InitComponentRuntime()
		{
			var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope (this.LoadFromXaml (typeof(MainTransform)));
			_editModelTransform = (MilaBex.Studio.View.EditModelTransform )nameScope.FindByName ("_editModelTransform");
			_previewModelTransform = (MilaBex.Studio.View.PreviewModelTransform )nameScope.FindByName ("_previewModelTransform");
		}
	}
}
