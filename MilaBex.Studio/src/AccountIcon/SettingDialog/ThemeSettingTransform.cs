/*
 * Theme setting view whose click handlers pass the light and dark choices to the
 * ThemeSettingViewModel bound as its context, ignoring the event data.
 */
using UnityEngine;
using Mux.Markup;
using Mux.Markup.UI;
using MilaBex.Studio.AccountIcon.SettingDialog.ViewModel;

namespace MilaBex.Studio.AccountIcon.SettingDialog
{
    public partial class ThemeSettingTransform : Mux.Markup.RectTransform
    {
        public ThemeSettingTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindingContext must be a ThemeSettingViewModel, or the cast throws.
        /// </summary>
        public void OnClickLight(UnityEngine.EventSystems.BaseEventData data)
        {
            ((ThemeSettingViewModel)BindingContext).SetLightTheme();
        }

        public void OnClickDark(UnityEngine.EventSystems.BaseEventData data)
        {
            ((ThemeSettingViewModel)BindingContext).SetDarkTheme();
        }
    }
}
