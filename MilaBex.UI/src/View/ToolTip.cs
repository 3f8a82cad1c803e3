/*
 * Implements a tooltip on a sealed RectTransform whose layout comes from InitializeComponent. It
 * exposes its text and an integer sorting order as bindable properties.
 */
using System;
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using GameObject = UnityEngine.GameObject;
using Transform = UnityEngine.Transform;
using Canvas = Mux.Markup.Canvas;
using Font = UnityEngine.Font;
using Texture = UnityEngine.Texture;
using Color = UnityEngine.Color;
using FontStyle = UnityEngine.FontStyle;
using RawImage = UnityEngine.UI.RawImage;
using Vector2 = UnityEngine.Vector2;
using CanvasGroup = UnityEngine.CanvasGroup;
using Button = UnityEngine.UI.Button;

namespace MilaBex.UI.View
{
    public sealed partial class ToolTip : RectTransform
    {
        /// <summary>
        /// No default is given here, and there is no change callback.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(ToolTip));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Defaults to 2. This class only stores the value for others to read through the property
        /// or a binding.
        /// </summary>
        public static readonly BindableProperty SortingOrderProperty =
            BindableProperty.Create("SortingOrder", typeof(int), typeof(ToolTip), 2);

        public int SortingOrder
        {
            get { return (int)GetValue(SortingOrderProperty); }
            set { SetValue(SortingOrderProperty, value); }
        }

        public ToolTip()
        {
            // Builds the markup-defined part; the constructor does no other setup.
            InitializeComponent();
        }
    }
}
