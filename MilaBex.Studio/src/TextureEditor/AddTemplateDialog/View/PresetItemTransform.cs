/*
 * Item view for one preset, laid out from XAML at runtime, whose binding context is expected to be
 * a PresetViewModel. A click forwards to the view model's Select. The static helpers read colours,
 * fonts, a thumbnail source and translated names from that view model. The tuple-returning ones
 * give (value, true), or (default, false) when the view model or the ColorSet or Resources object
 * in their path is null. The object-returning ones return the argument or one step of the path as
 * it is.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Linq.Expressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Mux.Markup;
using MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel;

namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.View
{
	public sealed partial class PresetItemTransform : RectTransform
	{
		public PresetItemTransform ()
		{
			this.InitializeComponent ();
		}

		/// <summary>
		/// Casts BindingContext to PresetViewModel. A context of another type throws
		/// InvalidCastException, and a null context throws when Select is called.
		/// </summary>
		private void OnClick()
		{
			((PresetViewModel) BindingContext).Select();
		}
	    /// <summary>
	    /// Parses the XAML for this type and applies it to this instance.
	    /// </summary>
	    void __InitComponentRuntime ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.View.PresetItemTransform));
        }

        // Gray10
        static private (global::UnityEngine.Color, bool) azm(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            // Gray10 is a Color value, so the null test really checks ColorSet. When ColorSet is
            // present, the result is always (Gray10, true). azt and bab follow the same rule for
            // their colours.
            return (a is null || a.ColorSet?.Gray10 is null) ? default((global::UnityEngine.Color, bool)) : ( a.ColorSet.Gray10,  true);
        }
        static private global::System.Object azn(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            // Returns its argument unchanged as an object. azq, azs, azu, azx, baa, bac and baf do
            // the same.
            return a;
        }

        // ColorSet
        static private global::System.Object azo(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            // There is no null check, so the view model must be non-null. The same applies to azv,
            // azy, bad and bag.
            return a.ColorSet;
        }

        static private (global::MilaBex.UI.TextureSource.ITextureSource, bool) azp(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            // The flag depends only on the view model. A null ThumbnailTextureSource still yields
            // (null, true).
            return (a is null) ? default((global::MilaBex.UI.TextureSource.ITextureSource, bool)) : ( a.ThumbnailTextureSource,  true);
        }
        static private global::System.Object azq(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a;
        }

        static private (global::System.String, bool) azr(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            // As with the thumbnail, a null TranslatedDisplayName is returned with the flag still
            // true. azz behaves the same for TranslatedTemplateName.
            return (a is null) ? default((global::System.String, bool)) : ( a.TranslatedDisplayName,  true);
        }
        static private global::System.Object azs(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a;
        }

        // TextMediumEmphasis
        static private (global::UnityEngine.Color, bool) azt(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return (a is null || a.ColorSet?.TextMediumEmphasis is null) ? default((global::UnityEngine.Color, bool)) : ( a.ColorSet.TextMediumEmphasis,  true);
        }
        static private global::System.Object azu(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a;
        }

        // ColorSet
        static private global::System.Object azv(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a.ColorSet;
        }

        // BoldFont
        static private (global::UnityEngine.Font, bool) azw(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            // Only a null view model or a null Resources makes the flag false. A null BoldFont is
            // returned as (null, true).
            return (a is null || a.Resources is null) ? default((global::UnityEngine.Font, bool)) : ( a.Resources.BoldFont,  true);
        }
        static private global::System.Object azx(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a;
        }

        // Resources
        static private global::System.Object azy(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a.Resources;
        }

        static private (global::System.String, bool) azz(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return (a is null) ? default((global::System.String, bool)) : ( a.TranslatedTemplateName,  true);
        }
        static private global::System.Object baa(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a;
        }

        // TextLowEmphasis
        static private (global::UnityEngine.Color, bool) bab(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return (a is null || a.ColorSet?.TextLowEmphasis is null) ? default((global::UnityEngine.Color, bool)) : ( a.ColorSet.TextLowEmphasis,  true);
        }
        static private global::System.Object bac(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a;
        }

        // ColorSet
        static private global::System.Object bad(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a.ColorSet;
        }

        // RegularFont
        static private (global::UnityEngine.Font, bool) bae(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            // Follows the same rule as azw, but reads RegularFont instead of BoldFont.
            return (a is null || a.Resources is null) ? default((global::UnityEngine.Font, bool)) : ( a.Resources.RegularFont,  true);
        }
        static private global::System.Object baf(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a;
        }

        // Resources
        static private global::System.Object bag(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel a) {
            return a.Resources;
        }

    }
}
