/*
 * Holds the plain data for one context-menu entry: texts, color flags, enabled state, divider and
 * click callback, each as a property over a private field.
 */
using System;
using Mux.Markup;
using Mux.Markup.UI;
using UnityEngine;
using Xamarin.Forms;
using System.Collections.Immutable;
using RectTransform = UnityEngine.RectTransform;

namespace MilaBex.UI.View
{
    [Serializable]
    public class ContextMenuItemData
    {
        /// <summary>
        /// Only the two text fields carry SerializeField, so Unity saves just these. The flags,
        /// divider transform and callback are lost when the object is serialized and restored.
        /// </summary>
        [SerializeField] private string _text;
        public string text { get { return _text; } set { _text = value; } }
        [SerializeField] private string _shortcutText;
        public string shortcutText { get { return _shortcutText; } set { _shortcutText = value; } }
        private RectTransform _divideTransform;
        private bool _isRed;
        public bool isRed { get { return _isRed; } set { _isRed = value; } }
        private bool _isGray;
        public bool isGray { get { return _isGray; } set { _isGray = value; } }
        /// <summary>
        /// Left at the bool default of false, so a new instance is not interactable until this is
        /// set, unlike the view element whose Interactable defaults to true.
        /// </summary>
        private bool _interactable;
        public bool interactable { get { return _interactable; } set { _interactable = value; } }
        private System.Action _onClick;
        public System.Action onClick { get { return _onClick; } set { _onClick = value; } }
        private bool _isDivide;
        public bool isDivide { get { return _isDivide; } set { _isDivide = value; } }
        public RectTransform divideTransform
        {
            get
            {
                return _divideTransform;
            }
            set
            {
                _divideTransform = value;
            }
        }
    }
}
