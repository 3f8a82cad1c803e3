/*
 * Picks the data template for each item in the group transform widget. Items derived from
 * GroupTransformWidgetViewModelBase supply their own DataTemplate, and any other item gets one
 * shared fallback.
 */
using UnityEngine;
using VRoidStudio.GUI.UserControls.GroupTransformWidget.ViewModel;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
    internal sealed class GroupTransformWidgetDataTemplateSelector : DataTemplateSelector {
        private static readonly DataTemplate s_nullNodeDataTemplate = new DataTemplate(typeof(MilaBex.UI.View.NullNode));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) {
            if (item is GroupTransformWidgetViewModelBase groupTransformWidgetItem) {
                return groupTransformWidgetItem.DataTemplate;
            }
            // Any unrecognized item, null included because the type test fails for null, is logged
            // as a warning and rendered with the NullNode template instead of throwing.
            Debug.LogWarning(string.Format("Unknown item for {0}: {1}", nameof(GroupTransformWidgetDataTemplateSelector), item));
            return s_nullNodeDataTemplate;
        }
    }
}
