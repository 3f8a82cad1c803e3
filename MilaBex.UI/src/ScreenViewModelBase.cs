/*
 * Base for the screens kept by ScreenNavigationViewModel. Each screen supplies a ShortcutHandler
 * and implements Dispose, which the navigator calls when it pops the screen. The activation hooks
 * do nothing by default.
 */
using System;
using MilaBex.UI.Shortcut;

namespace MilaBex.UI
{
    /// <summary>
    /// シーンごとのアクションを管理するクラス
    ///
    /// FocusedScreenGlobalStateではなくScreenNavigationViewModelにぶら下げているのは確定情報ではないからです。
    /// </summary>
    public abstract class ScreenViewModelBase : ViewModelBase, IDisposable
    {
        public abstract ShortcutHandler ShortcutHandler { get; }

        public ScreenViewModelBase(BindableResources resources) : base(resources)
        {
        }

        public abstract void Dispose();

        public virtual void OnScreenActivate()
        {
        }

        public virtual void OnScreenDeactivate()
        {
        }
    }
}
