/*
 * Shows the tutorial selection dialog; skipping forwards to the bound dialog view model, which
 * closes it without opening any tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using Mux;
using Mux.Markup;
using MilaBex.Studio.StartScreen.TutorialSelectDialog.ViewModel;
using Xamarin.Forms;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.Studio.StartScreen.TutorialSelectDialog.View
{
    public sealed partial class TutorialSelectDialogTransform : RectTransform
    {
        public TutorialSelectDialogTransform()
        {
            InitializeComponent();
        }

        private void OnClickSkip() => ((TutorialSelectDialogViewModel) BindingContext).OnClickSkip();
    }
}
