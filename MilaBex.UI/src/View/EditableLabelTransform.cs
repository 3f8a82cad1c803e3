/*
 * Turns a Mux input field into a single-line editable label. The bindable Content text is pushed
 * into the field. EditContent switches on editing and returns the finished text through a task.
 * Line breaks are refused as they are typed and stripped from any changed value. The validation
 * and value-change handlers are built once in the constructor, attached in AwakeInMainThread and
 * detached in DestroyMuxInMainThread, so newline filtering only applies between those two calls.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CyveZo.Common;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed partial class EditableLabelTransform : LabelTransformBase
    {
        // バインディング用のプロパティを記述：
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(string), typeof(EditableLabelTransform), string.Empty, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((EditableLabelTransform) bindable).OnContentPropertyChanged());

        /// <summary>
        /// Changes raise OnContentPropertyChanged, which writes the new text into the input field.
        /// </summary>
        public string Content
        {
            get { return (string) GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }


        /// <summary>
        /// Stored as fields so the exact delegate instances added on awake can be removed again on
        /// destroy; a newly built delegate would not match and removal would do nothing.
        /// </summary>
        private readonly InputField.OnValidateInput _onValidateInputHandler;
        private readonly UnityAction<string> _onValueChangedHandler;

        //　コンストラクタでInitializeComponentを呼び出します：
        public EditableLabelTransform()
        {
            // Must run before the handlers are used, because it fills _inputField from the markup.
            InitializeComponent();
            // MEMO: ハンドラの作成時に参照先だけ弱参照にする。ラムダ式にするとラムダ式内のコンパイラ生成のクラスが参照を握ってしまうため。
            var weakSelf = new WeakReference<EditableLabelTransform>(this);
            _onValidateInputHandler = CreateOnValidateInputHandler(weakSelf);
            _onValueChangedHandler = CreateOnValueChangedHandler(weakSelf);
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            if (_inputField != null)
            {
                var inputField = _inputField.Body;
                if (inputField != null)
                {
                    // Both the field and its Body are checked, since either can be absent and
                    // there is then nothing to subscribe to.
                    inputField.onValidateInput += _onValidateInputHandler;
                    inputField.onValueChanged.AddListener(_onValueChangedHandler);
                }
            }
        }

        protected override void DestroyMuxInMainThread()
        {
            if (_inputField != null)
            {
                var inputField = _inputField.Body;
                if (inputField != null)
                {
                    // Unsubscribes before the base teardown, while the input field body can still
                    // be reached.
                    inputField.onValidateInput -= _onValidateInputHandler;
                    inputField.onValueChanged.RemoveListener(_onValueChangedHandler);
                }
            }
            base.DestroyMuxInMainThread();
        }

        public Task<string> EditContent()
        {
            // Without an input field no edit can happen, so the task completes at once with the
            // current Content.
            if (_inputField == null)
            {
                Debug.LogError("_inputField is null");
                return Task.FromResult(Content);
            }
            _inputField.Interactable = true;
            _inputField.Body.Select();
            var source = new TaskCompletionSource<string>();
            
            // Unsubscribes itself first, so the task gets a result only once, from the first
            // end-of-edit after this call.
            void OnEndEdit(string str)
            {
                _inputField.OnEndEdit -= OnEndEdit;
                if (_inputField.Interactable)
                {
                    // Turning interactivity off is deferred to a later main-thread step, and
                    // _inputField is checked again there.
                    MainThread.Post(() =>
                    {
                        if (_inputField != null)
                        {
                            _inputField.Interactable = false;
                        }
                    });
                }
                source.SetResult(str);
            };
            _inputField.OnEndEdit += OnEndEdit;
            return source.Task;
        }

        private static InputField.OnValidateInput CreateOnValidateInputHandler(WeakReference<EditableLabelTransform> weakSelf)
        {
            // If the view is gone, the typed character is accepted unchanged.
            return (input, index, added) => !weakSelf.TryGetTarget(out var self) ? added : self.OnValidateInput(input, index, added);
        }

        private static UnityAction<string> CreateOnValueChangedHandler(WeakReference<EditableLabelTransform> weakSelf)
        {
            return value =>
            {
                if (weakSelf.TryGetTarget(out var self))
                {
                    self.OnValueChanged(value);
                }   
            };
        }

        /// <summary>
        /// Returning '\0' makes Unity's InputField drop the character. So Enter ('\n' or '\r')
        /// inserts nothing and instead posts a request to deactivate the field.
        /// </summary>
        private char OnValidateInput(string input, int index, char added)
        {
            if (added == '\n' || added == '\r')
            {
                // Deactivation is posted rather than done inside the validation callback, and the
                // body is looked up again because the view may have been torn down by then.
                MainThread.Post(() =>
                {
                    var inputField = _inputField?.Body;
                    if (inputField == null)
                    {
                        return;
                    }
                    inputField.DeactivateInputField();
                });
                return '\0';
            }

            return added;
        }

        private void OnValueChanged(string value)
        {
            if (_inputField == null)
            {
                return;
            }
            var inputField = _inputField.Body;
            if (inputField == null)
            {
                return;
            }
            // Catches line breaks that bypass per-character validation, such as pasted text. For
            // example, "a\r\nb" becomes "ab". Writing the cleaned text fires this handler again,
            // but that value has no breaks, so the write is not repeated.
            var str = value.Replace("\r", "").Replace("\n", "");
            if (value != str)
            {
                inputField.text = str;
            }
        }

        private void OnContentPropertyChanged()
        {
            if (_inputField == null)
            {
                Debug.LogError("_inputField is null");
                return;
            }
            // The write is skipped when the text already matches, and a null Content is written as
            // an empty string.
            if (_inputField.Text != Content)
            {
                _inputField.Text = Content ?? "";
            }
        }
    }
}
