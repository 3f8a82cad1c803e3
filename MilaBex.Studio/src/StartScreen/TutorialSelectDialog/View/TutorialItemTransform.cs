/*
 * Shows one tutorial entry; a click hands control to its bound item view model, which routes
 * selection to the owning dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Mux;
using Mux.Markup;
using System.Linq;
using MilaBex.Studio.StartScreen.TutorialSelectDialog.ViewModel;
using Xamarin.Forms;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.Studio.StartScreen.TutorialSelectDialog.View
{
    public sealed partial class TutorialItemTransform : RectTransform
    {
        public TutorialItemTransform()
        {
            InitializeComponent();
        }

        private void OnClick()
        {
            // Requires BindingContext to be a TutorialItemViewModel, otherwise this cast throws.
            var viewModel = (TutorialItemViewModel) BindingContext;
            viewModel.Select();
        }
    }
}
