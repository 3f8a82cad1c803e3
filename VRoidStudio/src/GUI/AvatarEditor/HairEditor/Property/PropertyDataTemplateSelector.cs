using System;
using MilaBex.Studio.HairEditor.BoneEditor.Property.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    /// <summary>
    /// Picks the property panel for the current editor: design-editor view models get the design
    /// panel, bone-group view models the bone panel.
    /// </summary>
    public sealed class PropertyDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _designEditorTemplate = new DataTemplate(typeof(DesignEditorPropertyPanel));
        private readonly DataTemplate _boneEditorTemplate = new DataTemplate(typeof(BoneEditorPropertyPanel));

        /// <summary>
        /// A list of the properties at the binding path, each shown in the panel that this selector
        /// picks (the right pane of the hair and accessory design and bone editors).
        /// </summary>
        public static Mux.Markup.RectTransform PropertyList(string path) => new Mux.Markup.RectTransform
        {
            ItemTemplate = new PropertyDataTemplateSelector(),
            [Mux.Markup.RectTransform.ItemsSourceProperty] = new Binding(path)
        };

        /// <summary>
        /// Any other item, including null, throws, so a new view model kind needs a case here.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                // Checked first, so a type matching both cases gets the design panel.
                case PropertyViewModelBase _:
                    return _designEditorTemplate;
                case BoneGroupPropertyViewModel _:
                    return _boneEditorTemplate;
                default:
                    throw new Exception();
            }
        }
    }
}
