/*
 * A drop-down menu header for the editor window. Selecting the header shows the menu and raises
 * Select. Losing selection raises Deselect at once, but whether to hide the menu is decided only
 * after the current event finishes, from menu.IsSelected. While ActiveMenuGroup is true, hovering
 * selects the header, so once one menu is open the user can sweep across headers without clicking.
 */
namespace VRoidStudio.GUI.AvatarEditor {
    using System;
    using System.Threading;
    using Mux.Markup;
    using UnityEngine.EventSystems;
    using UserControls;
    using VRoidStudio.GUI;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public sealed partial class EditorWindowMenu : RectTransform {
        public static readonly BindableProperty ActiveMenuGroupProperty = BindableProperty.Create("ActiveMenuGroup", typeof(bool), typeof(EditorWindowMenu), null, BindingMode.OneWay, null, null, null, null, null);
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create("Header", typeof(string), typeof(EditorWindowMenu), null, BindingMode.OneWay, null, null, null, null, null);
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create("Items", typeof(System.Collections.IEnumerable), typeof(EditorWindowMenu), null, BindingMode.OneWay, null, null, null, null, null);
        private readonly SendOrPostCallback deactivate;

        public EditorWindowMenu() {
            // Built once and reused for every deselect. When it runs, the selection change has
            // completed, so menu.IsSelected reflects where selection ended up and the menu stays
            // visible only in that case.
            this.deactivate = delegate (object state) {
                this.menu.ActiveSelf = this.menu.IsSelected;
            };
            this.InitializeComponent();
        }
        public event Action<BaseEventData> Deselect;
        public event Action<BaseEventData> Select;

        public bool ActiveMenuGroup {
            get { return (bool)this.GetValue(ActiveMenuGroupProperty); }
            set { this.SetValue(ActiveMenuGroupProperty, value); }
        }
        public string Header {
            get { return (string)this.GetValue(HeaderProperty); }
            set { this.SetValue(HeaderProperty, value); }
        }
        public System.Collections.IEnumerable Items {
            get { return (System.Collections.IEnumerable)this.GetValue(ItemsProperty); }
            set { this.SetValue(ItemsProperty, value); }
        }

        private void OnPointerEnter(BaseEventData data) {
            // Hover only switches menus when a group is already active; otherwise the pointer
            // merely highlights and a click is needed to open.
            if (this.ActiveMenuGroup) {
                this.selectable.Body.Select();
            }
        }
        private void OnSelect(BaseEventData data) {
            this.menu.ActiveSelf = true;
            this.Select?.Invoke(data);
        }
        private void OnDeselect(BaseEventData data) {
            // The posted delegate runs after this handler returns. This needs a non-null
            // SynchronizationContext.Current, such as the one Unity installs on its main thread.
            SynchronizationContext.Current.Post(this.deactivate, null);
            this.Deselect?.Invoke(data);
        }
    }
}
