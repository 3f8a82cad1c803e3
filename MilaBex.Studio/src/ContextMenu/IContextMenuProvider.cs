/*
 * Shows a context menu at a position for an owner, and hides it by owner or unconditionally.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MilaBex.Studio.ContextMenu
{
    public interface IContextMenuProvider
    {
        void ShowContextMenu(IEnumerable<MenuItem> menuItems, Vector2 position, object owner);
        void HideContextMenuByOwner(object owner);
        void HideContextMenuAnyway();
    }
}
