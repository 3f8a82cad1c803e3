/*
 * Reference-counts requests to keep Unity running while the app is unfocused.
 * Application.runInBackground is turned on when the count reaches one and off when it returns to
 * zero. Initialize must run once before any scope is created, on a thread with a
 * SynchronizationContext. It captures that context, resets the count and forces the flag off. Each
 * scope increments the count when constructed and decrements it when disposed. Both steps run
 * through Send on the captured context, so the counter and the flag are touched only on that
 * context. Mismatches between the count and the flag, and a negative count, are logged, not
 * thrown.
 */
using System;
using System.Threading;

using UnityEngine;

using CyveZo.Common;

namespace MilaBex.UI.Util
{
    public static class RunInBackgroundUtil
    {
        /// <summary>
        /// Stays null until Initialize runs, and doubles as the initialized check for every other
        /// member.
        /// </summary>
        private static SynchronizationContext s_synchronizationContext;
        /// <summary>
        /// The number of live scopes, read and written only inside delegates sent to the captured
        /// context.
        /// </summary>
        private static int s_runInBackgroundCount = 0;

        // VRoid.UI が runInBackground の状態を一人占めするので、呼ばないと正常に動作しない
        // Debug.LogException() を実行するため、呼び出しタイミングは Unity の Awake() 関数の中が望ましいが、
        // 動作保証の実装をしないための妥協案として、呼び出したタイミングのスレッドが Unity メインスレッドとして設定された SynchronizationContext を使用するようになっている
        public static void Initialize()
        {
            // A second call throws, even from the same thread.
            if (s_synchronizationContext != null)
            {
                throw new InvalidOperationException("RunInBackgroundUtil is already initialized");
            }

            // 呼び出しスレッドに依存するため Send() を呼び出しに先立って current を使う
            s_synchronizationContext = SynchronizationContext.Current;
            if (s_synchronizationContext == null)
            {
                throw new InvalidOperationException("SynchronizationContext.Current is null");
            }

            // 呼び出しスレッドに依存するため Send() を呼び出しに先立って実行する
            s_runInBackgroundCount = 0;
            if (Application.runInBackground)
            {
                Debug.LogWarning("Application.runInBackground was true before RunInBackgroundUtil.Initialize invoked. This is forcibly disabled by RunInBackgroundUtil");
            }
            // The flag is forced off whatever its earlier state, with a warning only if it was on.
            Application.runInBackground = false;
        }

        /// <summary>
        /// Callers get only a disposable handle, so the only way to change the count is to create
        /// or dispose a scope.
        /// </summary>
        public interface IRunInBackgroundScope : IDisposable
        {
        }

        public static IRunInBackgroundScope EnableRunInBackgroundScoped()
        {
            if (s_synchronizationContext == null)
            {
                throw new InvalidOperationException("RunInBackgroundUtil is not initialized yet");
            }

            return new RunInBackgroundScope();
        }

        private static void IncrementCount()
        {
            if (s_synchronizationContext is null)
            {
                throw new InvalidOperationException("RunInBackgroundUtil is not initialized yet");
            }

            // Send runs synchronously, so a scope's constructor returns only after the count and
            // the flag have been updated.
            s_synchronizationContext.Send((object state) =>
            {
                if (s_runInBackgroundCount <= 0 && Application.runInBackground)
                {
                    Debug.LogException(new InvalidOperationException("s_runInBackgroundCount <= 0 but Application.runInBackground == true\nMaybe Application.runInBackground modified outside RunInBackgroundUtil?\n"));
                }

                int oldValue = s_runInBackgroundCount;
                s_runInBackgroundCount += 1;
                Debug.Log($"RunInBackground count incremented: {oldValue} -> {s_runInBackgroundCount}");

                // Only the step from 0 to 1 turns the flag on, and going from 1 to 2 leaves it as
                // it is. Because a negative count is kept, a count of -1 only reaches 0 on the
                // next increment and leaves the flag off.
                if (s_runInBackgroundCount >= 1 && !Application.runInBackground)
                {
                    Debug.Log($"RunInBackground enabled");
                    Application.runInBackground = true;
                }
            }, null);
        }

        private static void DecrementCount()
        {
            if (s_synchronizationContext is null)
            {
                throw new InvalidOperationException("RunInBackgroundUtil is not initialized yet");
            }

            s_synchronizationContext.Send((object state) =>
            {
                // Before decrementing, this checks that a positive count agrees with the flag
                // being on.
                if (s_runInBackgroundCount > 0 && !Application.runInBackground)
                {
                    Debug.LogException(new InvalidOperationException("s_runInBackgroundCount > 0 but Application.runInBackground == false\nMaybe Application.runInBackground modified outside RunInBackgroundUtil?"));
                }

                int oldValue = s_runInBackgroundCount;
                s_runInBackgroundCount -= 1;
                Debug.Log($"RunInBackground count decremented: {oldValue} -> {s_runInBackgroundCount}");

                if (s_runInBackgroundCount < 0)
                {
                    Debug.LogException(new InvalidOperationException("Detected s_runInBackgroundCount underflow\n"));
                }

                // A count of 1 dropping to 0, or going below 0, turns the flag off, while 2
                // dropping to 1 keeps it on.
                if (s_runInBackgroundCount <= 0 && Application.runInBackground)
                {
                    Debug.Log($"RunInBackground disabled");
                    Application.runInBackground = false;
                }

            }, null);
        }

        /// <summary>
        /// The decrement is carried by the DisposeData object that MoveToDisposeData returns, and
        /// the increment happens in the constructor.
        /// </summary>
        private sealed class RunInBackgroundScope : DisposableBase, IRunInBackgroundScope
        {
            public RunInBackgroundScope()
            {
                RunInBackgroundUtil.IncrementCount();
            }

            protected override IDisposeData MoveToDisposeData()
            {
                return new DisposeData();
            }

            private sealed class DisposeData : IDisposeData
            {
                public void DoDispose()
                {
                    RunInBackgroundUtil.DecrementCount();
                }
            }
        }
    }
}
