/*
 * A UI element that builds its content, when constructed, from the XAML markup tied to its own
 * type.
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

public sealed partial class BoolParameterItem
{
}


#endregion "Main"
#region "Markup"

public sealed partial class BoolParameterItem : RectTransform
{
    public BoolParameterItem()
    {
        InitializeComponent();
    }

    private void __InitComponentRuntime()
    {
        // Passes its own type so that Xamarin.Forms looks up the markup compiled for this class
        // and applies it to this instance.
        Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BoolParameterItem));
    }
}

#endregion "Markup"
}
