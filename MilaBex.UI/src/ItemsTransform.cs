using Mux.Markup;

namespace MilaBex.UI
{
    /// <summary>Stacks the views made from its ItemsSource one under another.</summary>
    public sealed class ItemsTransform : RectTransform
    {
        public ItemsTransform() => Add(new VerticalLayoutGroup());
    }
}
