/*
 * Panel exposing a brush colour and a colour palette as bindable properties. Both are two-way by
 * default, so edits inside the panel write back to their bound sources. Its content is loaded from
 * XAML.
 */
using Mux.Markup;
using MilaBex.UI;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
	public sealed partial class BrushConfigPanel : RectTransform
	{
		#region 公開インスタンスフィールド

		/// <summary>
		/// White unless a value is bound or set.
		/// </summary>
		public static readonly BindableProperty UnityColorProperty = BindableProperty.Create("UnityColor", typeof(Color), typeof(BrushConfigPanel), Color.white, BindingMode.TwoWay, null, null, null, null, null);
		/// <summary>
		/// Null by default.
		/// </summary>
		public static readonly BindableProperty ColorPaletteProperty = BindableProperty.Create("ColorPalette", typeof(ColorPaletteViewModel), typeof(BrushConfigPanel), null, BindingMode.TwoWay, null, null, null, null, null);

		#endregion

		#region 公開インスタンスメソッド

		public BrushConfigPanel()
		{
			InitializeComponent();
		}

		#endregion

		#region 公開インスタンスプロパティ

		public Color UnityColor
		{
			get { return (Color)GetValue(UnityColorProperty); }
			set { SetValue(UnityColorProperty, value); }
		}

		public ColorPaletteViewModel ColorPalette
		{
			get { return (ColorPaletteViewModel)GetValue(ColorPaletteProperty); }
			set { SetValue(ColorPaletteProperty, value); }
		}

		#endregion

		#region 非公開インスタンスメソッド

		private void __InitComponentRuntime()
		{
			// Loads XAML for this type through the extension method called as a static, the same
			// as this.LoadFromXaml.
			Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BrushConfigPanel));
		}

		#endregion
	}
}
