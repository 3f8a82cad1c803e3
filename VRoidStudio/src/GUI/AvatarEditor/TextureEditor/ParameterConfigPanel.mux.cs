/*
 * A panel that builds its layout from XAML, plus a selector that maps each parameter view model to
 * the matching item view. The selector is used when a list of material parameters is shown, so
 * each item's runtime type decides which view is created for it.
 */
using Mux.Markup;
using VRoidStudio.GUI.UserControls;
using System;
using Xamarin.Forms;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;
using Mux.Markup.UI;
using MilaBex.UI.Component;
using MilaBex.Studio.TextureEditor;
using MilaBex.Studio.TextureEditor.ClothingTemplate.ViewModel;
using MilaBex.Studio.ModelConfiguration;
using MilaBex.Studio.TextureEditor.Color.ViewModel;
using VRoidStudio.GUI.AvatarEditor.TextureEditor;
using MilaBex.Studio.TextureEditorScreen;
using RectTransform = Mux.Markup.RectTransform;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
#region "Main"
#endregion "Main"
#region "Markup"

public sealed partial class ParameterConfigPanel : RectTransform
{
    public ParameterConfigPanel()
    {
        InitializeComponent();
    }

    private void __InitComponentRuntime()
    {
        Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ParameterConfigPanel));
    }
}

/// Template Selector of materials
public sealed class ParameterItemTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Each template is created once per selector and reused for every item of its kind, so no new
    /// template is allocated per item.
    /// </summary>
    readonly DataTemplate _colorParameterItemTemplate = new DataTemplate(typeof(ColorParameterItem));
    readonly DataTemplate _floatParameterItemTemplate = new DataTemplate(typeof(FloatParameterItem));
    readonly DataTemplate _boolParameterItemTemplate = new DataTemplate(typeof(BoolParameterItem));
    readonly DataTemplate _subGroupParameterItemTemplate = new DataTemplate(typeof(SubGroupParameterItem));

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        // The checks run in order and the first match wins, so an item that matches more than one
        // of these types gets the earlier template.
        if (item is ColorViewModelBase) return _colorParameterItemTemplate;
        if (item is MaterialFloatViewModel) return _floatParameterItemTemplate;
        if (item is BoolViewModelBase) return _boolParameterItemTemplate;
        if (item is SubGroupViewModel) return _subGroupParameterItemTemplate;
        // Any other type throws, and so does null, because `is` is false for null. In that case
        // the message has an empty item name.
        throw new ArgumentException($"{item} is not supported in ParameterItemTemplateSelector");
    }
}

#endregion "Markup"
}
