using System;

namespace MilaBex.UI
{
    public interface IViewModel
    {
        BindableResources Resources { get; }
    }

    /// <summary>
    /// A well of the colour palette: the add button or a saved colour.
    /// </summary>
    public interface IPaletteWell
    {
        ColorPaletteViewModel ColorPalette { get; set; }
    }

    /// <summary>
    /// An item of a preset list: a preset or the remove button.
    /// </summary>
    public interface IPresetItemViewModel
    {
    }

    public interface ISelectableItemViewModel
    {
        bool IsSelected { get; }

        void SetIsSelected(bool isSelected);
    }

    /// <summary>
    /// Stacks popup layers: each layer gets a sorting order above the last and a click on its
    /// blocker calls the action given for it.
    /// </summary>
    public interface IPopupProvider
    {
        int PushLayer(Action onClickBlocker);

        void PopLayer();
    }
}
