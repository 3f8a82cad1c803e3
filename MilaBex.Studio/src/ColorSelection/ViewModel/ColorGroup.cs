/*
 * Holds the color items edited together under one translated name, tracks which item is active,
 * and ends the edit. ConfirmChange and DismissChange each run their optional handler, logging
 * rather than rethrowing any exception, and then unregister every item's engine listener, so one
 * of them should run when the editor closes. The display name is refreshed on language updates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Studio.ColorSelection.ViewModel
{
    public sealed class ColorGroup : ViewModelBase
    {
        private readonly string _translationKey;
        private readonly ColorItem[] _colorItems;
        private readonly Action _confirmHandler;
        private readonly Action _dismissHandler;

        public string TranslatedDisplayName { get; private set; }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            TranslatedDisplayName = MessagesMap.Current[_translationKey];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public IReadOnlyCollection<ColorItem> ColorItems => _colorItems;

        private ColorItem _activeItem;
        public ColorItem ActiveItem
        {
            get => _activeItem;
            set
            {
                // No equality check, so assigning the same item still raises the notification.
                _activeItem = value;
                OnPropertyChanged(nameof(ActiveItem));
            }
        }

        public ColorGroup(BindableResources resources, string translationKey, IEnumerable<ColorItem> colorItems, Action confirmHandler, Action dismissHandler, int activeItemIndex)
            : base(resources)
        {
            _translationKey = translationKey;
            _colorItems = colorItems.ToArray();
            _confirmHandler = confirmHandler;
            _dismissHandler = dismissHandler;
            // An out-of-range index, such as -1 from a caller that was not found, falls back to
            // the first item; with no items ActiveItem stays null.
            if (0 <= activeItemIndex && activeItemIndex < _colorItems.Length)
            {
                ActiveItem = _colorItems[activeItemIndex];
            }
            else
            {
                ActiveItem = _colorItems.FirstOrDefault();
            }
            TranslatedDisplayName = MessagesMap.Current[_translationKey];
        }

        public void ConfirmChange()
        {
            try
            {
                // Caught so that a failing handler still lets the item listeners below be removed.
                _confirmHandler?.Invoke();
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogException(exception);
            }
            foreach (var colorItem in _colorItems)
            {
                colorItem.RemoveEventListener();
            }
        }

        public void DismissChange()
        {
            try
            {
                _dismissHandler?.Invoke();
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogException(exception);
            }
            foreach (var colorItem in _colorItems)
            {
                colorItem.RemoveEventListener();
            }
        }
    }
}
