/*
 * Routes every load, free and disposal of a restorable object through one place, always passing
 * the same RestorationInfo. GetAsync starts an asynchronous restore only when the object is Freed,
 * and it hands out the object only once it reports Restored. GetSync restores on the spot instead.
 * Dispose cleans up and disposes the object at most once.
 */
using System;

namespace CyveZo.Restorable
{
    /// <summary>
    /// ModelGraph内のオブジェクトに対するアクセスを一元化するためのクラス
    /// </summary>
    public sealed class RestorableWrapper<T> : IDisposable where T : class, IRestorable
    {
        RestorableWrapper()
        {
        }

        public RestorableWrapper(RestorationInfo info, T obj)
        {
            this.info = info;
            this.obj = obj;
            disposed = false;
        }

        public void RestoreResources()
        {
            obj.RestoreResourcesAsync(info);
        }

        public void FreeResources()
        {
            obj.FreeResources(info);
        }

        public RestorationState GetAsync(out T result)
        {
            // Only the Freed state starts a restore; other states that are not Restored are just
            // reported back, with a null result.
            if (obj.RestorationState == RestorationState.Freed)
            {
                obj.RestoreResourcesAsync(info);
            }

            var state = obj.RestorationState;

            if (state == RestorationState.Restored)
            {
                result = obj;
                return state;
            }
            else
            {
                result = default;
                return state;
            }
        }

        public T GetSync()
        {
            // Restores only when needed, so the object is returned right away if it is already
            // Restored.
            if (obj.RestorationState != RestorationState.Restored)
            {
                obj.RestoreResourcesSync(info);
            }

            return obj;
        }

        public T UnsafeGetWithoutLoading()
        {
            return obj;
        }

        /// <summary>
        /// The new wrapper shares the same info and object; a failed cast throws instead of
        /// returning null.
        /// </summary>
        public RestorableWrapper<S> Cast<S>() where S : class, IRestorable
        {
            var s = obj as S;

            if (s == null)
            {
                throw new InvalidCastException($"Cannot cast {obj.GetType()} to {typeof(S)}");
            }

            return new RestorableWrapper<S>(info, s);
        }

        public void Dispose()
        {
            // 2回disposeされることがある。ここでは、2回目は何もしないことにする。
            if (disposed) return;
            disposed = true;

            // Cleanup runs before Dispose and receives the same info that was used to restore.
            obj.Cleanup(info);
            obj.Dispose();
        }

        ~RestorableWrapper()
        {
        }

        private RestorationInfo info;

        private T obj;

        private bool disposed;
    }
}
