/*
 * Picks the 3D overlay view for a screen view model, in the same way as the screen selector. It
 * holds six registrations in a frozen dictionary and matches on exact runtime type. A view model
 * with no entry gets an empty Transform instead of an exception, so screens without 3D controls
 * still get a valid view.
 */
using System;
using System.Collections.Immutable;
using Xamarin.Forms;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor
{
    public sealed class UI3DTemplateSelector : DataTemplateSelector
    {
        private readonly ImmutableDictionary<Type, DataTemplate> _dataTemplates;

        /// <summary>
        /// The fallback template is built once and shared. Each time it is used, it creates a new
        /// empty Transform.
        /// </summary>
        private readonly DataTemplate _nullDataTemplate = new DataTemplate(() => new Mux.Markup.Transform());

        public UI3DTemplateSelector() : base()
        {
            var builder = ImmutableDictionary.CreateBuilder<Type, DataTemplate>();
            Register<MilaBex.Studio.EditRootScreen.ViewModel, MilaBex.Studio.EditRootScreen.View.UI3DTransform>(builder);
            Register<MilaBex.Studio.HairBoneEditorScreen.ViewModel, MilaBex.Studio.HairBoneEditorScreen.View.UI3DTransform>(builder);
            Register<MilaBex.Studio.HairDesignEditorScreen.ViewModel, MilaBex.Studio.HairDesignEditorScreen.View.UI3DTransform>(builder);
            Register<MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel, MilaBex.Studio.AccessoryBoneEditorScreen.View.UI3DTransform>(builder);
            Register<MilaBex.Studio.AccessoryDesignEditorScreen.ViewModel, MilaBex.Studio.AccessoryDesignEditorScreen.View.UI3DTransform>(builder);
            Register<MilaBex.Studio.TextureEditorScreen.ViewModel, MilaBex.Studio.TextureEditorScreen.View.UI3DTransform>(builder);
            _dataTemplates = builder.ToImmutable();
        }

        private static void Register<ViewModelType, ViewType>(ImmutableDictionary<Type, DataTemplate>.Builder builder)
            where ViewModelType : ScreenViewModelBase
            where ViewType : Mux.Markup.Transform
        {
            // Registering the same view model type twice throws ArgumentException when the
            // selector is constructed.
            builder.Add(typeof(ViewModelType), new DataTemplate(typeof(ViewType)));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item throws NullReferenceException here, before the lookup.
            var itemType = item.GetType();
            if (!_dataTemplates.TryGetValue(itemType, out var dataTemplate))
            {
                // For example, the start screen's view model is not registered here, so it gets
                // the empty Transform.
                return _nullDataTemplate;
            }

            return dataTemplate;
        }
    }
}
