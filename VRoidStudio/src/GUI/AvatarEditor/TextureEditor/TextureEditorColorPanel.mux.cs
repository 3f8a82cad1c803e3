/*
 * Defines the color panel view as a RectTransform whose partial class adds no behavior of its own.
 * Its content comes entirely from markup loaded at construction.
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

public sealed partial class TextureEditorColorPanel
{
}


#endregion "Main"
#region "Markup"

public sealed partial class TextureEditorColorPanel : RectTransform
{
    /// <summary>
    /// Markup binds a ColorPicker and a label to a ColorViewModelBase.
    /// </summary>
    public TextureEditorColorPanel()
    {
        InitializeComponent();
    }

    private void __InitComponentRuntime()
    {
        // Looks up the XAML associated with this type and applies it to this instance. This
        // creates the controls that then bind to whatever binding context is set.
        Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(TextureEditorColorPanel));
    }
}

#endregion "Markup"
}
