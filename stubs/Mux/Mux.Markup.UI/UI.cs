// Stands in for the Mux.Markup.UI namespace: the same UI markup under the names that some XAML gives it.
namespace Mux.Markup.UI
{
    public class Button : Mux.Markup.Button { }

    public class Image : Mux.Markup.Image { }

    public class Text : Mux.Markup.Text { }

    public class Toggle : Mux.Markup.Toggle { }

    public class Dropdown : Mux.Markup.Dropdown { }

    public class DropdownOptionData : Mux.Markup.OptionData { }
}
