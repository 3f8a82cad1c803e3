/*
 * Builds a popup menu at a screen position from a list of ContextMenuItemData. GenerateItems
 * clones a hidden template row once per entry under the template's parent. It rounds the corners
 * of the first row (optionally) and the last row. RebuildContextMenuLayout then picks an open
 * direction that keeps the menu on the canvas and places the pointer triangle and the background.
 * Finally, a transparent full-canvas blocker button is added under the root canvas, and a click on
 * it hides the menu. Rows and blocker are destroyed on the next GenerateItems, on hide and on
 * disable.
 */
using System;
using System.Collections.Generic;
using MilaBex.UI.EditorOption;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MilaBex.UI.View;

namespace MilaBex.UI.Component
{
    public class ContextMenu : MonoBehaviour
    {
        [Serializable]
        public class ContextMenuEvent : UnityEvent<int>
        {
        }

        /// <summary>
        /// One menu row is produced per entry, in list order.
        /// </summary>
        [SerializeField] List<ContextMenuItemData> _itemData = new List<ContextMenuItemData>();

        /// <summary>
        /// Kept inactive except while GenerateItems clones it; its parent receives the clones.
        /// </summary>
        [SerializeField] private RectTransform _itemTransformTemplate;
        [SerializeField] private RectTransform _contextMenuSpaceTransform;

        List<ContextMenuItem> _contextMenuItems = new List<ContextMenuItem>();

        [SerializeField] private bool _isRoundTop;

        private readonly Vector2 _triangleImageSizeLandscape = new Vector2(28, 16);
        /// <summary>
        /// Landscape size is used when the menu opens up or down, portrait size when it opens left
        /// or right.
        /// </summary>
        private readonly Vector2 _triangleImageSizePortrait = new Vector2(16, 28);
        /// <summary>
        /// Transparent full-canvas button behind the menu; it exists only while the menu is shown.
        /// </summary>
        private GameObject _contextMenuBlocker;

        private const bool _isTriangleShown = false;

        [SerializeField] private ContextMenuEvent _onValueChanged = new ContextMenuEvent();

        public ContextMenuEvent onValueChanged
        {
            get { return _onValueChanged; }
            set { _onValueChanged = value; }
        }

        public List<ContextMenuItemData> ItemData
        {
            get => _itemData;
            set
            {
                _itemData = value;
                Refresh();
            }
        }

        public RectTransform ItemTransformTemplate
        {
            set => _itemTransformTemplate = value;
            get => _itemTransformTemplate;
        }

        public RectTransform ContextMenuSpaceTransform
        {
            set => _contextMenuSpaceTransform = value;
            get => _contextMenuSpaceTransform;
        }
        
        public bool IsRoundTop
        {
            set => _isRoundTop = value;
            get => _isRoundTop;
        }

        /// <summary>
        /// None lets RebuildContextMenuLayout choose a direction from the free space, while any
        /// other value forces that direction.
        /// </summary>
        public IContextMenuOpenable.OpenDirection FixedDirection { get; set; } = IContextMenuOpenable.OpenDirection.None;

        private void Awake()
        {
            if (_itemTransformTemplate != null)
            {
                _itemTransformTemplate.gameObject.SetActive(false);
            }
        }

        private void OnDisable()
        {
            DestroyItems();
        }

