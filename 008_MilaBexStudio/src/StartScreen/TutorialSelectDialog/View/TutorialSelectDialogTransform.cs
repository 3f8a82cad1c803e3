using UnityEngine;
using UnityEngine.UI;
using Mux;
using Mux.Markup;
using Mux.Markup.Xaml;
using MilaBex.Studio.StartScreen.TutorialSelectDialog.ViewModel;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.TutorialSelectDialog.View
{
    public sealed partial class TutorialSelectDialogTransform : RectTransform
    {
        public TutorialSelectDialogTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes BindingContext is the dialog view model; the cast throws otherwise.
        /// </summary>
        private void OnClickSkip() => ((TutorialSelectDialogViewModel) BindingContext).OnClickSkip();
    }
}
