using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace VRoidStudio.GUI.UserControls.Controls
{
    /// <summary>
    /// A text whose Text and FontColor are the text's content and colour.
    /// </summary>
    public sealed class Label : Mux.Markup.Text
    {
        public static readonly BindableProperty TextProperty = ContentProperty;

        public static readonly BindableProperty FontColorProperty = ColorProperty;

        public string Text { get => Content; set => Content = value; }

        public Color FontColor { get => Color; set => Color = value; }
    }
}
