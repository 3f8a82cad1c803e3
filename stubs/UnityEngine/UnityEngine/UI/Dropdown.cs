// Stand-in for the Unity engine's Dropdown: options and value kept, the caption follows, the list is built from the template's item (shared/PLAN.md, stubs/UnityEngine)
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [System.Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        [System.Serializable] public class OptionDataList { public List<OptionData> options { get; set; } = new List<OptionData>(); }
        [System.Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] private RectTransform m_Template;
        [SerializeField] private Text m_CaptionText, m_ItemText;
        [SerializeField] private Image m_CaptionImage, m_ItemImage;
        [SerializeField] private int m_Value;
        private OptionDataList m_Options = new OptionDataList();
        private GameObject m_List;

        public RectTransform template { get => m_Template; set { m_Template = value; RefreshShownValue(); } }
        public Text captionText { get => m_CaptionText; set { m_CaptionText = value; RefreshShownValue(); } }
        public Image captionImage { get => m_CaptionImage; set { m_CaptionImage = value; RefreshShownValue(); } }
        public Text itemText { get => m_ItemText; set { m_ItemText = value; RefreshShownValue(); } }
        public Image itemImage { get => m_ItemImage; set { m_ItemImage = value; RefreshShownValue(); } }
        public List<OptionData> options { get => m_Options.options; set { m_Options.options = value; RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public float alphaFadeSpeed { get; set; } = 0.15f;
        public bool IsExpanded => m_List != null;
        public int value { get => m_Value; set => Set(value); }
        public void SetValueWithoutNotify(int input) => Set(input, false);

        private void Set(int input, bool sendCallback = true)
        {
            if (input == m_Value || options.Count == 0) return;
            m_Value = Mathf.Clamp(input, 0, options.Count - 1);
            RefreshShownValue();
            if (sendCallback) onValueChanged.Invoke(m_Value);
        }

        public void RefreshShownValue()
        {
            var data = options.Count > 0 ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)] : new OptionData();
            if (m_CaptionText != null) m_CaptionText.text = data.text ?? "";
            if (m_CaptionImage != null) { m_CaptionImage.sprite = data.image; m_CaptionImage.enabled = data.image != null; }
        }

        public void AddOptions(List<OptionData> options) { this.options.AddRange(options); RefreshShownValue(); }
        public void AddOptions(List<string> options) { foreach (var s in options) this.options.Add(new OptionData(s)); RefreshShownValue(); }
        public void AddOptions(List<Sprite> options) { foreach (var s in options) this.options.Add(new OptionData(s)); RefreshShownValue(); }
        public void ClearOptions() { options.Clear(); m_Value = 0; RefreshShownValue(); }

        protected override void Awake() { base.Awake(); if (m_Template != null) m_Template.gameObject.SetActive(false); }
        protected override void Start() { base.Start(); RefreshShownValue(); }
        protected override void OnDisable() { ImmediateDestroyDropdownList(); base.OnDisable(); }

        // One toggle per option, cloned from the template's item; choosing one sets the value and closes the list.
        public void Show()
        {
            if (!IsActive() || !IsInteractable() || m_List != null || m_Template == null) return;
            var itemToggle = m_Template.GetComponentInChildren<Toggle>(true);
            if (itemToggle == null) return;
            m_List = Object.Instantiate(m_Template.gameObject, m_Template.parent, false);
            m_List.name = "Dropdown List";
            m_List.SetActive(true);
            var item = m_List.GetComponentInChildren<Toggle>(true);
            var itemParent = item.transform.parent;
            item.gameObject.SetActive(false);
            for (int i = 0; i < options.Count; i++)
            {
                var copy = Object.Instantiate(item.gameObject, itemParent, false);
                copy.name = "Item " + i + (options[i].text != null ? ": " + options[i].text : "");
                copy.SetActive(true);
                var toggle = copy.GetComponent<Toggle>();
                toggle.onValueChanged = new Toggle.ToggleEvent();
                toggle.SetIsOnWithoutNotify(i == m_Value);
                var label = copy.GetComponentInChildren<Text>(true);
                if (label != null) label.text = options[i].text ?? "";
                int index = i;
                toggle.onValueChanged.AddListener(on => { value = index; Hide(); });
            }
        }

        public void Hide() => ImmediateDestroyDropdownList();

        private void ImmediateDestroyDropdownList()
        {
            if (m_List == null) return;
            Object.Destroy(m_List);
            m_List = null;
            Select();
        }

        public virtual void OnPointerClick(PointerEventData eventData) => Show();
        public virtual void OnSubmit(BaseEventData eventData) => Show();
        public virtual void OnCancel(BaseEventData eventData) => Hide();
    }
}
