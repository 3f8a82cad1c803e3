/*
 * Declares a bindable view for an account context menu: a rect transform whose properties hold the
 * menu items, the element the menu opens from, the item height, visibility, open direction,
 * sorting order and the account's name and icon. Menu height is not stored but computed on each
 * read from the item count and the item height. Turning visibility on asks the inner context menu
 * to update, so that menu field must hold an instance before the visibility setter runs.
 */
using System.Collections;
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public partial class AccountContextMenuTransform : RectTransform
    {
        /// <summary>
        /// The field initializer for _contextMenu runs before this body, so the menu field already
        /// holds an instance when component loading starts.
        /// </summary>
        public AccountContextMenuTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ArrayList Instance of ContextMenuItemDataObject
        /// </summary>
        public ICollection ItemsSource
        {
            get => (ICollection) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(ICollection),
            typeof(AccountContextMenuTransform)
        );

        /// <summary>
        /// IContextMenuOpenable to initialize popup position
        /// </summary>
        public IContextMenuOpenable ContextMenuOpenFrom
        {
            get => (IContextMenuOpenable) GetValue(ContextMenuOpenFromProperty);
            set => SetValue(ContextMenuOpenFromProperty, value);
        }
        public static readonly BindableProperty ContextMenuOpenFromProperty = BindableProperty.Create(
            nameof(ContextMenuOpenFrom),
            typeof(IContextMenuOpenable),
            typeof(AccountContextMenuTransform)
        );

        /// <summary>
        /// Height of ContextMenuItem
        /// </summary>
        public float ItemHeight
        {
            // The CLR setter is private, so the value stays at ItemHeightDefault unless it is set
            // from inside this class or through ItemHeightProperty.
            get => (float) GetValue(ItemHeightProperty);
            private set => SetValue(ItemHeightProperty, value);
        }
        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(
            nameof(ItemHeight),
            typeof(float),
            typeof(AccountContextMenuTransform),
            ItemHeightDefault
        );
        /// <summary>
        /// Default item height; MenuHeight multiplies it by the item count.
        /// </summary>
        const float ItemHeightDefault = 35;

        /// <summary>
        /// Height of AccountContextMenu, computed from ItemsSource.Count and ItemHeight
        /// </summary>
        public float MenuHeight {
            // With no ItemsSource the menu is one item tall. Otherwise the height is item height
            // times count: 4 items at the default 35 give 140, and an empty collection gives 0.
            get => ItemsSource == null ? ItemHeight : ItemHeight * ItemsSource.Count;
        }
        public static readonly BindableProperty MenuHeightProperty = BindableProperty.Create(
            nameof(MenuHeight),
            typeof(float),
            typeof(AccountContextMenuTransform)
        );

        /// <summary>
        /// Dropdown visibility, setting this value to true updates the context menu
        /// </summary>
        public bool IsVisible
        {
            get => (bool) GetValue(IsVisibleProperty);
            set
            {
                SetValue(IsVisibleProperty, value);
                // Only assigning true refreshes the menu, and hiding just stores the value.
                // Bindings that set IsVisibleProperty directly bypass this CLR setter and so skip
                // the refresh.
                if (value)
                    _contextMenu.Update();
            }
        }
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(
            nameof(IsVisible),
            typeof(bool),
            typeof(ContextMenu),
            false
        );

        /// <summary>
        /// Menu direction, None by default.
        /// </summary>
        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get => (IContextMenuOpenable.OpenDirection) GetValue(FixedDirectionProperty);
            set => SetValue(FixedDirectionProperty, value);
        }
        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(
            nameof(FixedDirection),
            typeof(IContextMenuOpenable.OpenDirection),
            typeof(AccountContextMenuTransform),
            IContextMenuOpenable.OpenDirection.None
        );

        /// <summary>
        /// SortingOrder of the context menu, 1 by default.
        /// </summary>
        public int SortingOrder
        {
            get => (int) GetValue(SortingOrderProperty);
            set
            {
                SetValue(SortingOrderProperty, value);
            }
        }
        public static readonly BindableProperty SortingOrderProperty = BindableProperty.Create(
            nameof(SortingOrder),
            typeof(int),
            typeof(ContextMenuItem),
            1
        );

        /// <summary>
        /// Reads "name" until something sets it.
        /// </summary>
        public string AccountName
        {
            get => (string) GetValue(AccountNameProperty);
            set => SetValue(AccountNameProperty, value);
        }
        public static readonly BindableProperty AccountNameProperty = BindableProperty.Create(
            nameof(AccountName),
            typeof(string),
            typeof(AccountContextMenuTransform),
            "name"
        );

        /// <summary>
        /// No default is given, so this reads null until a texture is set.
        /// </summary>
        public UnityEngine.Texture2D AccountIconTexture2D
        {
            get => (UnityEngine.Texture2D) GetValue(AccountIconTexture2DProperty);
            set => SetValue(AccountIconTexture2DProperty, value);
        }

        public static readonly BindableProperty AccountIconTexture2DProperty = BindableProperty.Create(
            nameof(AccountIconTexture2D),
            typeof(UnityEngine.Texture2D),
            typeof(AccountContextMenuTransform)
        );

        /// <summary>
        /// Context Menu Template
        /// </summary>
        ContextMenu _contextMenu = new ContextMenu();
    }
}
