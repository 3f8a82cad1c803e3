/*
 * Wraps a ColorGroup with editor-level options: whether to show a title bar, the palette to offer,
 * and optional confirm and dismiss callbacks set by whoever opens the editor.
 */
using System;
using MilaBex.UI;

namespace MilaBex.Studio.ColorSelection.ViewModel
{
    public sealed class ColorGroupEditor : ViewModelBase
    {
        public bool ShowTitleBar { get; }
        public ColorGroup ColorGroup { get; }
        /// <summary>
        /// Write-only from outside; read only when Confirm or Dismiss runs.
        /// </summary>
        public Action ConfirmHandler { private get; set; }
        public Action DismissHandler { private get; set; }
        public ColorPaletteViewModel ColorPalette { get; set; }

        public ColorGroupEditor(BindableResources resources, bool showTitleBar, ColorGroup colorGroup, ColorPaletteViewModel paletteViewModel)
            : base(resources)
        {
            ShowTitleBar = showTitleBar;
            ColorGroup = colorGroup;
            ColorPalette = paletteViewModel;
        }

        public void Confirm()
        {
            // The group finishes first, running its handler and unregistering item listeners,
            // before the editor callback runs; exceptions from the callback are logged, not
            // rethrown.
            ColorGroup.ConfirmChange();

            try
            {
                ConfirmHandler?.Invoke();
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogException(exception);
            }
        }

        public void Dismiss()
        {
            ColorGroup.DismissChange();

            try
            {
                DismissHandler?.Invoke();
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogException(exception);
            }
        }
    }
}
