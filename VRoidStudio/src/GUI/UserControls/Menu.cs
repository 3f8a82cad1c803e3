/*
 * A menu panel that builds a view for each entry in ItemsSource and stays active while any of
 * those views holds the UI selection. The default template gives each button and toggle view a
 * SelectEventEmitter. The emitter's select and deselect callbacks adjust a counter of selected
 * views and the read-only IsSelected property. A deselect defers the hide through the current
 * SynchronizationContext, so when selection moves from one item to another the new select is
 * counted first and the menu stays active.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Threading;
using Mux.Markup;
using UnityEngine.EventSystems;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
    public sealed partial class Menu : RectTransform
    {
        /// <summary>
        /// Read-only to outside code and bound OneWayToSource, so the menu pushes its selection
        /// state out to the source and never reads it back.
        /// </summary>
        static readonly BindablePropertyKey IsSelectedPropertyKey = BindableProperty.CreateReadOnly(
            propertyName: "IsSelected",
            returnType: typeof(bool),
            declaringType: typeof(Menu),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWayToSource
        );
        public static readonly BindableProperty IsSelectedProperty = IsSelectedPropertyKey.BindableProperty;
        public bool IsSelected => (bool)GetValue(IsSelectedProperty);

        /// <summary>
        /// The default value is created per instance, so each menu gets a Template that refers to
        /// that menu itself.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            propertyName: "ItemTemplate",
            returnType: typeof(DataTemplate),
            declaringType: typeof(Menu),
            defaultBindingMode: BindingMode.OneWay,
            defaultValueCreator: sender => new Template((Menu)sender)
        );
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Each menu starts with its own empty collection rather than one shared default.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            propertyName: "ItemsSource",
            returnType: typeof(IEnumerable),
            declaringType: typeof(Menu),
            defaultBindingMode: BindingMode.OneWay,
            defaultValueCreator: sender => new ObservableCollection<MenuItem>()
        );
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        readonly UnityEngine.Events.UnityAction<BaseEventData> onDeselect;
        readonly UnityEngine.Events.UnityAction<BaseEventData> onSelect;
        readonly SendOrPostCallback deactivate;
        /// <summary>
        /// Number of item views selected right now; onSelect adds one and onDeselect takes one
        /// away.
        /// </summary>
        uint selecteds;

        public Menu()
        {
            InitializeComponent();

            // A deselect does not hide the menu at once: deactivate is posted and runs after the
            // current work finishes, so a select raised right after this deselect is counted
            // first.
            onDeselect = data => {
                selecteds--;
                SetValue(IsSelectedPropertyKey, false);
                SynchronizationContext.Current.Post(deactivate, null);
            };
            onSelect = data => {
                selecteds++;
                // Selecting any item view activates the menu object.
                ActiveSelf = true;
                SetValue(IsSelectedPropertyKey, true);
            };
            deactivate = state =>
            {
                // Example: moving selection from A to B runs deselect A (1→0), then select B
                // (0→1), then the posted check sees 1 and keeps the menu active. Only when no view
                // is selected does the menu hide.
                if (selecteds <= 0)
                {
                    ActiveSelf = false;
                }
            };
        }

        /// <summary>
        /// Picks a view by the item's runtime type and returns a new DataTemplate for each item.
        /// </summary>
        sealed class Template : DataTemplateSelector
        {
            readonly Menu menu;

            public Template(Menu menu)
            {
                this.menu = menu;
            }

            /// <summary>
            /// Wires the emitter to this menu's callbacks, so selection changes in the view update
            /// the counter and IsSelected.
            /// </summary>
            MilaBex.Studio.View.SelectEventEmitter CreateSelectEventEmitter()
            {
                var t = new MilaBex.Studio.View.SelectEventEmitter();
                t.OnDeselect += menu.onDeselect;
                t.OnSelect += menu.onSelect;
                return t;
            }

            protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            {
                Func<object> createContentFunc;

                if (item is MenuButton)
                {
                    createContentFunc = () => {
                        // The view's MenuItemBindingContext follows the menu's BindingContext
                        // one-way, so item views see the same context as the menu.
                        var b = new Binding(
                            path: nameof(BindingContext),
                            mode: BindingMode.OneWay,
                            source: menu
                        );
                        var t = new MenuButtonTemplate();
                        t.Add(CreateSelectEventEmitter());
                        t.SetBinding(MenuButtonTemplate.MenuItemBindingContextProperty, b);

                        return t;
                    };
                }
                else if (item is MenuToggle)
                {
                    createContentFunc = () => {
                        var b = new Binding(
                            path: nameof(BindingContext),
                            mode: BindingMode.OneWay,
                            source: menu
                        );
                        var t = new MenuToggleTemplate();
                        t.Add(CreateSelectEventEmitter());
                        t.SetBinding(MenuToggleTemplate.MenuItemBindingContextProperty, b);

                        return t;
                    };
                }
                else if (item is MenuSeperator)
                {
                    // Separators get no SelectEventEmitter, so they never count as selected.
                    createContentFunc = () => {
                        return new MenuSeperatorTemplate();
                    };
                }
                else
                {
                    // Any other item type is rejected, with "item" as the exception message.
                    throw new ArgumentException(nameof(item));
                }

                return new DataTemplate(createContentFunc);
            }
        }
    }
}
