/*
 * Declares a colour-well view that holds one bindable colour, magenta by default, and on click
 * passes that colour to its binding context's AddColor.
 */
using Mux.Markup;
using Color = UnityEngine.Color;
using Xamarin.Forms;

namespace MilaBex.UI.View {

    public sealed partial class AddColorWellTransform : RectTransform {
        public AddColorWellTransform()
        {
            InitializeComponent();
        }
        public Color Color {
			get => (Color) GetValue(ColorProperty);
			set => SetValue(ColorProperty, value);
		}
		public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), 
            typeof(Color), 
            typeof(AddColorWellTransform), 
            Color.magenta);

        void OnClick()
        {
            AddColor();
        }

        /// <summary>
        /// Requires the binding context to be an AddColorWellViewModel, because any other context
        /// makes the cast yield null.
        /// </summary>
        void AddColor()
        {
            (BindingContext as AddColorWellViewModel).AddColor(Color);
        }
    }
}
