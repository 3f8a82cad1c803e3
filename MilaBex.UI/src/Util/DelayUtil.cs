/*
 * Wraps an action so that each call schedules it to run once, delaySecond later, on the
 * SynchronizationContext captured at creation. Unlike the debounced version, every call gets its
 * own timer, so three calls within the delay run the action three times.
 */
using System;
using System.Threading;

using UnityEngine;

namespace MilaBex.UI.Util
{
    public static class DelayUtil
    {
        public static Action CreateDelayed(Action action, float delaySecond)
        {
            // タイマーが発火する別スレッドで実行されないように、Unity メインスレッドに紐づけて呼ばれる処理を登録し、
            // Send() ですべての処理が同期的に行われるようにする
            var synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                throw new InvalidOperationException("SynchronizationContext.Current is null");
            }

            return () =>
            {
                // The timer is local to each call, so pending runs never cancel one another.
                Timer timer = null;
                timer = new Timer((object state) =>
                {
                    // Disposes the one-shot timer from inside its own callback, since it will not
                    // fire again.
                    timer?.Dispose();
                    timer = null;
                    try
                    {
                        synchronizationContext.Send((object state2) =>
                        {
                            action();
                        }, null);
                    }
                    catch (Exception e)
                    {
                        // Errors from the action are logged and not rethrown onto the timer
                        // thread.
                        Debug.LogException(e);
                    }
                }, null, (long)(delaySecond * 1000), Timeout.Infinite);
            };
        }
    }
}
