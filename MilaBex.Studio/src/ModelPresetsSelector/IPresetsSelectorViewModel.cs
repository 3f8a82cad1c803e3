/*
 * State the selector shares with its options: resources, editing context, engine, bus, the loading
 * flag, the selected category and the multi-item saving model. It can also open a custom item's
 * context menu at a screen position.
 */
using UnityEngine;
using MilaBex.UI;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public interface IPresetsSelectorViewModel
    {
        BindableResources Resources { get; }
        Context Context { get; }
        Engine.Model Engine { get; }
        GlobalBus GlobalBus { get; }
        bool IsLoading { get; }
        CategoryViewModel SelectedCategory { get; set; }
        MultiCustomItemSavingModel MultiCustomItemSavingModel { get; }
        void OpenCustomItemContextMenu(CustomItemOptionViewModel customItemOptionViewModel, Vector2 screenPosition);
    }
}
