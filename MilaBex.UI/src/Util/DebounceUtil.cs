/*
 * Wraps an action so that a burst of calls runs it once, delaySecond after the last call in the
 * burst. Each call disposes any pending timer and starts a new one-shot System.Threading.Timer.
 * When the timer fires on its own thread, the action is marshalled with Send onto the
 * SynchronizationContext captured at creation. Exceptions from the action are logged, except
 * thread aborts. CreateDebounced itself must be called on a thread that has a current
 * SynchronizationContext.
 */
using System;
using System.Threading;

using UnityEngine;

namespace MilaBex.UI.Util
{
    public static class DebounceUtil
    {
        public static Action CreateDebounced(Action action, float delaySecond)
        {
            // タイマーが発火する別スレッドで実行されないように、Unity メインスレッドに紐づけて呼ばれる処理を登録し、
            // Send() ですべての処理が同期的に行われるようにする
            var synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                throw new InvalidOperationException("SynchronizationContext.Current is null");
            }

            // All invocations of the returned action share this one timer through the closure,
            // which is what lets a new call cancel the pending one.
            Timer timer = null;
            return () =>
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }

                // The due time is in milliseconds, so a delaySecond of 0.25 becomes 250 ms, and an
                // infinite period makes the timer fire only once.
                timer = new Timer((object state) =>
                 {
                     timer?.Dispose();
                     timer = null;
                     try
                     {
                         synchronizationContext.Send((object state2) =>
                         {
                             action();
                         }, null);
                     }
                     catch (ThreadAbortException)
                     {
                         // Lets ThreadAbortException propagate instead of being logged by the
                         // general catch below.
                         throw;
                     }
                     catch (Exception e)
                     {
                         Debug.LogException(e);
                     }
                 }, null, (long)(delaySecond * 1000), Timeout.Infinite);
            };
        }
    }
}
