/*
 * Defines a reusable tutorial-dialog button whose label is the bindable Text property and whose
 * clicks reach subscribers through OnClick, with no effect when nobody is subscribed.
 */
using System;
using Mux;
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.TutorialSelectDialog.View
{
    public sealed partial class TutorialDialogDefaultButtonTransform : RectTransform
    {
        public event Action OnClick;

        /// <summary>
        /// Registering Text as a BindableProperty lets markup bind it; the Text wrapper only reads
        /// and writes this store.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(TutorialDialogDefaultButtonTransform));

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public TutorialDialogDefaultButtonTransform()
        {
            InitializeComponent();
        }

        private void OnClickDelegate()
        {
            OnClick?.Invoke();
        }
    }
}
