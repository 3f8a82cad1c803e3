/*
 * Hosts the list of context-menu entries and keeps the menu active while any entry is selected.
 * Each button or toggle entry gets a SelectEventEmitter wired to shared select and deselect
 * callbacks that count selected entries. A deselect lowers the count and posts a deferred check
 * that hides the menu only if the count is still zero when the check runs. The nested Template
 * picks a view per item type and binds each entry's context to the Menu's own BindingContext.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Xamarin.Forms;
using MilaBex.UI.View;


namespace MilaBex.Studio.ContextMenu.View
{
    public sealed partial class Menu
    {
        public Menu()
        {
            InitializeComponent();

            // Hiding is posted instead of done here, so a select that arrives before the posted
            // check runs can raise the count again and keep the menu open.
            _onDeselect = data =>
            {
                --_selecteds;
                SetValue(s_isSelectedPropertyKey, false);

                SynchronizationContext.Current.Post(
                    _deactivate,
                    null
                );
            };

            // Selecting any entry makes the menu active and marks it selected at once, without
            // waiting for a posted callback.
            _onSelect = data =>
            {
                ++_selecteds;
                ActiveSelf = true;
                SetValue(s_isSelectedPropertyKey, true);
            };

            // Example: one entry selected (count 1) and focus moves to a second entry: the
            // deselect makes it 0 and posts this, the select makes it 1, so this check sees 1 and
            // leaves the menu active.
            _deactivate = state =>
            {
                if (_selecteds <= 0u)
                {
                    ActiveSelf = false;
                }
            };
        }

        /// <summary>
        /// Read-only to outside code; only the select and deselect callbacks change it, through the
        /// private key.
        /// </summary>
        public bool IsSelected => (bool) GetValue(IsSelectedProperty);

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate) GetValue(ItemTemplateProperty);
            set { SetValue(ItemTemplateProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable) GetValue(ItemsSourceProperty);
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Created once in the constructor, so every emitter made by Template shares these
        /// delegates and therefore the same counter.
        /// </summary>
        private readonly UnityAction<BaseEventData> _onDeselect;
        private readonly UnityAction<BaseEventData> _onSelect;
        private readonly SendOrPostCallback _deactivate;

        /// <summary>
        /// Number of entries currently selected; starts at 0.
        /// </summary>
        private uint _selecteds;

        private static readonly BindablePropertyKey s_isSelectedPropertyKey = BindableProperty.CreateReadOnly(
            "IsSelected",
            typeof(bool),
            typeof(Menu),
            false
        );

        /// <summary>
        /// Public handle for reading and binding; writing needs s_isSelectedPropertyKey, which only
        /// this class holds.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = s_isSelectedPropertyKey.BindableProperty;

        /// <summary>
        /// Unless another template is set, each Menu gets its own Template tied to that instance,
        /// which is how entries reach its callbacks and BindingContext.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            "ItemTemplate",
            typeof(DataTemplate),
            typeof(Menu),
            null,
            defaultValueCreator: sender => new Template((Menu) sender)
        );

        /// <summary>
        /// The default is a new empty collection for each Menu instance, not one shared between
        /// menus.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            "ItemsSource",
            typeof(IEnumerable),
            typeof(Menu),
            null,
            defaultValueCreator: sender => new ObservableCollection<MenuItem>()
        );

        /// <summary>
        /// Chooses the view for each item by its runtime type; an item that is not a MenuButton,
        /// MenuToggle or MenuSeparator, null included, throws ArgumentException.
        /// </summary>
        private sealed class Template : DataTemplateSelector
        {
            public Template(Menu menu)
            {
                _menu = menu;
            }

            private readonly Menu _menu;

            /// <summary>
            /// A new emitter for each realized entry, hooked to the owning Menu's shared select and
            /// deselect callbacks.
            /// </summary>
            private SelectEventEmitter CreateSelectEventEmitter()
            {
                var result = new SelectEventEmitter();

                result.OnDeselect += _menu._onDeselect;
                result.OnSelect += _menu._onSelect;

                return result;
            }

            protected override DataTemplate OnSelectTemplate(
                object item,
                BindableObject container
            )
            {
                // Menu に Binding されている BindingContext は UI で入れられている ContextMenu の BindingContext であり、
                // そのままではコンテキストメニューの個々のアイテムの BindingContext に適切に継承されない。
                // そのため、かつ、コンテキストメニューの個々のアイテムの BindingContext に即座に適切な値を入れるため、
                // ここでは Menu に Binding されている BindingContext を直接取得し、コンテキストメニューの個々のアイテムの BindingContext を作っている。

                if (item is MenuButton)
                {
                    // The one-way binding to the Menu's BindingContext means later changes to that
                    // context also reach the entry.
                    return new DataTemplate(() =>
                    {
                        var menuItemBindingContextBinding = new Binding(
                            path: nameof(BindingContext),
                            mode: BindingMode.OneWay,
                            source: _menu
                        );

                        var menuButtonTemplate = new MenuButtonTemplate();
                        menuButtonTemplate.Add(CreateSelectEventEmitter());
                        menuButtonTemplate.SetBinding(
                            MenuButtonTemplate.MenuItemBindingContextProperty,
                            menuItemBindingContextBinding
                        );
                        return menuButtonTemplate;
                    });
                }
                else if (item is MenuToggle)
                {
                    return new DataTemplate(() =>
                    {
                        var menuItemBindingContextBinding = new Binding(
                            path: nameof(BindingContext),
                            mode: BindingMode.OneWay,
                            source: _menu
                        );

                        var menuButtonTemplate = new MenuToggleTemplate();
                        menuButtonTemplate.Add(CreateSelectEventEmitter());
                        menuButtonTemplate.SetBinding(
                            MenuToggleTemplate.MenuItemBindingContextProperty,
                            menuItemBindingContextBinding
                        );
                        return menuButtonTemplate;
                    });
                }
                else if (item is MenuSeparator)
                {
                    // Separators get no emitter and no binding, so they never count toward the
                    // selected total.
                    return new DataTemplate(() => new MenuSeparatorTemplate());
                }
                else
                {
                    throw new ArgumentException(nameof(item));
                }
            }
        }
    }
}
