/*
 * Chooses the view for each section of the texture editor from the runtime type of the section's
 * view model: color group, texture, clothing template or top category. The four templates are
 * built once in the constructor and returned for every matching item.
 */
using Xamarin.Forms;
using MilaBex.Studio.TextureEditor.Color.ViewModel;
using MilaBex.Studio.TextureEditor.ClothingTemplate.ViewModel;
using MilaBex.Studio.TextureEditor.TopCategory.ViewModel;
using MilaBex.Studio.TextureEditor.Texture.ViewModel;
using System;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
internal sealed class SectionTemplateSelector : DataTemplateSelector
{
    readonly DataTemplate _colorGroupSectionTemplate;
    readonly DataTemplate _textureSectionTemplate;
    readonly DataTemplate _clothingTemplateSectionTemplate;
    readonly DataTemplate _topCategoryElementTemplate;
    
    /// <summary>
    /// Each template wraps a view type. The view itself is made when the template is used, not
    /// here.
    /// </summary>
    public SectionTemplateSelector()
    {
        _colorGroupSectionTemplate = new DataTemplate(typeof(ColorGroupSection));
        _textureSectionTemplate = new DataTemplate(typeof(TextureSection));
        _clothingTemplateSectionTemplate = new DataTemplate(typeof(ClothingTemplateSection));
        _topCategoryElementTemplate = new DataTemplate(typeof(TopCategorySection));
    }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        if (item is ColorGroupViewModel) return _colorGroupSectionTemplate;
        if (item is TextureViewModel) return _textureSectionTemplate;
        if (item is ClothingTemplateViewModel) return _clothingTemplateSectionTemplate;
        if (item is TopCategoryViewModel)
        {
            return _topCategoryElementTemplate;
        }
        // The `?.` lets a null item reach the message, which then ends with an empty type name.
        // Unlike the parameter selector, this throws a plain Exception.
        throw new Exception($"Unknown type: {item?.GetType()}");
    }
}
}