        public void GenerateItems(Vector2 screenPosition)
        {
            // Previous rows and blocker are removed first, so repeated calls replace the menu
            // instead of stacking a second one.
            DestroyItems();
            if (_contextMenuSpaceTransform == null)
            {
                return;
            }

            if (_itemTransformTemplate == null)
            {
                return;
            }

            _contextMenuItems.Clear();

            if (_itemData == null)
            {
                return;
            }

            List<Canvas> rootCanvasList = new List<Canvas>();
            // GetComponentsInParent lists this object first and then its ancestors, so the
            // fallback is the outermost canvas. The loop prefers the nearest canvas flagged
            // isRootCanvas.
            gameObject.GetComponentsInParent<Canvas>(false, rootCanvasList);
            if (rootCanvasList.Count == 0 || _itemData.Count == 0)
            {
                return;
            }

            Canvas rootCanvas = rootCanvasList[rootCanvasList.Count - 1];
            for (int i = 0; i < rootCanvasList.Count; ++i)
            {
                if (rootCanvasList[i].isRootCanvas)
                {
                    rootCanvas = rootCanvasList[i];
                    break;
                }
            }

            _contextMenuSpaceTransform.position = screenPosition;
            _contextMenuSpaceTransform.gameObject.SetActive(true);
            _itemTransformTemplate.gameObject.SetActive(true);
            // The template must carry a ContextMenuItem. Its rectTransform is set so clones can be
            // parented next to it.
            ContextMenuItem baseContextMenuItem = _itemTransformTemplate.gameObject.GetComponent<ContextMenuItem>();
            baseContextMenuItem.rectTransform = _itemTransformTemplate;
            for (int i = 0; i < _itemData.Count; ++i)
            {
                ContextMenuItemData data = _itemData[i];
                AddItem(data, baseContextMenuItem, _contextMenuItems);
            }

            // Clones are activated individually in AddItem, so the template can be hidden again
            // right away.
            _itemTransformTemplate.gameObject.SetActive(false);

            if (_isRoundTop)
            {
                // Only the first row's top corners depend on _isRoundTop, while the last row's
                // bottom corners are always rounded to 8. With a single entry, both apply to the
                // same row, which needs a CornerRadius component.
                var cornerRadius0 = _contextMenuItems[0].GetComponent<CornerRadius>();
                cornerRadius0.topLeft = 8;
                cornerRadius0.topRight = 8;
            }

            var cornerRadius1 = _contextMenuItems[_itemData.Count - 1].GetComponent<CornerRadius>();
            cornerRadius1.bottomLeft = 8;
            cornerRadius1.bottomRight = 8;

            // The root canvas sizeDelta serves as the canvas size in canvas units for the overflow
            // checks.
            var canvasSize = rootCanvas.GetComponent<RectTransform>().sizeDelta;
            RebuildContextMenuLayout(canvasSize);
            _contextMenuBlocker = CreateBlocker(rootCanvas);
        }

        /// <summary>
        /// Clones the template and keeps local layout by parenting with worldPositionStays false.
        /// It then applies text, theme colors, the shortcut, the divider, the interactable flag and
        /// the click action from the data.
        /// </summary>
        private ContextMenuItem AddItem(
            ContextMenuItemData data,
            ContextMenuItem itemTemplate,
            List<ContextMenuItem> items
        )
        {
            var instantiatedItem = CreateItem(itemTemplate);
            instantiatedItem.rectTransform?.SetParent(itemTemplate.rectTransform?.parent, false);

            if (instantiatedItem.gameObject != null)
            {
                instantiatedItem.gameObject.SetActive(true);
                // items.Count is read before the row is added, so the third row with text "Copy"
                // is named "Item 2: Copy".
                instantiatedItem.gameObject.name = $"Item {items.Count}" + ((data.text != null) ? $": {data.text}" : "");
            }

            if (instantiatedItem.text != null)
            {
                ColorSet colorSet = new ColorSet();
                ThemeModeToColorScheme themeModeToColorScheme = new ThemeModeToColorScheme();
                // Colors follow the current editor theme. isRed wins over isGray when both are
                // set, and only the gray path also marks the row gray, which blocks its clicks.
                ThemeMode themeMode = EditorOptionManager.Instance.EditorOption.Preference.themeMode;
                ColorScheme scheme = themeModeToColorScheme[themeMode];

                colorSet.Scheme = scheme;
                instantiatedItem.text.text = data.text;
                if (data.isRed)
                {
                    instantiatedItem.text.color = colorSet.Red;
                } else if(data.isGray)
                {
                    instantiatedItem.text.color = colorSet.BlackFade20;
                    instantiatedItem.isGray = true;
                }
            }

            if (instantiatedItem.shortcutText != null)
            {
                instantiatedItem.shortcutText.text = data.shortcutText;
            }

            if (instantiatedItem.divideTransform != null)
            {
                instantiatedItem.divideTransform.gameObject.SetActive(data.isDivide);
            }

            instantiatedItem.interactable = data.interactable;
            if (instantiatedItem.itemButton != null)
            {
                // The Button mirrors the data flag for its visual state, and ContextMenuItem
                // checks the same flag again on click.
                instantiatedItem.itemButton.interactable = instantiatedItem.interactable;
            }

            instantiatedItem.onClick = data.onClick;

            items.Add(instantiatedItem);

            return instantiatedItem;
        }

        ContextMenuItem CreateItem(ContextMenuItem itemTemplate)
        {
            return UnityEngine.Object.Instantiate(itemTemplate);
        }

        private void DestroyItems()
        {
            ImmediateDestroyContextMenuItemList();
            if (_contextMenuBlocker != null)
            {
                DestroyBlocker(_contextMenuBlocker);
            }

            _contextMenuBlocker = null;
        }

