using System.Collections;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls.Controls
{
    /// <summary>
    /// A dropdown of one option per element of Items, made by ItemTemplate; SelectedIndex is the
    /// chosen option's index.
    /// </summary>
    public sealed class Dropdown : Mux.Markup.Dropdown
    {
        public static readonly BindableProperty ItemsProperty = ItemsSourceProperty;

        public static readonly BindableProperty SelectedIndexProperty = ValueProperty;

        public IEnumerable Items { get => ItemsSource; set => ItemsSource = value; }

        public int SelectedIndex { get => Value; set => Value = value; }
    }
}
