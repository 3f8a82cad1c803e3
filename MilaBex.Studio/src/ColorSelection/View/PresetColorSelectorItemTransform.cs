/*
 * Preset color selector item. It shows sub-category tabs only when the bound color selection has
 * at least two sub-selections, and it makes the first one active. Clicking the preview opens a
 * PopupColorGroupEditorScreen placed toward the roomier side of the item. That screen is bound to
 * an editor from the active sub-selection and registered as a popup layer. Confirm or dismiss in
 * the editor calls ClosePopup, which pops the layer and destroys the screen. _screen holds the
 * open screen, so clicks while it is open do nothing.
 */
using System;
using System.Linq;
using Mux.Markup;
using UnityEngine;
using UnityEngine.EventSystems;
using MilaBex.Studio.ColorSelection.ViewModel;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WeakReference = System.WeakReference;

namespace MilaBex.Studio.ColorSelection.View
{
    public sealed partial class PresetColorSelectorItemTransform : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty ActiveSubColorSelectionProperty = BindableProperty.Create(
            nameof(ActiveSubColorSelection), typeof(SubColorSelection), typeof(PresetColorSelectorItemTransform));

        public SubColorSelection ActiveSubColorSelection
        {
            get { return (SubColorSelection)GetValue(ActiveSubColorSelectionProperty); }
            set { SetValue(ActiveSubColorSelectionProperty, value); }
        }

        private static readonly BindablePropertyKey s_ShowSubCategoryTabsPropertyKey = BindableProperty.CreateReadOnly(
            nameof(ShowSubCategoryTabs), typeof(bool), typeof(PresetColorSelectorItemTransform), default(bool));

        public static readonly BindableProperty ShowSubCategoryTabsProperty =
            s_ShowSubCategoryTabsPropertyKey.BindableProperty;

        public bool ShowSubCategoryTabs
        {
            get { return (bool)GetValue(ShowSubCategoryTabsProperty); }
        }

        private PopupColorGroupEditorScreen _screen;

        public PresetColorSelectorItemTransform()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any context other than the view-model ColorSelection clears the tabs and the active
            // sub-selection.
            var bindingContext = BindingContext as ColorSelection.ViewModel.ColorSelection;
            if (bindingContext == null)
            {
                SetValue(s_ShowSubCategoryTabsPropertyKey, false);
                ActiveSubColorSelection = null;
                return;
            }

            // A null list counts as zero, so one sub-selection gives false and three give true.
            SetValue(s_ShowSubCategoryTabsPropertyKey, (bindingContext.SubColorSelections?.Count ?? 0) >= 2);
            // FirstOrDefault yields null for an empty list, which SetupScreen then treats as
            // nothing to edit.
            ActiveSubColorSelection = bindingContext.SubColorSelections?.FirstOrDefault();
        }

        private void OnClickColorPreview()
        {
            SetupScreen();
        }

        private void SetupScreen()
        {
            // The context must also be a ViewModelBase to reach Resources.Popup; each failed
            // precondition logs a warning and opens nothing.
            var viewModelBase = BindingContext as ViewModelBase;
            if (viewModelBase == null)
            {
                Debug.LogWarning("BindingContext is not ViewModelBase");
                return;
            }

            var popup = viewModelBase.Resources.Popup;
            if (popup == null)
            {
                Debug.LogWarning("Popup is null");
                return;
            }

            var subColorSelection = ActiveSubColorSelection;
            if (subColorSelection == null)
            {
                Debug.LogWarning("ActiveSubColorSelection is null");
                return;
            }

            // Stops a repeat click from creating a second screen or pushing a second popup layer.
            if (_screen == null)
            {
                // GetWorldCorners fills four corners in world space, index 0 bottom-left and index
                // 2 top-right.
                var corners = new Vector3[4];
                _screen = new PopupColorGroupEditorScreen();
                Body.GetWorldCorners(corners);

                // Left margin smaller than right margin: the screen's left edge sits at the right
                // edge, so it opens rightward. For an item spanning x 100 to 300 on a 1920-wide
                // screen, 100 < 1620 picks this branch.
                if (corners[0].x < Screen.width - corners[2].x)
                {
                    _screen.X = new Sized { Anchor = 1f, Pivot = 0f, SizeDelta = 0f };
                }
                else
                {
                    _screen.X = new Sized { Anchor = 0f, Pivot = 1f, SizeDelta = 0f };
                }

                // Bottom margin smaller than top margin: bottoms are aligned and the screen grows
                // upward; otherwise tops are aligned and it grows downward.
                if (corners[0].y < Screen.height - corners[2].y)
                {
                    _screen.Y = new Sized { Anchor = 0f, Pivot = 0f, SizeDelta = 0f };
                }
                else
                {
                    _screen.Y = new Sized { Anchor = 1f, Pivot = 1f, SizeDelta = 0f };
                }

                var colorGroupEditor = subColorSelection.GetColorGroupEditorToEdit();
                // The handler holds this view only weakly, so the editor does not keep it alive,
                // and once it is collected the handler does nothing.
                var nestClosePopupHandler = ClosePopupHandler(new WeakReference<PresetColorSelectorItemTransform>(this));
                // Confirm and dismiss share one handler, so both close the popup the same way.
                colorGroupEditor.ConfirmHandler = nestClosePopupHandler;
                colorGroupEditor.DismissHandler = nestClosePopupHandler;
                _screen.BindingContext = colorGroupEditor;
                // The int returned by PushLayer becomes the screen's sorting order, and the
                // editor's Dismiss is passed along with the layer.
                _screen.SortingOrder = popup.PushLayer(colorGroupEditor.Dismiss);
                _screenContainerTransform?.Add(_screen);
                // Moves event-system selection onto the popup body so input navigation starts
                // inside the screen.
                EventSystem.current.SetSelectedGameObject(_screen.Body.gameObject);
            }
        }

        /// <summary>
        /// Static, so the lambda captures only the weak reference and never this directly.
        /// </summary>
        private static Action ClosePopupHandler(WeakReference<PresetColorSelectorItemTransform> weakSelf)
        {
            return () =>
            {
                if (!weakSelf.TryGetTarget(out var self))
                {
                    return;
                }

                self.ClosePopup();
            };
        }

        /// <summary>
        /// Uses the same preconditions as SetupScreen. The layer is popped only while _screen is
        /// set, so a second call does nothing. Clearing _screen lets the next click open a fresh
        /// screen.
        /// </summary>
        private void ClosePopup()
        {
            var viewModelBase = BindingContext as ViewModelBase;
            if (viewModelBase == null)
            {
                Debug.LogWarning("BindingContext is not ViewModelBase");
                return;
            }

            var popup = viewModelBase.Resources.Popup;
            if (popup == null)
            {
                Debug.LogWarning("Popup is null");
                return;
            }

            if (_screen != null)
            {
                popup.PopLayer();
                _screen.Destroy(0f);
                _screen = null;
            }
        }
    }
}
