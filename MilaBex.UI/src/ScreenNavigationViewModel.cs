/*
 * Keeps a stack of screen view models whose top is the active screen, and runs their lifecycle as
 * screens are pushed and popped. Each change deactivates the current top, creates or disposes
 * screens, and activates the new top. It then raises OnActiveScreenChange and property changes for
 * ActiveScreen and _ActiveScreens. Every lifecycle call and the event run inside try/catch and
 * only log exceptions, so a failing screen cannot stop a change partway. The typed pop methods
 * turn a screen type into a count and pass it to PopMultiple, which carries out every pop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// ScreenNavigation、BindableRootの処理
    ///     画面globalの処理, 画面を１つ上にあげる場合。
    /// </summary>
    public sealed class ScreenNavigationViewModel : ViewModelBase
    {
        public ScreenViewModelBase ActiveScreen
        {
            get
            {
                // Stack.Peek throws on an empty stack, so an empty stack is mapped to null.
                return _screens.Count == 0 ? null : _screens.Peek(); 
            }
        }

        /// <summary>
        /// A sequence with zero or one element, holding the active screen, for bindings that need a
        /// collection; a new array is built on every read.
        /// </summary>
        public IEnumerable<ScreenViewModelBase> _ActiveScreens
        {
            get {
                if(ActiveScreen != null)
                {
                    return new ScreenViewModelBase[]
                    {
                        ActiveScreen
                    };
                }
                else
                {
                    return new ScreenViewModelBase[]{};
                }
            }
        }

        public event Action OnActiveScreenChange;

        /// <summary>
        /// ToArray returns the top screen at index 0, and the typed pop methods rely on this when
        /// they turn an index into a pop count.
        /// </summary>
        private readonly Stack<ScreenViewModelBase> _screens = new Stack<ScreenViewModelBase>();

        public ScreenNavigationViewModel(BindableResources resources) : base(resources){}
        

        public void Push(ScreenViewModelBase caller, Func<ScreenViewModelBase> screenCreator, bool verifyCaller = true)
        {
            // With verification on, only the screen now on top may push. On an empty stack, the
            // caller must be null to pass.
            if (verifyCaller && !ReferenceEquals(caller, ActiveScreen))
            {
                throw new ArgumentException(
                        $"Caller verification failed: {nameof(caller)} = {caller}, {nameof(ActiveScreen)} = {ActiveScreen}");
            }

            try
            {
                // The outgoing screen is deactivated before the new one is created; if creation
                // fails, the code below activates it again.
                ActiveScreen?.OnScreenDeactivate();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }

            ScreenViewModelBase newScreen;
            // 新しいscreenの作成
            try
            {
                // If the creator throws, nothing is pushed and the screen deactivated above is
                // activated again, which leaves the stack as it was with no change notification.
                newScreen = screenCreator();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                // screenの作成に失敗した時に今のscreenをアクティブにしておくのはどうかとおもう
                try
                {
                    ActiveScreen?.OnScreenActivate();
                }
                catch (Exception deactivateException)
                {
                    Debug.LogException(deactivateException);
                }
                return;
            }

            // The push comes before activation, so ActiveScreen in the next step already refers to
            // the new screen.
            _screens.Push(newScreen);

            // 新しいscreenのアクティベート
            try
            {
                ActiveScreen?.OnScreenActivate();
            }
            catch (Exception activateException)
            {
                Debug.LogException(activateException);
            }

            // Notifications are sent after activation, so listeners read the new ActiveScreen.
            InvokeOnActiveScreenChange();
            OnPropertyChanged(nameof(ActiveScreen));
            OnPropertyChanged("_ActiveScreens");
        }

        public void Pop(ScreenViewModelBase caller, bool verifyCaller = true)
        {
            PopMultiple(caller, 1, verifyCaller);
        }

        /// <summary>
        /// 指定した型の単一スクリーンまでpopします。
        ///
        /// 指定した型のスクリーンが複数存在する場合、最も上にあるものを対象とします。
        /// スクリーンスタックに対象のスクリーンが存在しない場合は例外を送出します。
        /// スクリーンスタックの一番上にあるスクリーンは対象になりません。
        /// </summary>
        /// <param name="caller">
        /// popを要求する画面。
        /// ScreenShareViewModelに含まれるスクリーンによるpop操作の場合ShareCallbacksViewModelを渡してください。
        /// BindableRootが含むスクリーンによるpop操作の場合、null参照を渡してください。
        /// </param>
        /// <param name="verifyCaller">pop要求時に実際にAvtive状態のスクリーンであることを検証するかどうか。</param>
        /// <typeparam name="T">pop destination type</typeparam>
        /// <exception cref="ArgumentException"><paramref name="caller"/>が<paramref name="verifyCaller"/>がtrue、Active状態でない。</exception>
        /// <exception cref="InvalidOperationException">popの対象が存在しない</exception>
        public void PopToScreenOfType<T>(ScreenViewModelBase caller, bool verifyCaller = true)
        {
            // The index is in ToArray order, top first, so it equals the number of screens above
            // the match, and popping that many leaves the match on top. For example, with [A on
            // top, B, C] and C of type T: i=2, two pops, and C becomes active. The scan starts at
            // 1 and stops at the first hit, so the topmost match below the top is chosen.
            var popDestCandidateIndex = -1;
            var screens = _screens.ToArray();
            // ActiveScreenを戻り先とすることは不可能
            for (var i = 1 /* skip integrated screen */; i < screens.Length; ++i)
            {
                if (screens[i] is T)
                {
                    popDestCandidateIndex = i;
                    break;
                }
            }

            if (popDestCandidateIndex == -1)
            {
                throw new InvalidOperationException(
                        $"Suitable destination screen of type {typeof(T)} not found in stack");
            }

            PopMultiple(caller, popDestCandidateIndex, verifyCaller);
        }

        /// <summary>
        /// 指定した型のスクリーンのうち最も下にあるものまで、それを含めてpopします。
        ///
        /// スクリーンスタックに対象のスクリーンが存在しない場合は例外を送出します。
        /// </summary>
        /// <param name="caller">
        /// popを要求する画面。
        /// ScreenShareViewModelに含まれるスクリーンによるpop操作の場合ShareCallbacksViewModelを渡してください。
        /// BindableRootが含むスクリーンによるpop操作の場合、null参照を渡してください。
        /// </param>
        /// <param name="allowNoPop">Popの対象を発見できなかった場合に無視してPopするかどうか</param>
        /// <param name="verifyCaller">pop要求時に実際にActive状態のスクリーンであることを検証するかどうか。</param>
        /// <typeparam name="T">pop destination type</typeparam>
        /// <exception cref="ArgumentException"><paramref name="caller"/>が<paramref name="verifyCaller"/>がtrue、Active状態でない。</exception>
        /// <exception cref="InvalidOperationException">popの対象が存在しない</exception>
        public void PopAllOfType<T>(ScreenViewModelBase caller, bool allowNoPop = false, bool verifyCaller = true)
        {
            // Every screen is scanned and the last match is kept, which in ToArray order is the
            // lowest one in the stack. The count is its index plus one, so the match itself is
            // popped too. For example, with [A on top, B of type T, C]: count 2, A and B are
            // popped, and C becomes active.
            var popDestCandidateIndex = 0;
            var screens = _screens.ToArray();
            for (var i = 0; i < screens.Length; ++i)
            {
                if (screens[i] is T)
                {
                    popDestCandidateIndex = (i + 1);
                }
            }

            // With allowNoPop and no match, the count stays 0. PopMultiple still checks the
            // caller, then returns without touching any screen.
            if (!allowNoPop && popDestCandidateIndex == 0)
            {
                throw new InvalidOperationException(
                        $"Screen of type {typeof(T)} not found in stack");
            }

            PopMultiple(caller, popDestCandidateIndex, verifyCaller);
        }

        /// <summary>
        /// Unlike the other pop methods, caller verification is off by default here.
        /// </summary>
        public void PopAll(ScreenViewModelBase caller, bool allowNoPop = false, bool verifyCaller = false)
        {
            // With allowNoPop on an empty stack, PopMultiple gets a count of 0 and returns with no
            // changes or notifications.
            if (!allowNoPop && _screens.Count == 0)
            {
                throw new InvalidOperationException(
                    $"No screens found in stack");
            }

            PopMultiple(caller, _screens.Count, verifyCaller);
        }

        /// <summary>
        /// 指定した数だけスクリーンをpopします。
        /// </summary>
        /// <param name="caller">
        /// popを要求する画面。
        /// ScreenShareViewModelに含まれるスクリーンによるpop操作の場合ShareCallbacksViewModelを渡してください。
        /// BindableRootが含むスクリーンによるpop操作の場合、null参照を渡してください。
        /// </param>
        /// <param name="count">何個のスクリーンをpopするか。</param>
        /// <param name="verifyCaller">pop要求時に実際にActive状態のスクリーンであることを検証するかどうか。</param>
        /// <exception cref="ArgumentException"><paramref name="caller"/>が<paramref name="verifyCaller"/>がtrue、Active状態でない、<paramref name="count" />が負、<paramref name="count" />がスクリーンスタック数より大きい。</exception>
        public void PopMultiple(ScreenViewModelBase caller, int count, bool verifyCaller = true)
        {
            if (verifyCaller && !ReferenceEquals(caller, ActiveScreen))
            {
                throw new ArgumentException(
                        $"Caller verification failed: {nameof(caller)} = {caller}, {nameof(ActiveScreen)} = {ActiveScreen}");
            }
            // The count is checked before any screen is touched, so a request out of range leaves
            // the stack as it was.
            if (count < 0 || count > _screens.Count)
            {
                throw new ArgumentException(
                        $"count ({count}) must be non negative and not greater than screen stack count ({_screens.Count})");
            }
            // A count of zero returns before deactivation, so no lifecycle calls or change
            // notifications happen.
            if (count == 0)
            {
                return;
            }

            try
            {
                // Only the top screen is deactivated. Screens below it that the loop pops are
                // disposed without a deactivate call.
                ActiveScreen?.OnScreenDeactivate();
            }
            catch (Exception deactivateException)
            {
                Debug.LogException(deactivateException);
            }

            for (var i = 0; i < count; i++)
            {
                try
                {
                    // Each pass disposes the current top and then pops it. If Dispose fails, the
                    // error is logged and the screen is still removed.
                    ActiveScreen?.Dispose();
                }
                catch (Exception disposeException)
                {
                    Debug.LogException(disposeException);
                }

                _screens.Pop();
            }
            try
            {
                // The screen now on top is activated. If the stack is empty, ActiveScreen is null
                // and nothing runs.
                ActiveScreen?.OnScreenActivate();
            }
            catch (Exception activateException)
            {
                Debug.LogException(activateException);
            }

            InvokeOnActiveScreenChange();
            OnPropertyChanged(nameof(ActiveScreen));
            OnPropertyChanged("_ActiveScreens");
        }

        private void InvokeOnActiveScreenChange()
        {
            try
            {
                // Exceptions from handlers are logged and not rethrown, so the property change
                // notifications after this call still fire.
                OnActiveScreenChange?.Invoke();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }
    }
}
