/*
 * Picks the view shown for each screen view model, for a Xamarin.Forms data template selector. The
 * constructor fills a builder through Register and then freezes it into an immutable dictionary.
 * OnSelectTemplate looks up the item's exact runtime type in that dictionary, so a subclass of a
 * registered view model does not match. A type with no entry throws rather than falling back to a
 * default view.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Xamarin.Forms;
using ViewModel = MilaBex.Studio.StartScreen.ViewModel;
using StartScreenTransform = MilaBex.Studio.StartScreen.View.StartScreenTransform;
using MilaBex.Studio.HairBoneEditorScreen.View;
using MilaBex.Studio.HairDesignEditorScreen.View;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor
{
    public sealed class ScreenTemplateSelector : DataTemplateSelector
    {
        private readonly ImmutableDictionary<Type, DataTemplate> _dataTemplates;

        public ScreenTemplateSelector() : base()
        {
            var builder = ImmutableDictionary.CreateBuilder<Type, DataTemplate>();
            Register<ViewModel, StartScreenTransform>(builder);
            Register<MilaBex.Studio.EditRootScreen.ViewModel, EditRootScreenTransform>(builder);
            Register<MilaBex.Studio.HairBoneEditorScreen.ViewModel, HairBoneEditorScreenTransform>(builder);
            Register<MilaBex.Studio.HairDesignEditorScreen.ViewModel, HairDesignEditorScreenTransform>(builder);
            Register<MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel, AccessoryBoneEditorScreenTransform>(builder);
            Register<MilaBex.Studio.AccessoryDesignEditorScreen.ViewModel, AccessoryDesignEditorScreenTransform>(builder);
            Register<MilaBex.Studio.HubUploadScreen.ViewModel, HubUploadScreenTransform>(builder);
            Register<MilaBex.Studio.PhotoBoothScreen.ViewModel, PhotoBoothScreenTransform>(builder);
            Register<MilaBex.Studio.Print3DScreen.ViewModel, Print3DScreenTransform>(builder);
            Register<MilaBex.Studio.TextureEditorScreen.ViewModel, TextureEditorScreenTransform>(builder);
            Register<MilaBex.Studio.VRMExportScreen.ViewModel, VRMExportScreenTransform>(builder);
            // Freezing the table after the last Register means the lookups in OnSelectTemplate see
            // a fixed set of pairs.
            _dataTemplates = builder.ToImmutable();
        }

        private static void Register<ViewModelType, ViewType>(ImmutableDictionary<Type, DataTemplate>.Builder builder) where ViewModelType : ScreenViewModelBase where ViewType : Mux.Markup.RectTransform
        {
            // Add throws ArgumentException if the same view model type is registered twice, so
            // each view model type maps to exactly one view. A DataTemplate built from a type
            // creates a new instance of that view each time content is created.
            builder.Add(typeof(ViewModelType), new DataTemplate(typeof(ViewType)));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item throws NullReferenceException here, before the lookup.
            var itemType = item.GetType();
            if (!_dataTemplates.TryGetValue(itemType, out var dataTemplate))
            {
                // The message lists every registered key on its own tab-indented line after the
                // unknown type's name.
                throw new InvalidOperationException($"Unknown Screen ViewModel type: {itemType}\nRegistered types:\n" + string.Join("\n", _dataTemplates.Keys.Select((t) => "\t" + t)));
            }

            return dataTemplate;
        }
    }
}
