/*
 * Base for Mux rect transforms whose text must refresh when the message language changes. The
 * handler added to OnMessagesLanguageChange holds the instance only weakly, so the static event
 * does not keep it alive. The handler removes itself once the instance has been collected, and
 * DestroyMuxInMainThread removes it explicitly.
 */
using System;
using Mux.Markup;

namespace MilaBex.UI
{
    /// <summary>
    /// ラジオボタンのLabelで使用している
    /// </summary>
    public abstract class TranslatableRectTransform : RectTransform
    {
        private readonly Action _invokeTextPropertyChange;

        protected TranslatableRectTransform()
        {
            this._invokeTextPropertyChange = CreateInvokeTextPropertyChange(new WeakReference<TranslatableRectTransform>(this));
        }

        /// <summary>
        /// The method is static, so the lambda captures only the weak reference and never this.
        /// </summary>
        private static Action CreateInvokeTextPropertyChange(WeakReference<TranslatableRectTransform> weakSelf)
        {
            // Declared before it is assigned, so the lambda can refer to itself when it
            // unsubscribes.
            Action handler = null;
            handler = () =>
            {
                if (!weakSelf.TryGetTarget(out var self))
                {
                    Messages.Messages.OnMessagesLanguageChange -= handler;
                    return;
                }
                self.TextPropertyChange();
            };
            return handler;
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // The same delegate instance is stored in a field, so the removal in
            // DestroyMuxInMainThread matches this subscription.
            Messages.Messages.OnMessagesLanguageChange += _invokeTextPropertyChange;
        }

        protected override void DestroyMuxInMainThread()
        {
            Messages.Messages.OnMessagesLanguageChange -= _invokeTextPropertyChange;
            base.DestroyMuxInMainThread();
        }

        protected abstract void TextPropertyChange();
    }
}