        private void ImmediateDestroyContextMenuItemList()
        {
            for (int i = 0; i < _contextMenuItems.Count; ++i)
            {
                if (_contextMenuItems[i] != null)
                {
                    // GameObject.Destroy takes effect at the end of the current frame, but the
                    // list is cleared now.
                    GameObject.Destroy(_contextMenuItems[i].gameObject);
                }
            }

            _contextMenuItems.Clear();
        }

        private void HideContextMenu()
        {
            // Runs from the blocker's click and also hides the container, unlike DestroyItems
            // alone.
            DestroyItems();
            if (_contextMenuSpaceTransform != null)
            {
                _contextMenuSpaceTransform.gameObject.SetActive(false);
            }
        }

        protected GameObject CreateBlocker(Canvas rootCanvas)
        {
            GameObject blocker = new GameObject("Blocker");
            RectTransform rectTransform = blocker.AddComponent<RectTransform>();
            // Zero sizeDelta with anchors stretched from 0 to 1 makes the blocker cover the whole
            // root canvas.
            rectTransform.SetParent(rootCanvas.transform, false);
            rectTransform.anchorMin = Vector3.zero;
            rectTransform.anchorMax = Vector3.one;
            rectTransform.sizeDelta = Vector2.zero;

            Canvas blockerCanvas = blocker.AddComponent<Canvas>();
            // The blocker gets its own Canvas with overrideSorting, so it is sorted independently
            // of its parent canvas.
            blockerCanvas.overrideSorting = true;

            Canvas parentCanvas = null;
            if (_itemTransformTemplate != null)
            {
                var parent = _itemTransformTemplate.parent;
                // Walks up from the template's parent to the first ancestor with a Canvas.
                while (parent != null)
                {
                    parentCanvas = parent.GetComponent<Canvas>();
                    if (parentCanvas != null)
                    {
                        break;
                    }

                    parent = parent.parent;
                }
            }

            if (parentCanvas != null)
            {
                // The blocker gets the same raycaster types as that canvas so it can receive the
                // same kinds of pointer input. When no canvas is found, a GraphicRaycaster is
                // added instead.
                var components = parentCanvas.GetComponents(typeof(BaseRaycaster));
                foreach (var component in components)
                {
                    var componentType = component.GetType();
                    if (blocker.GetComponent(componentType) == null)
                    {
                        blocker.AddComponent(componentType);
                    }
                }
            }
            else
            {
                GetOrAddComponent<GraphicRaycaster>(blocker);
            }

            UnityEngine.UI.Image blockerImage = blocker.AddComponent<UnityEngine.UI.Image>();
            // A clear color makes the image invisible while the Image still gives the Button a
            // surface to hit.
            blockerImage.color = Color.clear;
            Button blockerButton = blocker.AddComponent<Button>();
            blockerButton.onClick.AddListener(HideContextMenu);
            return blocker;
        }

        private void DestroyBlocker(GameObject blocker)
        {
            GameObject.Destroy(blocker);
        }

