/*
 * View model for a rename dialog: it holds the name being edited, reports whether it may be
 * confirmed, and on confirm or cancel hands a ResultRenamed or ResultCancelled to the matching
 * callback once, then dismisses. EditingName starts empty; InitEditingName must be called to copy
 * in the original name, which also serves as the placeholder.
 */
using System;
using MilaBex.UI;
using MilaBex.Studio.Dialog.View;
using Xamarin.Forms;

namespace MilaBex.Studio.Dialog.ViewModel
{
    internal sealed class RenameDialogViewModel : DialogViewModelBase
    {
        private string _originalName;
        private bool _allowWhitespaceOnly;
        private Action<ResultRenamed> _onRenamed;
        private Action<ResultCancelled> _onCancelled;

        /// <summary>
        /// A new DataTemplate is built on each read of this property.
        /// </summary>
        public override DataTemplate DialogTemplate => new DataTemplate(typeof(RenameDialogTransform));

        public string Placeholder { get; }
        
        public int CharacterLimit { get; }

        /// <summary>
        /// The setter raises change notifications even when the value is unchanged, and always
        /// raises one for IsConfirmable too, since that depends on the name.
        /// </summary>
        public string EditingName
        {
            get => _editingName;
            set
            {
                _editingName = value;
                OnPropertyChanged(nameof(EditingName));
                OnPropertyChanged(nameof(IsConfirmable));
            }
        }

        public bool AllowWhitespaceOnly
        {
            get => _allowWhitespaceOnly;
            set
            {
                if (_allowWhitespaceOnly != value)
                {
                    _allowWhitespaceOnly = value;
                    OnPropertyChanged(nameof(AllowWhitespaceOnly));
                    OnPropertyChanged(nameof(IsConfirmable));
                }
            }
        }
        
        /// <summary>
        /// Example: an EditingName of two spaces is confirmable only when AllowWhitespaceOnly is
        /// true; an empty or null name never is.
        /// </summary>
        public bool IsConfirmable => _allowWhitespaceOnly ? !String.IsNullOrEmpty(EditingName) : !String.IsNullOrWhiteSpace(EditingName);

        private string _editingName = "";

        public RenameDialogViewModel(BindableResources resource,
            String title,
            String originalName,
            Action<ResultRenamed> onRenamed,
            Action<ResultCancelled> onCancelled,
            int characterLimit = 0) : base(resource)
        {
            _onRenamed = onRenamed;
            _onCancelled = onCancelled;
            Placeholder = originalName;
            Title = title;
            ShowCloseButtonIfAvailable = true;
            this._originalName = originalName;
            this.CharacterLimit = characterLimit;
        }

        public void InitEditingName()
        {
            EditingName = _originalName;
        }
        
        public void OnConfirm()
        {
            // The callback is copied before Cleanup clears the fields, so it runs this time, but a
            // second OnConfirm or OnCancelled call invokes no callback.
            Action<ResultRenamed> sub = _onRenamed;

            Cleanup();
            
            // Passes EditingName exactly as typed, without trimming.
            sub?.Invoke(new ResultRenamed(EditingName));
            
            DismissHandler?.Invoke();
        }

        public void OnCancelled()
        {
            Action<ResultCancelled> sub = _onCancelled;
            
            Cleanup();
            
            sub?.Invoke(new ResultCancelled());
            
            DismissHandler?.Invoke();
        }

        private void Cleanup()
        {
            _onRenamed = null;
            _onCancelled = null;
        }

        /// <summary>
        /// Base type for the two outcome objects passed to the callbacks.
        /// </summary>
        internal abstract class Result
        {
            protected Result ()
            {
            }
        }

        internal sealed class ResultRenamed : Result
        {
            public string NewName;

            public ResultRenamed (string newName)
            {
                NewName = newName;
            }
        }

        internal sealed class ResultCancelled : Result
        {
            public ResultCancelled()
            {
            }
        }
    }
}
