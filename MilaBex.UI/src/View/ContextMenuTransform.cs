/*
 * Describes a right-click context menu as a markup RectTransform whose bindable properties hold
 * the items, the element the menu opens from, sizing, visibility, editability, fixed open
 * direction and sorting order. Each instance owns a private ContextMenu, and the IsEditable and
 * IsVisible setters call its Update when switched on, so making the menu visible or editable
 * refreshes it.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Mux.Markup;
using Xamarin.Forms;
using Mux.Markup.UI;

namespace MilaBex.UI.View
{
    /// <summary>
    /// 右クリックコンテキストメニューのView
    /// </summary>
    public partial class ContextMenuTransform : Mux.Markup.RectTransform
    {
        private ContextMenu _contextMenu = new ContextMenu(); //プロパティを経由せず、直接プライベート変数を操作して書いた方が楽なこともあるので、プロパティではなくプライベート変数として宣言している

        public ContextMenuTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Untyped ICollection, so only Count is used here; null means no items were given.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(ICollection), typeof(ContextMenuTransform), null, BindingMode.OneWay);
        public ICollection ItemsSource { get { return (ICollection)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }

        public static readonly BindableProperty ContextMenuOpenFromProperty = BindableProperty.Create(nameof(ContextMenuOpenFrom), typeof(IContextMenuOpenable), typeof(ContextMenuTransform), null, BindingMode.OneWay);
        public IContextMenuOpenable ContextMenuOpenFrom { get { return (IContextMenuOpenable)GetValue(ContextMenuOpenFromProperty); } set { SetValue(ContextMenuOpenFromProperty, value); } }

        /// <summary>
        /// Defaults to 35; the setter is private, so outside code can only read it.
        /// </summary>
        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(nameof(ItemHeight), typeof(float), typeof(ContextMenuTransform), 35f, BindingMode.OneWay);
        public float ItemHeight { get { return (float)GetValue(ItemHeightProperty); } private set { SetValue(ItemHeightProperty, value); } }

        public static readonly BindableProperty MenuHeightProperty = BindableProperty.Create(nameof(MenuHeight), typeof(float), typeof(ContextMenuTransform), null, BindingMode.OneWay);
        public float MenuHeight
        {
            // Height of all rows together: with four items, 35 * 4 gives 140. An empty collection
            // gives 0, while a null ItemsSource still reserves one row of ItemHeight.
            get { return ItemsSource == null ? ItemHeight : ItemHeight * ItemsSource.Count; }
        }

        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(ContextMenuTransform), true, BindingMode.OneWay);
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            // Update runs only through this CLR setter and only when the value is true. Setting
            // false stores the value without a refresh, and a binding that writes through SetValue
            // skips this setter entirely.
            set
            {
                SetValue(IsEditableProperty, value);
                if (value)
                    _contextMenu.Update(); //プロパティ経由で操作すると、対象の型が分かりづらくなってしまうので、必要に応じて直接プライベート変数を扱った方がコードの直感性がよくなるので、直接メソッドを呼んでいる
            }
        }
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ContextMenuTransform), false, BindingMode.OneWay);
        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            // Same rule as IsEditable: becoming visible refreshes the menu, while hiding it does
            // not.
            set
            {
                SetValue(IsVisibleProperty, value);
                if (value)
                    _contextMenu.Update();
            }
        }

        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(nameof(FixedDirection), typeof(IContextMenuOpenable.OpenDirection), typeof(ContextMenuTransform), IContextMenuOpenable.OpenDirection.None, BindingMode.OneWay);
        public IContextMenuOpenable.OpenDirection FixedDirection { get { return (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty); } set { SetValue(FixedDirectionProperty, value); } }

        public static readonly BindableProperty SortingOrderProperty = BindableProperty.Create(nameof(SortingOrder), typeof(int), typeof(ContextMenuItem), 1, BindingMode.OneWay);
        public int SortingOrder { get { return (int)GetValue(SortingOrderProperty); } set { SetValue(SortingOrderProperty, value); } }
    }
}
