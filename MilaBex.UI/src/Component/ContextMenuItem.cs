/*
 * One row of the context menu. It holds references to its text, shortcut text, divider, button and
 * rect, which ContextMenu fills when cloning the template. Pointer clicks are forwarded to the
 * assigned onClick action. A click runs the action only when the row is interactable and not
 * marked gray.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MilaBex.UI.Component
{
    public class ContextMenuItem : MonoBehaviour, IPointerEnterHandler, ICancelHandler, IPointerClickHandler
    {
        
        public Text text
        {
            get => _text;
            set => _text = value;
        }
        
        public Text shortcutText
        {
            get => _shortcutText;
            set => _shortcutText = value;
        }

        public RectTransform rectTransform
        {
            get => _rectTransform;
            set => _rectTransform = value;
        }

        public RectTransform divideTransform
        {
            get => _divideTransform;
            set => _divideTransform = value;
        }

        public Button itemButton
        {
            get => _itemButton;
            set => _itemButton = value;
        }

        public bool isRed
        {
            get => _isRed;
            set => _isRed = value;
        }
        
        public bool isGray
        {
            get => _isGray;
            set => _isGray = value;
        }

        public bool interactable
        {
            set => _interactable = value;
            get => _interactable;
        }

        public bool isDivide
        {
            set => _isDivide = value;
            get => _isDivide;
        }

        public Action onClick
        {
            get => _onClick;
            set => _onClick = value;
        }

        [SerializeField] Text _text;
        [SerializeField] Text _shortcutText;
        [SerializeField] RectTransform _rectTransform;
        [SerializeField] RectTransform _divideTransform;
        [SerializeField] Button _itemButton;
        /// <summary>
        /// These flags default to false, so a row ignores clicks until ContextMenu.AddItem copies
        /// the data's interactable flag.
        /// </summary>
        bool _isRed = false;
        bool _isGray = false;
        bool _isDivide = false;
        bool _interactable = false;
        Action _onClick;

        public void OnPointerEnter(PointerEventData eventData)
        {
        }

        public void OnCancel(BaseEventData eventData)
        {
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!_interactable)
            {
                return;
            }

            // Gray rows ignore clicks even when interactable, while isRed has no effect on
            // clicking.
            if (_isGray)
            {
                return;
            }

            // A row without an action accepts the click and does nothing.
            _onClick?.Invoke();
        }
    }
}
