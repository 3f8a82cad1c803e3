// Stand-in for the Unity engine's InputField: text kept and validated, onValueChanged/onEndEdit invoked
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IUpdateSelectedHandler, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [System.Serializable] public class SubmitEvent : UnityEvent<string> { }
        [System.Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text _textComponent;
        [SerializeField] protected Graphic _placeholder;
        [SerializeField] protected string _text = string.Empty;
        private ContentType _contentType;
        /// <summary>
        /// No member of this stub assigns _characterLimit, so it stays 0 and SetText never
        /// truncates. Unity's InputField sets the limit through its public characterLimit property.
        /// </summary>
        private int _characterLimit, _caretPosition, _selectAnchor;
        private bool _focused;

        public Text textComponent { get => _textComponent; set { _textComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get => _placeholder; set { _placeholder = value; UpdateLabel(); } }
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public OnValidateInput onValidateInput { get; set; }
        public InputType inputType { get; set; }
        public LineType lineType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public char asteriskChar { get; set; } = '*';
        public bool wasCanceled { get; private set; }
        public bool multiLine => lineType != LineType.SingleLine;

        public ContentType contentType
        {
            get => _contentType;
            set
            {
                _contentType = value;
                switch (value)
                {
                    case ContentType.Standard: Configure(LineType.SingleLine, InputType.Standard, CharacterValidation.None); break;
                    case ContentType.Autocorrected: Configure(LineType.SingleLine, InputType.AutoCorrect, CharacterValidation.None); break;
                    case ContentType.IntegerNumber: Configure(LineType.SingleLine, InputType.Standard, CharacterValidation.Integer); break;
                    case ContentType.DecimalNumber: Configure(LineType.SingleLine, InputType.Standard, CharacterValidation.Decimal); break;
                    case ContentType.Alphanumeric: Configure(LineType.SingleLine, InputType.Standard, CharacterValidation.Alphanumeric); break;
                    case ContentType.Name: Configure(LineType.SingleLine, InputType.Standard, CharacterValidation.Name); break;
                    case ContentType.EmailAddress: Configure(LineType.SingleLine, InputType.Standard, CharacterValidation.EmailAddress); break;
                    case ContentType.Password: Configure(LineType.SingleLine, InputType.Password, CharacterValidation.None); break;
                    case ContentType.Pin: Configure(LineType.SingleLine, InputType.Password, CharacterValidation.Integer); break;
                }
            }
        }
        private void Configure(LineType line, InputType input, CharacterValidation validation) { lineType = line; inputType = input; characterValidation = validation; }

        public string text { get => _text; set => SetText(value, true); }

        private void SetText(string value, bool sendCallback)
        {
            value = value ?? string.Empty;
            if (!multiLine) value = value.Replace("\n", "").Replace("\r", "");
            if (characterValidation != CharacterValidation.None)
            {
                var sb = new System.Text.StringBuilder();
                foreach (var ch in value) { char v = Validate(sb.ToString(), sb.Length, ch); if (v != 0) sb.Append(v); }
                value = sb.ToString();
            }
            if (_characterLimit > 0 && value.Length > _characterLimit) value = value.Substring(0, _characterLimit);
            if (_text == value) return;
            _text = value;
            _caretPosition = Mathf.Clamp(_caretPosition, 0, _text.Length);
            _selectAnchor = Mathf.Clamp(_selectAnchor, 0, _text.Length);
            if (sendCallback) onValueChanged.Invoke(_text);
            UpdateLabel();
        }

        protected char Validate(string text, int pos, char ch)
        {
            switch (characterValidation)
            {
                case CharacterValidation.Integer:
                    return char.IsDigit(ch) || (ch == '-' && pos == 0 && !text.Contains("-")) ? ch : '\0';
                case CharacterValidation.Decimal:
                    return char.IsDigit(ch) || (ch == '-' && pos == 0 && !text.Contains("-")) || ((ch == '.' || ch == ',') && !text.Contains(".") && !text.Contains(",")) ? ch : '\0';
                case CharacterValidation.Alphanumeric:
                    return (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') ? ch : '\0';
                case CharacterValidation.Name:
                    if (char.IsLetter(ch)) return pos == 0 || text[pos - 1] == ' ' ? char.ToUpper(ch) : char.ToLower(ch);
                    return (ch == ' ' || ch == '\'') && pos > 0 && text[pos - 1] != ' ' && text[pos - 1] != '\'' ? ch : '\0';
                case CharacterValidation.EmailAddress:
                    if (ch == '@') return text.IndexOf('@') == -1 ? ch : '\0';
                    return char.IsLetterOrDigit(ch) || "!#$%&'*+-/=?^_`{|}~.".IndexOf(ch) >= 0 ? ch : '\0';
                default:
                    return ch;
            }
        }

        private void UpdateLabel()
        {
            if (_textComponent != null)
                _textComponent.text = inputType == InputType.Password ? new string(asteriskChar, _text.Length) : _text;
            if (_placeholder != null) _placeholder.enabled = string.IsNullOrEmpty(_text);
        }
        public void MoveTextEnd(bool shift) { _caretPosition = _text.Length; if (!shift) _selectAnchor = _caretPosition; }

        /// <summary>
        /// Here focus takes effect at once and selects the whole text, with the caret at the end
        /// and the anchor at 0. Unity's ActivateInputField only flags activation and applies it on
        /// its next LateUpdate.
        /// </summary>
        public void ActivateInputField()
        {
            if (_textComponent == null || !isActiveAndEnabled || _focused) return;
            _focused = true;
            wasCanceled = false;
            MoveTextEnd(false);
            _selectAnchor = 0;
        }

        /// <summary>
        /// Nothing in this stub sets wasCanceled, so ending an edit always keeps the current text.
        /// Unity's DeactivateInputField puts back the text saved at activation when the edit was
        /// cancelled.
        /// </summary>
        public void DeactivateInputField()
        {
            if (!_focused) return;
            _focused = false;
            _caretPosition = _selectAnchor = 0;
            onEndEdit.Invoke(_text);
        }

        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
        protected override void OnDisable() { DeactivateInputField(); base.OnDisable(); }
    }
}
