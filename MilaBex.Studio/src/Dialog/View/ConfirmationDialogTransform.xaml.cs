/*
 * Abstract base view for confirmation dialogs that adds a read-only bindable Content to the
 * titled, closable dialog view.
 */
using Mux.Markup;
using UnityEngine.UI;
using MilaBex.Studio.Dialog.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.Dialog.View
{
    public abstract partial class ConfirmationDialogTransform : TitledClosableDialogTransform
    {
        /// <summary>
        /// Read-only: other code can read Content, but only holders of this key can set it; until
        /// it is set, the default value creator supplies the instance's _content.
        /// </summary>
        static readonly BindablePropertyKey s_contentPropertyKey = BindableProperty.CreateReadOnly(
            nameof(Content),
            typeof(RectTransform),
            typeof(ConfirmationDialogTransform),
            null,
            defaultValueCreator: bindable => ((ConfirmationDialogTransform)bindable)._content);

        public static readonly BindableProperty ContentProperty = s_contentPropertyKey.BindableProperty;

        public RectTransform Content => (RectTransform)GetValue(ContentProperty);
        
        public ConfirmationDialogTransform() {

            InitializeComponent();
        }
    }
}
