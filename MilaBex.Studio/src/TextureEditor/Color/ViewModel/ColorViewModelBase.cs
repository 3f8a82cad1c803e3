/*
 * Base class for color parameters in the editor. It wraps an abstract color and an abstract
 * checked flag, which subclasses back with engine queries and commands, in public properties for
 * binding. Each setter skips the write and the notification when the value would not change.
 * UpdateValue lets a caller force bindings to re-read both values.
 */
using MilaBex.UI;
using MilaBex.UI.Util;
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    public abstract class ColorViewModelBase : ViewModelBase, IParameterViewModel
    {
        protected readonly Engine.Model engine;
        public abstract string TranslatedDisplayName { get; }
        public UnityEngine.Color Color
        {
            get => FilteredColor;
            set
            {
                // Changes too small for ColorUtil.Approximately at the 0.001953125 tolerance are
                // dropped, which avoids issuing a command for every tiny drag step.
                if (ColorUtil.Approximately(FilteredColor, value, 0.001953125f))
                {
                    return;
                }

                FilteredColor = value;
                OnPropertyChanged();
            }
        }

        protected abstract UnityEngine.Color FilteredColor { get; set; }
        public abstract bool IsCheckEnabled { get; }
        public bool IsChecked
        {
            get => FilteredIsChecked;
            set
            {
                // An identical value returns early, so no command is issued and no notification is
                // raised.
                if (FilteredIsChecked == value)
                {
                    return;
                }

                FilteredIsChecked = value;
                OnPropertyChanged();
            }
        }

        protected abstract bool FilteredIsChecked { get; set; }
        public abstract bool IsValid { get; }
        public void UpdateValue() { OnPropertyChanged(nameof(Color)); OnPropertyChanged(nameof(IsChecked)); }
        public ColorPaletteViewModel ColorPalette { get; set; }

        public ColorViewModelBase(BindableResources resources, Engine.Model engine, ColorPaletteViewModel colorPalette)
            : base(resources)
        {
            this.engine = engine;
            ColorPalette = colorPalette;
        }
    }
}
