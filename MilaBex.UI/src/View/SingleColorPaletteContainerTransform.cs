/*
 * Declares a view loaded from XAML that exposes a Color and a reference to a
 * SingleColorPaletteTransform as two-way bindable properties; it holds no logic of its own.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.UI.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class SingleColorPaletteContainerTransform : RectTransform
    {
        public SingleColorPaletteContainerTransform()
        {
            InitializeComponent();
        }
        
        public Color Color
        {
            get => (Color)this.GetValue(ColorProperty);
            set => this.SetValue(ColorProperty, value);
        }

        public SingleColorPaletteTransform ContainerParentTransform
        {
            get => (SingleColorPaletteTransform)this.GetValue(ContainerParentTransformProperty);
            set => this.SetValue(ContainerParentTransformProperty, value);
        }

        /// <summary>
        /// Has no change callback, so the color is only stored and passed through bindings; the
        /// default is magenta.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(SingleColorPaletteContainerTransform), Color.magenta, BindingMode.TwoWay, null);
        public static readonly BindableProperty ContainerParentTransformProperty = BindableProperty.Create("ContainerParentTransform", typeof(SingleColorPaletteTransform), typeof(SingleColorPaletteContainerTransform), null, BindingMode.TwoWay);

        /// <summary>
        /// LoadFromXaml applies this type's markup; no named elements are looked up afterwards.
        /// </summary>
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(SingleColorPaletteContainerTransform));
        }
    }
}
