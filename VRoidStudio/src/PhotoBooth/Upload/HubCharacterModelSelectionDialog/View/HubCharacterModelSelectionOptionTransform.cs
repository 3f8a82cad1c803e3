/*
 * Builds the view for a single character model option from XAML at runtime. It forwards clicks to
 * the HubCharacterModelSelectionOptionViewModel set as its BindingContext. Static accessor
 * functions read the Gray10 and TextMediumEmphasis colors, ThumbnailTextureSource and Name from
 * that view model. Each value accessor returns a (value, bool) pair, which is default and false
 * when a step along the path is null. Paired accessors return the view model itself or its
 * ColorSet.
 */
namespace VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.View
{
	public sealed partial class HubCharacterModelSelectionOptionTransform : Mux.Markup.RectTransform
	{
		/// <summary>
		/// InitializeComponent is called in the constructor, so the option view is built when it is
		/// created.
		/// </summary>
		public HubCharacterModelSelectionOptionTransform ()
		{
			this.InitializeComponent ();
		}

		/// <summary>
		/// The BindingContext must be a HubCharacterModelSelectionOptionViewModel when this runs. A
		/// null context or a context of another type throws instead of forwarding the click.
		/// </summary>
		private void OnClick ()
		{
			((global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)BindingContext).OnClick ();
		}

		/// <summary>
		/// Loads this type's XAML onto the instance.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.View.HubCharacterModelSelectionOptionTransform>(this, typeof(HubCharacterModelSelectionOptionTransform));
		}

		/// <summary>
		/// xe returns ColorSet.Gray10 with true. It returns default(Color) with false when the view
		/// model or its ColorSet is null.
		/// </summary>
		private static global::System.ValueTuple<global::UnityEngine.Color, bool> xe(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { var o = (object)a; if (o != null) { o = ((global::MilaBex.UI.ViewModelBase)o).ColorSet; if (o != null) return new global::System.ValueTuple<global::UnityEngine.Color, bool>(((global::MilaBex.UI.ColorSet)o).Gray10, true); } return default(global::System.ValueTuple<global::UnityEngine.Color, bool>); }
		private static object xf(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a; }
		/// <summary>
		/// xg returns the ColorSet step that xe reads, and xf on the line above returns the view
		/// model.
		/// </summary>
		private static object xg(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { return ((global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a).ColorSet; }
		/// <summary>
		/// Only the view model is checked for null, so a null thumbnail source is returned with the
		/// flag set to true.
		/// </summary>
		private static global::System.ValueTuple<global::MilaBex.UI.TextureSource.ITextureSource, bool> xh(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { var c = (global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a; if (a != null) return new global::System.ValueTuple<global::MilaBex.UI.TextureSource.ITextureSource, bool>(c.ThumbnailTextureSource, true); return default(global::System.ValueTuple<global::MilaBex.UI.TextureSource.ITextureSource, bool>); }
		private static object xi(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a; }
		/// <summary>
		/// xj returns Name with true whenever the view model is non-null, even if Name itself is
		/// null.
		/// </summary>
		private static global::System.ValueTuple<string, bool> xj(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { var c = (global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a; if (a != null) return new global::System.ValueTuple<string, bool>(c.Name, true); return default(global::System.ValueTuple<string, bool>); }
		private static object xk(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a; }
		/// <summary>
		/// xl returns ColorSet.TextMediumEmphasis. It follows the same null rules as xe.
		/// </summary>
		private static global::System.ValueTuple<global::UnityEngine.Color, bool> xl(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { var o = (object)a; if (o != null) { o = ((global::MilaBex.UI.ViewModelBase)o).ColorSet; if (o != null) return new global::System.ValueTuple<global::UnityEngine.Color, bool>(((global::MilaBex.UI.ColorSet)o).TextMediumEmphasis, true); } return default(global::System.ValueTuple<global::UnityEngine.Color, bool>); }
		private static object xm(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a; }
		/// <summary>
		/// xn returns the ColorSet that xl reads from, and xm on the line above returns the view
		/// model.
		/// </summary>
		private static object xn(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel a) { return ((global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel)a).ColorSet; }
	}
}
