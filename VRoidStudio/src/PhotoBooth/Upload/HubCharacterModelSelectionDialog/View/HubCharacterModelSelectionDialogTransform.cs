/*
 * Builds the character model selection dialog view from XAML at runtime. It also defines static
 * accessor functions that read values from a HubCharacterModelSelectionDialogViewModel: the
 * localized "Message" text, two ColorSet colors and the Options collection. Each value accessor
 * returns a (value, bool) pair. The flag is false, with a default value, when a step along the
 * path is null. Paired accessors return the object at each step along the way: the view model
 * itself, its Dictionary or its ColorSet.
 */
namespace VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.View
{
	public sealed partial class HubCharacterModelSelectionDialogTransform : MilaBex.Studio.Dialog.View.TitledClosableDialogTransform
	{
		/// <summary>
		/// InitializeComponent is called in the constructor, so the view is built as soon as an
		/// instance exists.
		/// </summary>
		public HubCharacterModelSelectionDialogTransform ()
		{
			this.InitializeComponent ();
		}

		/// <summary>
		/// Loads the XAML that belongs to this type onto this instance.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.View.HubCharacterModelSelectionDialogTransform>(this, typeof(HubCharacterModelSelectionDialogTransform));
		}

		/// <summary>
		/// If the view model and its Dictionary are both non-null, wt returns the "Message" entry
		/// with true. Otherwise it returns (null, false).
		/// </summary>
		private static global::System.ValueTuple<string, bool> wt(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { var o = (object)a; if (o != null) { o = ((global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)o).Dictionary; if (o != null) return new global::System.ValueTuple<string, bool>(((global::MilaBex.Studio.UICulture.SuffixDictionary)o)["Message"], true); } return default(global::System.ValueTuple<string, bool>); }
		/// <summary>
		/// wu returns the view model itself as an object, without any other work.
		/// </summary>
		private static object wu(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a; }
		/// <summary>
		/// wv returns the view model's Dictionary, which is the step wt reads "Message" from.
		/// </summary>
		private static object wv(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { return ((global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a).Dictionary; }
		/// <summary>
		/// ww returns ColorSet.TextMediumEmphasis with true. If the view model or its ColorSet is
		/// null, it returns default(Color), which is all zeros, with false.
		/// </summary>
		private static global::System.ValueTuple<global::UnityEngine.Color, bool> ww(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { var o = (object)a; if (o != null) { o = ((global::MilaBex.UI.ViewModelBase)o).ColorSet; if (o != null) return new global::System.ValueTuple<global::UnityEngine.Color, bool>(((global::MilaBex.UI.ColorSet)o).TextMediumEmphasis, true); } return default(global::System.ValueTuple<global::UnityEngine.Color, bool>); }
		/// <summary>
		/// wx returns the view model as an object, the first step of the path that ww reads.
		/// </summary>
		private static object wx(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a; }
		/// <summary>
		/// wy returns the view model's ColorSet, the step that ww and xb take their colors from.
		/// </summary>
		private static object wy(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { return ((global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a).ColorSet; }
		/// <summary>
		/// Only the view model is checked for null. A null Options collection is still returned
		/// with the flag set to true.
		/// </summary>
		private static global::System.ValueTuple<global::System.Collections.ObjectModel.ObservableCollection<VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel>, bool> wz(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { var c = (global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a; if (a != null) return new global::System.ValueTuple<global::System.Collections.ObjectModel.ObservableCollection<VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel>, bool>(c.Options, true); return default(global::System.ValueTuple<global::System.Collections.ObjectModel.ObservableCollection<VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionOptionViewModel>, bool>); }
		private static object xa(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a; }
		/// <summary>
		/// xb returns ColorSet.GrayWhite. It follows the same null rules as ww.
		/// </summary>
		private static global::System.ValueTuple<global::UnityEngine.Color, bool> xb(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { var o = (object)a; if (o != null) { o = ((global::MilaBex.UI.ViewModelBase)o).ColorSet; if (o != null) return new global::System.ValueTuple<global::UnityEngine.Color, bool>(((global::MilaBex.UI.ColorSet)o).GrayWhite, true); } return default(global::System.ValueTuple<global::UnityEngine.Color, bool>); }
		private static object xc(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { return (VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a; }
		/// <summary>
		/// xd returns the ColorSet step for xb, and xc on the line above returns the view model.
		/// </summary>
		private static object xd(VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel a) { return ((global::VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel)a).ColorSet; }
	}
}
