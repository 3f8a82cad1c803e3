/*
 * Tracks a stack of open popup layers, each with an action for clicks on the blocker behind it,
 * and exposes sorting orders so the blocker sits just under the top layer.
 */
using System;
using System.Collections.Generic;
using MilaBex.UI;

namespace MilaBex.Studio.Popup
{
    public sealed class PopupProviderViewModel : ViewModelBase, IPopupProvider
    {
        public PopupProviderViewModel(BindableResources resources) : base(resources)
        {
        }

        public int BlockerSortingOrder => BaseSortingOrder + _popupLayerOnClickBlockerStack.Count * 2;
        public bool IsActiveBlocker => _popupLayerOnClickBlockerStack.Count > 0;
        private const int BaseSortingOrder = 5;

        private Stack<Action> _popupLayerOnClickBlockerStack = new Stack<Action>();

        public int PushLayer(Action onClickBlocker)
        {
            _popupLayerOnClickBlockerStack.Push(onClickBlocker);
            // With base 5, the first push returns 8 and sets the blocker to 7; a second push
            // returns 10 and moves the blocker to 9, above the first layer.
            var result = BaseSortingOrder + _popupLayerOnClickBlockerStack.Count * 2 + 1;
            OnPropertyChanged(nameof(BlockerSortingOrder));
            OnPropertyChanged(nameof(IsActiveBlocker));
            return result;
        }

        public void PopLayer()
        {
            _popupLayerOnClickBlockerStack.Pop();
            OnPropertyChanged(nameof(BlockerSortingOrder));
            OnPropertyChanged(nameof(IsActiveBlocker));
        }

        public void OnClickBlocker()
        {
            _popupLayerOnClickBlockerStack.Peek()?.Invoke();
        }
    }
}
