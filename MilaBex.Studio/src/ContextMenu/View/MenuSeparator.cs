/*
 * Empty marker type; Menu's template selector maps it to MenuSeparatorTemplate.
 */
using Xamarin.Forms;


namespace MilaBex.Studio.ContextMenu.View
{
    internal sealed class MenuSeparator : BindableObject
    {
    }
}
