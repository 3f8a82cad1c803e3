/*
 * Forwards clicks on the high and normal quality buttons to the PreviewQualitySettingViewModel
 * held in BindingContext, so the view itself keeps no quality state.
 */
using MilaBex.Studio.AccountIcon.SettingDialog.ViewModel;

namespace MilaBex.Studio.AccountIcon.SettingDialog
{
    public partial class PreviewQualitySettingTransform : Mux.Markup.RectTransform
    {
        public PreviewQualitySettingTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast runs on every click: a BindingContext of another type throws
        /// InvalidCastException, and a null one throws NullReferenceException.
        /// </summary>
        public void OnClickHigh(UnityEngine.EventSystems.BaseEventData data)
        {
            ((PreviewQualitySettingViewModel)BindingContext).SetHighQuality();
        }

        public void OnClickNormal(UnityEngine.EventSystems.BaseEventData data)
        {
            ((PreviewQualitySettingViewModel)BindingContext).SetNormalQuality();
        }
    }
}
