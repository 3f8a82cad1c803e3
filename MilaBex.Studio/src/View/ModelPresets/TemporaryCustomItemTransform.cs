/*
 * Shows a temporary custom item in the model preset list: a click selects its bound view model,
 * and a right click opens a context menu. Opening the menu refreshes its items, makes it visible
 * and pushes a popup layer whose close callback hides it again. It then raises OnOpenContextMenu
 * with the screen position. Listeners are added to and removed from that event through
 * OnOpenContextMenuEvent, which makes the change on the Forms main thread.
 */
using System;
using Mux;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.StartScreen.View;
using MilaBex.UI;
using MilaBex.UI.View;
using Xamarin.Forms;

namespace MilaBex.Studio.View.ModelPresets
{
    public sealed partial class TemporaryCustomItemTransform : Mux.Markup.RectTransform, IContextMenuOpenable
    {
        public IPopupProvider Popup
        {
            get => (IPopupProvider) GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        public static readonly BindableProperty PopupProperty = BindableProperty.Create(nameof(Popup),
            typeof(IPopupProvider), typeof(ModelSelectItemTransform));

        public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();

        public TemporaryCustomItemTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindingContext must be a TemporaryCustomItemViewModel, or the cast throws.
        /// </summary>
        void OnClickDelegate()
        {
            ((TemporaryCustomItemViewModel) BindingContext).Select();
        }

        private void OnTemporaryCustomItemPointerClick(PointerEventData pointerEventData)
        {
            // Left and middle clicks end here, so only the right button opens the menu.
            if (pointerEventData.button != PointerEventData.InputButton.Right)
            {
                return;
            }

            OpenContextMenu(pointerEventData.position);
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            if (_contextMenuTransform == null)
            {
                Debug.LogException(new Exception("TemporaryCustomItemTransform._contextMenuTransform is null"));
                return;
            }

            ((TemporaryCustomItemViewModel) BindingContext).UpdateContextMenuItems();
            _contextMenuTransform.IsVisible = true;
            // PushLayer registers CloseContextMenu as the close callback for this layer, and the
            // order it returns places the menu.
            _contextMenuTransform.SortingOrder = Popup.PushLayer(CloseContextMenu);
            OnOpenContextMenu?.Invoke(screenPosition);
        }

        private void CloseContextMenu()
        {
            // The layer is popped before the null check, so the pop still matches the push in
            // OpenContextMenu when the menu transform is missing.
            Popup.PopLayer();
            if (_contextMenuTransform == null)
            {
                Debug.LogException(new Exception("TemporaryCustomItemTransform._contextMenuTransform is null"));
                return;
            }

            _contextMenuTransform.IsVisible = false;
        }

        public event UnityAction<Vector2> OnOpenContextMenuEvent
        {
            // Send waits while the listener change runs on the Forms main thread.
            add => Forms.mainThread.Send(_ => OnOpenContextMenu.AddListener(value), null);
            remove => Forms.mainThread.Send(_ => OnOpenContextMenu.RemoveListener(value), null);
        }
    }
}
