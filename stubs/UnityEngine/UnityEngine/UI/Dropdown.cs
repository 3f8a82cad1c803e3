// Stand-in for the Unity engine's Dropdown: options and value kept, the caption follows
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, ISubmitHandler, ICancelHandler
    {
        [System.Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        [System.Serializable] public class OptionDataList { public List<OptionData> options { get; set; } = new List<OptionData>(); }
        [System.Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] private RectTransform _template;
        [SerializeField] private Text _captionText;
        [SerializeField] private Image _captionImage;
        [SerializeField] private int _value;
        private OptionDataList _options = new OptionDataList();
        private GameObject _list;
        public Text captionText { get => _captionText; set { _captionText = value; RefreshShownValue(); } }
        public List<OptionData> options { get => _options.options; set { _options.options = value; RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        /// <summary>
        /// Nothing in this stub ever assigns _list, so IsExpanded is always false, unlike Unity,
        /// whose Dropdown builds a list from the template when opened.
        /// </summary>
        public bool IsExpanded => _list != null;
        public int value { get => _value; set => Set(value); }

        private void Set(int input, bool sendCallback = true)
        {
            if (input == _value || options.Count == 0) return;
            _value = Mathf.Clamp(input, 0, options.Count - 1);
            RefreshShownValue();
            if (sendCallback) onValueChanged.Invoke(_value);
        }

        public void RefreshShownValue()
        {
            var data = options.Count > 0 ? options[Mathf.Clamp(_value, 0, options.Count - 1)] : new OptionData();
            if (_captionText != null) _captionText.text = data.text ?? "";
            if (_captionImage != null) { _captionImage.sprite = data.image; _captionImage.enabled = data.image != null; }
        }

        protected override void Awake() { base.Awake(); if (_template != null) _template.gameObject.SetActive(false); }
        protected override void Start() { base.Start(); RefreshShownValue(); }
        protected override void OnDisable() { ImmediateDestroyDropdownList(); base.OnDisable(); }

        private void ImmediateDestroyDropdownList()
        {
            if (_list == null) return;
            Object.Destroy(_list);
            _list = null;
            Select();
        }
    }
}
