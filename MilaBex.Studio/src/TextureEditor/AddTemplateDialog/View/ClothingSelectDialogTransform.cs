/*
 * Dialog view that lists clothing categories and shows rows of presets for the selected category.
 * It exposes a read-only bindable property that holds the DataTemplate for preset items. It loads
 * its layout from XAML at runtime. Each static helper takes the dialog's view model. The
 * tuple-returning helpers follow a property path and return (value, true), or (default, false)
 * when a link they check is null. The object-returning helpers hand back the argument or one step
 * of a path directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel;
using MilaBex.Studio.Dialog.View;
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.View
{
    public sealed partial class ClothingSelectDialogTransform : TitledClosableDialogTransform
	{
        /// <summary>
        /// Registered read-only, so only code holding this private key can set it. Its default is a
        /// DataTemplate for PresetItemTransform, created once at registration, so every dialog
        /// instance starts with that same template object. The binding mode is OneWayToSource.
        /// </summary>
        static private readonly BindablePropertyKey s_PresetItemTransformTemplatePropertyKey = BindableProperty.CreateReadOnly("PresetItemTransformTemplate", typeof(DataTemplate), typeof(ClothingSelectDialogTransform), new DataTemplate(typeof(PresetItemTransform)), BindingMode.OneWayToSource, null, null, null, null, null);
        /// <summary>
        /// Public handle for reading and binding the value. Because the property is read-only,
        /// setting it through this handle is refused.
        /// </summary>
        static public readonly BindableProperty PresetItemTransformTemplateProperty = s_PresetItemTransformTemplatePropertyKey.BindableProperty;
        public global::Xamarin.Forms.DataTemplate PresetItemTransformTemplate
        {
            get => (global::Xamarin.Forms.DataTemplate)GetValue(PresetItemTransformTemplateProperty);
        }

		
        public ClothingSelectDialogTransform ()
		{
			this.InitializeComponent ();
		}
        /// <summary>
        /// Parses the XAML for this type and applies it to this instance, creating the child
        /// elements it declares.
        /// </summary>
        void __InitComponentRuntime ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.View.ClothingSelectDialogTransform));
        }

        /// <summary>
        /// Any non-null view model yields (MainCategories, true), even when MainCategories itself
        /// is null. Only a null view model gives (null, false).
        /// </summary>
        static private (global::System.Collections.Generic.IReadOnlyCollection<MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.CategoryItemViewModel>, bool) ayp(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return (a is null) ? default((global::System.Collections.Generic.IReadOnlyCollection<MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.CategoryItemViewModel>, bool)) : ( a.MainCategories,  true);
        }
        /// <summary>
        /// Returns its argument unchanged as an object. ays, ayv, azc, azf, azi and azk do the
        /// same.
        /// </summary>
        static private global::System.Object ayq(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a;
        }

        /// <summary>
        /// Counts OtherCategories. The flag is false when either the view model or the list is
        /// null. Example: three categories give (3, true), and a null list gives (0, false).
        /// </summary>
        static private (global::System.Int32, bool) ayr(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            global::System.Int32? __v1 = (a is null) ? (global::System.Int32?)null : (a.OtherCategories?.Count);
            return ((a is null) || (__v1 is null)) ? default((global::System.Int32, bool)) : ((global::System.Int32)__v1,  true);
        }
        static private global::System.Object ays(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a;
        }

        // OtherCategories
        static private global::System.Object ayt(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            // There is no null check, so the argument must be non-null. The same holds for the
            // chains walked by ayw through aza: each link before the last one read must be
            // non-null, or the call throws.
            return a.OtherCategories;
        }

        /// <summary>
        /// Every link from Messages down to AddClothingCustomItemDialog is checked. The flag can
        /// still be true when CategoryListHeaderSelectTemplate itself is null.
        /// </summary>
        static private (global::System.String, bool) ayu(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return (a is null || a.Messages?.V1?.Studio?.EditRootScreen?.AddClothingCustomItemDialog is null) ? default((global::System.String, bool)) : ( a.Messages.V1.Studio.EditRootScreen.AddClothingCustomItemDialog.CategoryListHeaderSelectTemplate,  true);
        }
        static private global::System.Object ayv(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a;
        }

        // Messages
        static private global::System.Object ayw(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a.Messages;
        }

        // V1
        static private global::System.Object ayx(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a.Messages.V1;
        }

        // Studio
        static private global::System.Object ayy(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a.Messages.V1.Studio;
        }

        // EditRootScreen
        static private global::System.Object ayz(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a.Messages.V1.Studio.EditRootScreen;
        }

        // AddClothingCustomItemDialog
        static private global::System.Object aza(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a.Messages.V1.Studio.EditRootScreen.AddClothingCustomItemDialog;
        }

        // BoldFont
        static private (global::UnityEngine.Font, bool) azb(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            // The flag is false only when the view model or Resources is null. A null BoldFont
            // comes back as (null, true).
            return (a is null || a.Resources is null) ? default((global::UnityEngine.Font, bool)) : ( a.Resources.BoldFont,  true);
        }
        static private global::System.Object azc(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a;
        }

        // Resources
        static private global::System.Object azd(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a.Resources;
        }

        // BlackFade60
        static private (global::UnityEngine.Color, bool) aze(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            // BlackFade60 is a Color value, so the null test really checks ColorSet. When ColorSet
            // is present, the result is always (BlackFade60, true).
            return (a is null || a.ColorSet?.BlackFade60 is null) ? default((global::UnityEngine.Color, bool)) : ( a.ColorSet.BlackFade60,  true);
        }
        static private global::System.Object azf(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a;
        }

        // ColorSet
        static private global::System.Object azg(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a.ColorSet;
        }

        static private (global::System.Collections.Generic.IReadOnlyCollection<MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.CategoryItemViewModel>, bool) azh(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            // Unlike ayr, which reports false for a null OtherCategories, this returns (null,
            // true) in that case.
            return (a is null) ? default((global::System.Collections.Generic.IReadOnlyCollection<MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.CategoryItemViewModel>, bool)) : ( a.OtherCategories,  true);
        }
        static private global::System.Object azi(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a;
        }

        static private (global::System.Collections.Generic.IReadOnlyCollection<global::System.Collections.Generic.IReadOnlyCollection<MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel>>, bool) azj(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            // Returns the selected category's PresetRows, a collection of rows that each hold
            // PresetViewModel items. When no category is selected, the result is (null, false).
            return (a is null || a.SelectedCategory is null) ? default((global::System.Collections.Generic.IReadOnlyCollection<global::System.Collections.Generic.IReadOnlyCollection<MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.PresetViewModel>>, bool)) : ( a.SelectedCategory.PresetRows,  true);
        }
        static private global::System.Object azk(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            return a;
        }

        // SelectedCategory
        static private global::System.Object azl(global::MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.ClothingSelectDialogViewModelBase a) {
            // Throws if the view model is null, and returns null when no category is selected.
            return a.SelectedCategory;
        }

    }
}
