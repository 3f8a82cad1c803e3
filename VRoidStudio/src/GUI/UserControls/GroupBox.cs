/*
 * Builds a box with a header string and a content area whose RectTransform child can be swapped.
 * If no content is given, a default panel is created: a GrayWhite-bound image that stretches
 * vertically. Replacing Content destroys the old child and adds the new one to the container
 * declared in the markup. It also exposes three background colors, each a style color blended with
 * the check background color.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.UI;
using MilaBex.UI.View;
using Color = UnityEngine.Color;
using Image = MilaBex.UI.View.Image;
using LayoutElement = Mux.Markup.LayoutElement;
using RectTransform = Mux.Markup.RectTransform;

namespace VRoidStudio.GUI.UserControls
{
    public partial class GroupBox : RectTransform
    {
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create("Content", typeof(RectTransform), typeof(GroupBox), default(RectTransform), BindingMode.OneWay, null, OnContentChanged, null, null, CreateDefaultContent);

        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create("Header", typeof(string), typeof(GroupBox), default(string), BindingMode.OneWay);


        /// <summary>
        /// Runs when Content changes: it destroys the previous content first, then places the new
        /// value in the container, so the old child does not stay beside the new one.
        /// </summary>
        private static void OnContentChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((RectTransform) oldValue).Destroy();
            ((GroupBox) sender).container.Add((RectTransform) newValue);
        }

        public RectTransform Content
        {
            get {return (RectTransform) GetValue(ContentProperty);}
            set {SetValue(ContentProperty, value);}
        }

        public string Header
        {
            get {return (string) GetValue(HeaderProperty);}
            set {SetValue(HeaderProperty, value);}
        }

        /// <summary>
        /// Serves as the default value creator, so each GroupBox builds its own default panel
        /// instead of sharing one instance.
        /// </summary>
        private static RectTransform CreateDefaultContent(BindableObject sender)
        {
            Image image = new Image();
            image.SetBinding(Graphic<UnityEngine.UI.Image>.ColorProperty, ViewModelBase.CreateColorBinding("GrayWhite"));

            RectTransform rectTransform = new RectTransform();
            rectTransform.Add(image);
            rectTransform.Add(new LayoutElement {FlexibleHeight = 1});

            return rectTransform;
        }

        public GroupBox()
        {
            // InitializeComponent has to run first because it creates container; reading Content
            // then yields the default panel if none was set.
            InitializeComponent();
            container.Add(Content);
        }

        public static readonly Color LightBgColor = Tint(Style.NormalLightBgColor);
        public static readonly Color BgColor = Tint(Style.NormalBgColor);
        public static readonly Color DarkBgColor = Tint(Style.NormalDarkBgColor);

        /// <summary>
        /// Keeps 85% of each source channel and adds 15% of Style.CheckBgColor: a source red of 1.0
        /// with a tint red of 0.0 gives 0.85. Alpha is not carried over, so the result is opaque.
        /// </summary>
        private static Color Tint(Color source)
        {
            float tintAlpha = 0.15f;
            float sourceAlpha = 0.85f;
            return new Color(
                source.r * sourceAlpha + Style.CheckBgColor.r * tintAlpha,
                source.g * sourceAlpha + Style.CheckBgColor.g * tintAlpha,
                source.b * sourceAlpha + Style.CheckBgColor.b * tintAlpha);
        }
	}
}
