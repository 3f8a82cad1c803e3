/*
 * Picks the view for each panel view model by its runtime type. A container bound to a mix of
 * settings, generation, migration and fitting view models therefore renders each entry with its
 * own panel, and any other item type is rejected.
 */
using MilaBex.Tools.Transferable.ViewModel;
using Xamarin.Forms;

namespace MilaBex.Tools.Transferable.View
{
    public sealed class PanelTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The templates are static and built once, so every item of the same panel type reuses one
        /// DataTemplate instance instead of allocating a new one per item.
        /// </summary>
        private static readonly DataTemplate s_settingsPanelTemplate = new DataTemplate(typeof(SettingsPanelTransform));
        private static readonly DataTemplate s_generationPanelTemplate = new DataTemplate(typeof(GenerationPanelTransform));
        private static readonly DataTemplate s_migrationPanelTemplate = new DataTemplate(typeof(MigrationPanelTransform));
        private static readonly DataTemplate s_fittingPanelTemplate = new DataTemplate(typeof(FittingPanelTransform));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The type patterns are tested from top to bottom. An item that matches none of them,
            // including null, falls through to the exception.
            switch (item)
            {
                case SettingsPanelViewModel _:
                    return s_settingsPanelTemplate;
                case GenerationPanelViewModel _:
                    return s_generationPanelTemplate;
                case MigrationPanelViewModel _:
                    return s_migrationPanelTemplate;
                case FittingPanelViewModel _:
                    return s_fittingPanelTemplate;
            }

            // For a null item the null-conditional chain falls back to the literal, so the message
            // reads "Unknown ViewModel null".
            throw new System.ArgumentException("Unknown ViewModel " + (item?.GetType()?.ToString() ?? "null"));
        }
    }
}
