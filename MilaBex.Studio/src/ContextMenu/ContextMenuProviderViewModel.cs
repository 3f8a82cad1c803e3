/*
 * Drives a context menu through view-model state that the UI binds to. ShowContextMenu converts a
 * position into the container's local space, builds MenuButton objects from the given MenuItem
 * descriptions, opens the menu and remembers who opened it through a weak reference.
 * HideContextMenuByOwner closes the menu only for that same owner, while HideContextMenuAnyway
 * defers the close and keeps the menu open if it is still selected. The pivot properties are
 * derived from the anchored position and the container rect, so every setter that feeds them also
 * raises their change notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using MilaBex.Studio.ContextMenu.View;
using MilaBex.UI;


namespace MilaBex.Studio.ContextMenu
{
    public sealed class ContextMenuProviderViewModel : ViewModelBase, IContextMenuProvider
    {
        public ContextMenuProviderViewModel(BindableResources resources) : base(resources)
        {
        }

        public void ShowContextMenu(IEnumerable<MenuItem> menuItems, Vector2 position, object owner)
        {
            // ※ContextMenuContainerがnullの場合はまだ UI 側が生成されていない状態なので、早期リターンで何もしない。
            if (ContextMenuContainer == null)
            {
                return;
            }

            // InverseTransformPoint treats the Vector2 as a world-space point with z = 0 and
            // returns it relative to the container, and only x and y of the result are kept as the
            // anchored position.
            Vector3 localPosition = ContextMenuContainer.InverseTransformPoint(position);

            ActiveContextMenu = true;

            // Each call builds a fresh array, so items from a previous ShowContextMenu are
            // replaced, not appended; labels are translated and actions wired at this point.
            ContextMenuItems = menuItems.Select(CreateMenuButton).ToArray();

            ContextMenuAnchoredX = localPosition.x;
            ContextMenuAnchoredY = localPosition.y;

            // Weak so an open menu does not keep its owner alive; if the owner has been collected,
            // HideContextMenuByOwner finds no target and leaves the menu open.
            _contextMenuOwner = new WeakReference<object>(owner);
        }

        public void HideContextMenuByOwner(object owner)
        {
            // 引数の持ち主（多くの場合は ViewModel）がメニューを開いた場合のみ実際に閉じる。
            // このチェックは、移動先の UI 要素のポインター イン/アウトイベントが移動前の UI 要素のそれより先に来た際に、
            // 不当にメニューが閉じられてしまうのを防ぐためにある。
            if (_contextMenuOwner == null)
            {
                return;
            }
            if (!_contextMenuOwner.TryGetTarget(out object contextMenuOwner))
            {
                return;
            }
            // Both sides are typed object, so this is a reference comparison: a different but
            // equal owner does not close the menu.
            if (owner != contextMenuOwner)
            {
                return;
            }

            HideContextMenuAnyway();
        }

        public void HideContextMenuAnyway()
        {
            // The callback runs later on the current SynchronizationContext, and
            // ContextMenuIsSelected is read when it runs, not now, so a menu that becomes selected
            // in between stays open; a current context must exist or this throws.
            SynchronizationContext.Current.Post(state => { ActiveContextMenu = ContextMenuIsSelected; }, null);
        }

        private MenuButton CreateMenuButton(MenuItem menuItem)
        {
            // The item's translation key is looked up in MessagesMap.Current to give the button
            // its label.
            string name = MessagesMap.Current[menuItem.translationKey];
            MenuButton menuButton = new MenuButton { Header = name, Resources = Resources };
            // The item's action runs whenever the button raises Click.
            menuButton.Click += menuItem.action;
            return menuButton;
        }

        public RectTransform ContextMenuContainer
        {
            get { return _contextMenuContainer; }
            set
            {
                _contextMenuContainer = value;
                OnPropertyChanged("ContextMenuContainer");
                // Both pivots depend on the container rect, so replacing the container notifies
                // them as well.
                OnPropertyChanged("ContextMenuPivotX");
                OnPropertyChanged("ContextMenuPivotY");
            }
        }

        public bool ActiveContextMenu
        {
            get { return _activeContextMenu; }
            set
            {
                _activeContextMenu = value;
                OnPropertyChanged("ActiveContextMenu");
            }
        }

        public bool ContextMenuIsSelected
        {
            get { return _contextMenuIsSelected; }
            set
            {
                _contextMenuIsSelected = value;
                OnPropertyChanged("ContextMenuIsSelected");
            }
        }

        public float ContextMenuAnchoredX
        {
            get { return _contextMenuAnchoredX; }
            set
            {
                _contextMenuAnchoredX = value;
                OnPropertyChanged("ContextMenuAnchoredX");
                OnPropertyChanged("ContextMenuPivotX");
            }
        }

        public float ContextMenuAnchoredY
        {
            get { return _contextMenuAnchoredY; }
            set
            {
                _contextMenuAnchoredY = value;
                OnPropertyChanged("ContextMenuAnchoredY");
                OnPropertyChanged("ContextMenuPivotY");
            }
        }

        private Rect ContextMenuContainerRect =>
            _contextMenuContainer == null ? Rect.zero : _contextMenuContainer.rect;

        /// <summary>
        /// Pivot is 0 when the anchored x lies left of the rect's centre ((xMin + xMax) / 2), else
        /// 1, so the menu opens toward the centre. Example: rect from -400 to 400 and x = -100
        /// gives -200 &lt; 0, so pivot 0. With no container the rect is Rect.zero and the centre is
        /// 0.
        /// </summary>
        public float ContextMenuPivotX =>
            _contextMenuAnchoredX * 2 < ContextMenuContainerRect.xMax + ContextMenuContainerRect.xMin ? 0 : 1;

        /// <summary>
        /// Same test on the vertical axis: below the centre gives 0, at or above it gives 1.
        /// </summary>
        public float ContextMenuPivotY =>
            _contextMenuAnchoredY * 2 < ContextMenuContainerRect.yMax + ContextMenuContainerRect.yMin ? 0 : 1;

        public IEnumerable ContextMenuItems
        {
            get { return _contextMenuItems; }
            set
            {
                _contextMenuItems = value;
                OnPropertyChanged("ContextMenuItems");
            }
        }

        /// <summary>
        /// Null until the first ShowContextMenu, and HideContextMenuByOwner returns early in that
        /// state.
        /// </summary>
        private WeakReference<object> _contextMenuOwner;
        private RectTransform _contextMenuContainer;
        private bool _activeContextMenu;
        private bool _contextMenuIsSelected;
        private float _contextMenuAnchoredX;
        private float _contextMenuAnchoredY;
        private IEnumerable _contextMenuItems;
    }
}
