/*
 * Forwards the Japanese and English click events of the language settings markup to the bound view
 * model, which must be a LanguageSettingViewModel or the cast throws an InvalidCastException.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using MilaBex.Studio.AccountIcon.SettingDialog.ViewModel;
using MilaBex.UI;
using MilaBex.UI.View;

using Mux.Markup;

namespace MilaBex.Studio.AccountIcon.SettingDialog
{
    public sealed partial class LanguageSettingTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// InitializeComponent builds the markup-defined children, so it must run before any
        /// binding or click can reach this transform.
        /// </summary>
        public LanguageSettingTransform()
        {
            InitializeComponent();
        }

        public void OnClickJa(BaseEventData data)
        {
            ((LanguageSettingViewModel)BindingContext).SetLanguageJa();
        }

        public void OnClickEn(BaseEventData data)
        {
            ((LanguageSettingViewModel)BindingContext).SetLanguageEn();
        }

    }
}
