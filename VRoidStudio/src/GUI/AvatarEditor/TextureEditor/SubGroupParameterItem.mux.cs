/*
 * Defines the row view for a sub-group parameter item. The class has no logic of its own; its
 * layout and bindings come from markup loaded when it is constructed.
 */
using Xamarin.Forms;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;
using MilaBex.Studio.TextureEditor.Color.ViewModel;
using Mux.Markup;
using RectTransform = Mux.Markup.RectTransform;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
#region "Main"

public sealed partial class SubGroupParameterItem
{
}


#endregion "Main"
#region "Markup"

public sealed partial class SubGroupParameterItem : RectTransform
{
    /// <summary>
    /// Markup expects a SubGroupViewModel as its binding context.
    /// </summary>
    public SubGroupParameterItem()
    {
        InitializeComponent();
    }

    private void __InitComponentRuntime()
    {
        // Parses the XAML associated with this type and applies it to this instance, creating its
        // child elements before bindings resolve.
        Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SubGroupParameterItem));
    }
}

#endregion "Markup"
}
