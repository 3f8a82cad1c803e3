/*
 * Declares a markup RectTransform with two bindable properties: a text string and an ActiveItem
 * object. ActiveItem binds two-way, so a value set on this transform is pushed back to the bound
 * source. Both properties default to null.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;

namespace MilaBex.Studio.View
{
    public sealed partial class SubCategoryTabItemTransform : Mux.Markup.RectTransform
    {
        #region BindableProperty

        /// <summary>
        /// ActiveItem is typed as object, so any item can be stored. TwoWay binding writes local
        /// changes back to the source.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty ActiveItemProperty =
            Xamarin.Forms.BindableProperty.Create(
                nameof(ActiveItem),
                typeof(object),
                typeof(SubCategoryTabItemTransform),
                null,
                Xamarin.Forms.BindingMode.TwoWay
            );

        /// <summary>
        /// Text uses the default binding mode and has no change callback, so setting it triggers
        /// nothing here.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty TextProperty = Xamarin.Forms.BindableProperty.Create(
            nameof(Text), typeof(string),
            typeof(SubCategoryTabItemTransform),
            null
        );

        #endregion BindableProperty

        #region Properties

        public object ActiveItem
        {
            get { return GetValue(ActiveItemProperty); }
            set { SetValue(ActiveItemProperty, value); }
        }

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        #endregion Properties

        public SubCategoryTabItemTransform()
        {
            InitializeComponent();
        }
    }
}