        static T GetOrAddComponent<T>(GameObject go) where T : UnityEngine.Component
        {
            T comp = go.GetComponent<T>();
            // Unity's bool conversion treats a destroyed component as missing.
            if (!comp)
            {
                comp = go.AddComponent<T>();
            }

            return comp;
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Positions the triangle and background around the anchor according to the open direction.
        /// The space transform must contain a Triangle and a Mask, whose RectTransform is the menu
        /// background.
        /// </summary>
        public void RebuildContextMenuLayout(Vector2 canvasSize)
        {
            if (_contextMenuSpaceTransform == null)
            {
                return;
            }

            var triangle = _contextMenuSpaceTransform.GetComponentInChildren<Triangle>();
            triangle.enabled = false;
            var triangleTransform = triangle.gameObject.GetComponent<RectTransform>();
            var background = _contextMenuSpaceTransform.GetComponentInChildren<Mask>();
            var backgroundTransform = background.GetComponent<RectTransform>();
            var refMoveVector2 = new Vector2(0, 0);

            // Forces layout so the background's sizeDelta includes the rows just added before it
            // is measured.
            Canvas.ForceUpdateCanvases();
            var itemSize = backgroundTransform.sizeDelta;
            var screenPosition = _contextMenuSpaceTransform.position;
            // Converts screen pixels to canvas units; for example, on a 1920-unit canvas over a
            // 3840-pixel screen, x 3000 becomes 1500.
            screenPosition.x *= canvasSize.x / Screen.width;
            screenPosition.y *= canvasSize.y / Screen.height;
            var openDirection = IContextMenuOpenable.OpenDirection.Right;

            // Checks run in order, and later ones override earlier ones. Near the top edge the
            // menu becomes Bottom even after Left was chosen, and Top wins when the menu is too
            // tall for both edges. Example: canvas 1920 by 1080, menu 300 by 400, point (1700,
            // 900). Since 2016 ≥ 1920 the menu becomes Left, since 1316 ≥ 1080 it becomes Bottom,
            // and 484 ≥ 0 leaves it at Bottom.
            if (FixedDirection != IContextMenuOpenable.OpenDirection.None)
            {
                openDirection = FixedDirection;
            }
            else
            {
                if (screenPosition.x + itemSize.x + 16 >= canvasSize.x)
                {
                    openDirection = IContextMenuOpenable.OpenDirection.Left;
                }

                if (screenPosition.y + itemSize.y + 16 >= canvasSize.y)
                {
                    openDirection = IContextMenuOpenable.OpenDirection.Bottom;
                }

                if (screenPosition.y - itemSize.y - 16 < 0)
                {
                    openDirection = IContextMenuOpenable.OpenDirection.Top;
                }
            }

            switch (openDirection)
            {
                case IContextMenuOpenable.OpenDirection.Left:
                    triangleTransform.sizeDelta = _triangleImageSizePortrait;
                    triangle.rotateAngle = -90;
                    refMoveVector2.x = -_triangleImageSizePortrait.x * 0.5f;
                    refMoveVector2.y = 0;
                    triangleTransform.localPosition = refMoveVector2;

                    // The triangle spans -16 to 0, so centering the background half its width plus
                    // 16 to the left puts its right edge at the triangle's outer side.
                    refMoveVector2.x = -itemSize.x * 0.5f - _triangleImageSizePortrait.x;
                    backgroundTransform.localPosition = refMoveVector2;
                    break;
                case IContextMenuOpenable.OpenDirection.Right:
                    triangleTransform.sizeDelta = _triangleImageSizePortrait;
                    triangle.rotateAngle = 90;
                    refMoveVector2.x = _triangleImageSizePortrait.x * 0.5f;
                    refMoveVector2.y = 0;
                    triangleTransform.localPosition = refMoveVector2;

                    refMoveVector2.x = itemSize.x * 0.5f + _triangleImageSizePortrait.x;
                    backgroundTransform.localPosition = refMoveVector2;
                    break;
                case IContextMenuOpenable.OpenDirection.Top:
                    triangleTransform.sizeDelta = _triangleImageSizeLandscape;
                    triangle.rotateAngle = 180;
                    refMoveVector2.x = 0;
                    refMoveVector2.y = 8;
                    triangleTransform.localPosition = refMoveVector2;
                    // A centered menu is shifted by its overflow. With x 1800, width 400 and
                    // canvas 1920, 1800 + 200 - 1920 = 80, so the background moves 80 units left.
                    if (screenPosition.x + itemSize.x * 0.5f >= canvasSize.x)
                    {
                        refMoveVector2.x -= screenPosition.x + itemSize.x * 0.5f - canvasSize.x;
                    }
                    else if (screenPosition.x - itemSize.x * 0.5f < 0)
                    {
                        refMoveVector2.x += itemSize.x * 0.5f - screenPosition.x;
                    }

                    // The triangle spans y 0 to 16, so the background's bottom edge meets the
                    // triangle's tip side.
                    refMoveVector2.y = +itemSize.y * 0.5f + _triangleImageSizeLandscape.y;
                    backgroundTransform.localPosition = refMoveVector2;
                    break;
                case IContextMenuOpenable.OpenDirection.Bottom:
                    triangleTransform.sizeDelta = _triangleImageSizeLandscape;
                    triangle.rotateAngle = 0;
                    refMoveVector2.x = 0;
                    refMoveVector2.y = -8;
                    triangleTransform.localPosition = refMoveVector2;
                    if (screenPosition.x + itemSize.x * 0.5f >= canvasSize.x)
                    {
                        refMoveVector2.x -= screenPosition.x + itemSize.x * 0.5f - canvasSize.x;
                    }
                    else if (screenPosition.x - itemSize.x * 0.5f < 0)
                    {
                        refMoveVector2.x += itemSize.x * 0.5f - screenPosition.x;
                    }

                    // Mirror of the Top case: the background sits below the triangle, which spans
                    // y -16 to 0.
                    refMoveVector2.y = -itemSize.y * 0.5f - _triangleImageSizeLandscape.y;
                    backgroundTransform.localPosition = refMoveVector2;
                    break;
                default: break;
            }
        }
    }
}
