using Xamarin.Forms;
using MilaBex.Studio.TextureEditor.Category.ViewModel;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
/// <summary>
/// The category list's items: a hair material's category shows its colour, the others their icon.
/// </summary>
internal sealed class CategoryTemplateSelector : DataTemplateSelector
{
    public DataTemplate TransferableGroupCategoryTemplate { get; set; }

    public DataTemplate HairMaterialCategoryTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
        item is HairMaterialCategoryViewModel ? HairMaterialCategoryTemplate : TransferableGroupCategoryTemplate;
}
}
