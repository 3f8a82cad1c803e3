/*
 * Shows an account context menu next to an account icon and closes it again. OpenContextMenu makes
 * _accountContextMenuTransform visible, pushes a popup layer through Popup whose outside-click
 * callback closes the menu, and raises OnOpenContextMenu with a screen position.
 * OnClickAccountMenuOpen computes that position from Body's location. The view model's
 * OnCloseAccountMenu event is hooked in AwakeInMainThread and unhooked in DestroyMuxInMainThread,
 * so the view model can also close the menu. Popup must be set before the menu is opened, since
 * both opening and closing call into it.
 */
using System.Collections;
using Mux;
using Mux.Markup;
using MilaBex.UI;
using MilaBex.UI.View;
using UnityEngine;
using UnityEngine.Events;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    public partial class AccountIconTransform : Mux.Markup.RectTransform, IContextMenuOpenable
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            propertyName: nameof(ItemsSource),
            returnType: typeof(ICollection),
            declaringType: typeof(AccountIconTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public ICollection ItemsSource
        {
            get => (ICollection) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Direction the menu opens in, DownLeft by default; OneWay, so values only flow in from
        /// the bound source.
        /// </summary>
        public static readonly BindableProperty FixedDirectionProperty =
            BindableProperty.Create(
                propertyName: nameof(FixedDirection),
                returnType: typeof(IContextMenuOpenable.OpenDirection),
                declaringType: typeof(AccountIconTransform),
                defaultValue: IContextMenuOpenable.OpenDirection.DownLeft,
                defaultBindingMode: BindingMode.OneWay
            );

        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get => (IContextMenuOpenable.OpenDirection) GetValue(FixedDirectionProperty);
            set => SetValue(FixedDirectionProperty, value);
        }

        /// <summary>
        /// Second direction value, UpLeft by default; TwoWay, so a change made on this view is
        /// written back to the bound source.
        /// </summary>
        public static readonly BindableProperty AccountMenuFixedDirectionProperty =
            BindableProperty.Create(
                propertyName: nameof(AccountMenuFixedDirection),
                returnType: typeof(IContextMenuOpenable.OpenDirection),
                declaringType: typeof(StartScreen.View.StartScreenTransform),
                defaultValue: IContextMenuOpenable.OpenDirection.UpLeft,
                defaultBindingMode: BindingMode.TwoWay
            );

        public IContextMenuOpenable.OpenDirection AccountMenuFixedDirection
        {
            get => (IContextMenuOpenable.OpenDirection) GetValue(AccountMenuFixedDirectionProperty);
            set => SetValue(AccountMenuFixedDirectionProperty, value);
        }

        /// <summary>
        /// Popup layer stack used by OpenContextMenu and CloseContextMenu; null until bound.
        /// </summary>
        public static readonly BindableProperty PopupProperty = BindableProperty.Create(
            propertyName: nameof(Popup),
            returnType: typeof(IPopupProvider),
            declaringType: typeof(StartScreen.View.StartScreenTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public IPopupProvider Popup
        {
            get => (IPopupProvider) GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        /// <summary>
        /// UnityEvent raised with the menu's screen position each time OpenContextMenu runs.
        /// </summary>
        public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();


        public AccountIconTransform()
        {
            InitializeComponent();
        }

        public event UnityAction<Vector2> OnOpenContextMenuEvent
        {
            // Listener changes go through Forms.mainThread, so the UnityEvent is only modified on
            // the main thread whichever thread subscribes.
            add => Forms.mainThread.Send(state => OnOpenContextMenu.AddListener(value), null);
            remove => Forms.mainThread.Send(state => OnOpenContextMenu.RemoveListener(value), null);
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            _accountContextMenuTransform.IsVisible = true;
            // PushLayer registers OnClickAccountMenuOutside as the outside-click handler, and its
            // result becomes the menu's sorting order; each push here is paired with the PopLayer
            // in CloseContextMenu.
            _accountContextMenuTransform.SortingOrder = Popup.PushLayer(OnClickAccountMenuOutside);
            // Raised after the menu is visible and layered, so listeners work with a menu that is
            // already shown.
            OnOpenContextMenu?.Invoke(screenPosition);
        }

        private void OnClickAccountMenuOutside()
        {
            CloseContextMenu();
        }

        private void CloseContextMenu()
        {
            // Pops the layer pushed by OpenContextMenu before hiding the menu.
            Popup.PopLayer();
            _accountContextMenuTransform.IsVisible = false;
        }

        public void OnClickAccountMenuOpen()
        {
            var pos = Input.mousePosition;
            Mathf.Min(pos.y, Screen.height);

            // The anchor comes from Body's world position rather than the mouse: x moves 125 units
            // left and y is kept, e.g. an icon at (500, 40) gives (375, 40). The mouse z is
            // dropped when pos converts to Vector2.
            var accountArea = Body.transform.position;
            var x = accountArea.x - 10 - 115;
            var y = accountArea.y;
            pos.Set(x, y, pos.z);
            OpenContextMenu(pos);
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // Lets the view model close the menu through OnCloseAccountMenu; only done when the
            // binding context is an AccountIcon.ViewModel.
            if (BindingContext is AccountIcon.ViewModel accountIconViewModel)
            {
                accountIconViewModel.OnCloseAccountMenu += CloseContextMenu;
            }
        }

        protected override void DestroyMuxInMainThread()
        {
            base.DestroyMuxInMainThread();

            // Removes the handler added in AwakeInMainThread so the view model no longer calls
            // into a destroyed view.
            if (BindingContext is AccountIcon.ViewModel accountIconViewModel)
            {
                accountIconViewModel.OnCloseAccountMenu -= CloseContextMenu;
            }
        }
    }
}
