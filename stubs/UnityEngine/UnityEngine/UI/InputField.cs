// Stand-in for the Unity engine's InputField: text kept and validated, typed characters from Input.inputString, onValueChanged/onEndEdit invoked (shared/PLAN.md, stubs/UnityEngine)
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

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] protected string m_Text = string.Empty;
        private ContentType m_ContentType;
        private int m_CharacterLimit, m_CaretPosition, m_SelectAnchor;
        private bool m_Focused;

        public Text textComponent { get => m_TextComponent; set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get => m_Placeholder; set { m_Placeholder = value; UpdateLabel(); } }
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
            get => m_ContentType;
            set
            {
                m_ContentType = value;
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

        public string text { get => m_Text; set => SetText(value, true); }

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
            if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
            if (m_Text == value) return;
            m_Text = value;
            m_CaretPosition = Mathf.Clamp(m_CaretPosition, 0, m_Text.Length);
            m_SelectAnchor = Mathf.Clamp(m_SelectAnchor, 0, m_Text.Length);
            if (sendCallback) onValueChanged.Invoke(m_Text);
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
            if (m_TextComponent != null)
                m_TextComponent.text = inputType == InputType.Password ? new string(asteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }
        public void MoveTextEnd(bool shift) { m_CaretPosition = m_Text.Length; if (!shift) m_SelectAnchor = m_CaretPosition; }

        public void ActivateInputField()
        {
            if (m_TextComponent == null || !isActiveAndEnabled || m_Focused) return;
            m_Focused = true;
            wasCanceled = false;
            MoveTextEnd(false);
            m_SelectAnchor = 0;
        }

        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_CaretPosition = m_SelectAnchor = 0;
            onEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
        protected override void OnDisable() { DeactivateInputField(); base.OnDisable(); }
    }
}
