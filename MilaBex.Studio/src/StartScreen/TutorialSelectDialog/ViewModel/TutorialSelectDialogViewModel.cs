/*
 * Drives the startup tutorial dialog. The dialog view model builds a fixed pair of tutorial items
 * from localized names, URLs and thumbnails, and each item keeps a reference back to that dialog.
 * A click flows from an item's Select into SelectItem, which marks the item selected, opens its
 * URL, closes the dialog and records an analytics event. Skipping only closes the dialog, with no
 * URL opened and no event sent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using MilaBex.Studio.Analytics.Events;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.StartScreen.TutorialSelectDialog.View;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.Messages.V1.Studio.StartScreen.TutorialSelectDialog;
using Xamarin.Forms;
using Application = UnityEngine.Application;

namespace MilaBex.Studio.StartScreen.TutorialSelectDialog.ViewModel
{
    public sealed class TutorialSelectDialogViewModel : DialogViewModelBase
    {
        private readonly DataTemplate _dialogTemplate = new DataTemplate(typeof(TutorialSelectDialogTransform));
        public override DataTemplate DialogTemplate => _dialogTemplate;

        private readonly MainViewModel _mainViewModel;

        /// <summary>
        /// Fixed order: the beginners entry first, the beta-users entry second. It is exposed
        /// read-only, so bindings can list the entries but not replace them.
        /// </summary>
        private readonly TutorialItemViewModel[] _items;
        public IReadOnlyCollection<TutorialItemViewModel> Items => _items;

        public TutorialSelectDialogViewModel(BindableResources resources, MainViewModel mainViewModel) : base(resources)
        {
            _mainViewModel = mainViewModel;

            var tutorialSelectDialog = Messages.Current.V1.Studio.StartScreen.TutorialSelectDialog;

            // Each item receives this dialog as its owner so that its Select can call back into
            // SelectItem.
            _items = new[]
            {
                new TutorialItemViewModel(
                    resources,
                    this,
                    tutorialSelectDialog.ForBeginners,
                    tutorialSelectDialog.UrlForBeginners,
                    resources.TutorialThumbnailA),
                new TutorialItemViewModel(
                    resources,
                    this,
                    tutorialSelectDialog.ForBetaUsers,
                    tutorialSelectDialog.UrlForBetaUsers,
                    resources.TutorialThumbnailB)
            };
        }

        public void SelectItem(TutorialItemViewModel item)
        {
            var dialog = Messages.Current.V1.Studio.StartScreen.TutorialSelectDialog;

            // The steps run in this order: flag the item, open the browser, dismiss, then log.
            item.SetIsSelected(true);
            Application.OpenURL(item.Url);

            DismissHandler?.Invoke();

            // The event is chosen by URL, not by which item was clicked. Example: the beginners
            // item's Url equals UrlForBeginners and logs studio_startup_modal_for_beginner; any
            // other URL logs studio_startup_modal_difference_beta.
            if (item.Url == dialog.UrlForBeginners)
                AnalyticsEvent.Custom(EventName.studio_startup_modal_for_beginner.ToString());
            else
                AnalyticsEvent.Custom(EventName.studio_startup_modal_difference_beta.ToString());
        }

        public void OnClickSkip() => DismissHandler?.Invoke();
    }

    public sealed class TutorialItemViewModel : ViewModelBase
    {
        private TutorialSelectDialogViewModel TutorialSelectDialogViewModel { get; }

        public string Url { get; }

        public string TranslatedDisplayName { get; }

        public Sprite Thumbnail { get; }

        /// <summary>
        /// Changed only through SetIsSelected, which also raises the change notification that
        /// bindings need.
        /// </summary>
        public bool IsSelected { get; private set; }

        public TutorialItemViewModel(
            BindableResources resources,
            TutorialSelectDialogViewModel tutorialSelectDialogViewModel,
            string translatedDisplayName,
            string url,
            Sprite thumbnail) : base(resources)
        {
            TutorialSelectDialogViewModel = tutorialSelectDialogViewModel;
            Url = url;
            TranslatedDisplayName = translatedDisplayName;
            Thumbnail = thumbnail;
        }

        public void SetIsSelected(bool isSelected)
        {
            IsSelected = isSelected;
            OnPropertyChanged(nameof(IsSelected));
        }

        public void Select()
        {
            // Delegates to the owning dialog, so opening, dismissal and analytics are handled in
            // one place.
            TutorialSelectDialogViewModel.SelectItem(this);
        }
    }
}
