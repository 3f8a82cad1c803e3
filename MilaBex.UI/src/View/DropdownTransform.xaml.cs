/*
 * A dropdown view whose layout comes from XAML and whose settings are bindable properties: the
 * selection, the option collection and template, sizes, title, scroll sensitivity and
 * interactability. ViewportHeight is read-only from outside and is written only through its key. A
 * default creator fills it in from TemplateHeight, and AwakeInMainThread overwrites it once from
 * either the option count or the template height. A property-changed callback on TitleText keeps
 * ShowTitle in step with whether a title exists.
 */
using System.Collections;
using UnityEngine;
using Xamarin.Forms;
using MilaBex.UI.Component;
using Mux.Markup;

namespace MilaBex.UI.View
{
    public sealed partial class DropdownTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Builds the visual content from the XAML half of this partial class.
        /// </summary>
        public DropdownTransform ()
        {
            InitializeComponent ();
        }


        /// <summary>
        /// Two-way by default, so a selection made in the view reaches a bound source even when the
        /// binding names no mode; it starts at 0.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create ("Value",
                typeof(int),
                typeof(DropdownTransform),
                0,
                defaultBindingMode: BindingMode.TwoWay);
        public int Value {
            get => (int)GetValue (ValueProperty);
            set => SetValue (ValueProperty, value);
        }


        /// <summary>
        /// Typed as ICollection because AwakeInMainThread reads Count to size the viewport; while
        /// it is null, the template-height path is used instead.
        /// </summary>
        public static readonly BindableProperty OptionsSourceProperty =
            BindableProperty.Create ("OptionsSource",
                typeof(ICollection),
                typeof(DropdownTransform),
                null,
                defaultBindingMode: BindingMode.OneWay);
        public ICollection OptionsSource {
            get => (ICollection)GetValue (OptionsSourceProperty);
            set => SetValue (OptionsSourceProperty, value);
        }


        public static readonly BindableProperty OptionTemplateProperty =
            BindableProperty.Create ("OptionTemplate",
                typeof(DataTemplate),
                typeof(DropdownTransform),
                null,
                defaultBindingMode: BindingMode.OneWay);
        public DataTemplate OptionTemplate {
            get => (DataTemplate)GetValue (OptionTemplateProperty);
            set => SetValue (OptionTemplateProperty, value);
        }


        /// <summary>
        /// The default of 144 feeds both the viewport default creator and the fallback branch at
        /// Awake; any value up to 16 yields a viewport height of 0.
        /// </summary>
        public static readonly BindableProperty TemplateHeightProperty =
            BindableProperty.Create ("TemplateHeight",
                typeof(float),
                typeof(DropdownTransform),
                144f,
                defaultBindingMode: BindingMode.OneWay);
        public float TemplateHeight {
            get => (float)GetValue (TemplateHeightProperty);
            set => SetValue (TemplateHeightProperty, value);
        }


        /// <summary>
        /// The propertyChanged hook runs OnTitleChanged on every change, which rewrites ShowTitle
        /// after each new TitleText.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty =
            BindableProperty.Create ("TitleText",
                typeof(string),
                typeof(DropdownTransform),
                null,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: OnTitleChanged);

        public string TitleText {
            get => (string)GetValue (TitleTextProperty);
            set => SetValue (TitleTextProperty, value);
        }

        public static readonly BindableProperty ScrollSensitivityProperty =
            BindableProperty.Create ("ScrollSensitivity",
                typeof(float),
                typeof(DropdownTransform),
                10f,
                defaultBindingMode: BindingMode.OneWay);
        public float ScrollSensitivity {
            get => (float)GetValue (ScrollSensitivityProperty);
            set => SetValue (ScrollSensitivityProperty, value);
        }


        /// <summary>
        /// Until Awake runs, the height is TemplateHeight minus the 16 offset, never below zero;
        /// the default 144 gives 128.
        /// </summary>
        public static readonly BindablePropertyKey s_viewportHeightPropertyKey =
            BindableProperty.CreateReadOnly ("ViewportHeight",
                typeof(float),
                typeof(DropdownTransform),
                0f,
                defaultBindingMode: BindingMode.OneWayToSource,
                defaultValueCreator: bindable =>
                    Mathf.Max (((DropdownTransform)bindable).TemplateHeight - s_heightOffset, 0f));
        /// <summary>
        /// Reading and binding go through this property, while writing needs the key above, as
        /// AwakeInMainThread does.
        /// </summary>
        public static readonly BindableProperty ViewportHeightProperty =
            s_viewportHeightPropertyKey.BindableProperty;


        /// <summary>
        /// The default is null though the type is bool.
        /// </summary>
        public static readonly BindableProperty AutoCalculateProperty =
            BindableProperty.Create ("AutoCalculate",
                typeof(bool),
                typeof(DropdownTransform),
                null,
                BindingMode.OneWay);

        public bool AutoCalculate {
            get => (bool)GetValue (AutoCalculateProperty);
            set => SetValue (AutoCalculateProperty, value);
        }


        /// <summary>
        /// Before Awake this returns the default creator's result; after Awake it returns whichever
        /// value the chosen branch stored.
        /// </summary>
        public float ViewportHeight => (float)GetValue (ViewportHeightProperty);


        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create ("Interactable",
                typeof(bool),
                typeof(DropdownTransform),
                true,
                defaultBindingMode: BindingMode.OneWay);

        public bool Interactable {
            get => (bool)GetValue (InteractableProperty);
            set => SetValue (InteractableProperty, value);
        }


        public static readonly BindableProperty ShowTitleProperty =
            BindableProperty.Create ("ShowTitle",
                typeof(bool),
                typeof(DropdownTransform),
                false,
                defaultBindingMode: BindingMode.OneWay);

        public bool ShowTitle {
            get => (bool)GetValue (ShowTitleProperty);
            set => SetValue (ShowTitleProperty, value);
        }


        /// <summary>
        /// The title is shown only while the text is neither null nor empty, so setting TitleText
        /// also changes ShowTitle.
        /// </summary>
        private static void OnTitleChanged (BindableObject sender, object oldValue, object newValue)
        {
            // The cast holds because the callback is registered only on a DropdownTransform
            // property.
            var _this = (DropdownTransform)sender;
            // Reads the stored property rather than newValue; the two match once the change is
            // applied.
            _this.ShowTitle = !string.IsNullOrEmpty (_this.TitleText);
        }


        /// <summary>
        /// Fixes the viewport height once at Awake; later changes to the options or the template
        /// height do not change it.
        /// </summary>
        protected override void AwakeInMainThread ()
        {
            // The base Awake runs first, before the viewport height is fixed.
            base.AwakeInMainThread ();

            // Both conditions must hold; if AutoCalculate is false or there is no collection, the
            // else branch applies.
            if (AutoCalculate && OptionsSource != null) {
                // Auto-sizing uses 32 per option plus the 16 offset, so 5 options give 176. An
                // empty collection still gives 16.
                SetValue (s_viewportHeightPropertyKey, s_optionHeight * OptionsSource.Count + s_heightOffset);
            } else {
                // Otherwise the template height minus the offset is used, clamped at zero, so a
                // height below 16 gives 0.
                SetValue (s_viewportHeightPropertyKey, Mathf.Max (TemplateHeight - s_heightOffset, 0f));
            }
        }


        /// <summary>
        /// Height given to each option when auto-sizing, for example 3 options give 3 × 32 + 16 =
        /// 112.
        /// </summary>
        static readonly float s_optionHeight = 32f;
        /// <summary>
        /// Added to the option total but subtracted from TemplateHeight, so a TemplateHeight of 100
        /// gives 84, while 2 options give 80.
        /// </summary>
        static readonly float s_heightOffset = 16f;
    }
}
