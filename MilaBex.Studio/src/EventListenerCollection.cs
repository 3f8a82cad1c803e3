/*
 * Keeps a set of listeners through weak references and calls an action on each live one, so a
 * listener is not kept alive just by being registered. Add and Remove mark a cached array snapshot
 * stale. ForEachSafe rebuilds the snapshot only when it is stale and iterates the array rather
 * than the set. Dead references are pruned during both Remove and ForEachSafe; they are collected
 * first into a pooled list and removed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MilaBex.Studio
{
    /// <summary>
    /// C#のイベントは内部で使われているDelegate.RemoveImplの実装の都合上、
    /// GetInvocationListで返ってくるリストのGCAllocを避けることができない。
    /// 特に描画周りのPerformanceに特に依存するようなイベントではGCが走り得るのは非常に厄介なところがあるので、
    /// HashSetの列挙はGCAllocしない事実に着目して作り直した。
    /// </summary>
    internal sealed class EventListenerCollection<T> where T : class
    {
        /// <summary>
        /// WeakReference does not override equality, so adding the same listener twice stores two
        /// entries and ForEachSafe calls it twice. Remove drops both.
        /// </summary>
        private readonly HashSet<WeakReference<T>> _eventListeners = new HashSet<WeakReference<T>>();
        /// <summary>
        /// Snapshot iterated by ForEachSafe. It is rebuilt from the set only when the flag below is
        /// false, so calls on an unchanged set allocate no new array.
        /// </summary>
        private WeakReference<T>[] _lockedEventListenersCache = new WeakReference<T>[0];
        private bool _lockedEventListenersCacheIsValid;

        /// <summary>
        /// Scratch lists for removals, with up to four pooled. Each is created with room for 16
        /// entries and cleared by the pool's reset delegate.
        /// </summary>
        private readonly ObjectPool<List<WeakReference<T>>> _eventListenersToRemoveObjectPool =
            new ObjectPool<List<WeakReference<T>>>(4,
                () => new List<WeakReference<T>>(16),
                o =>
                {
                    o.Clear();
                });

        internal void Add(T eventListener)
        {
            if (eventListener == null)
                throw new ArgumentNullException(nameof(eventListener));

            _lockedEventListenersCacheIsValid = false;
            _eventListeners.Add(new WeakReference<T>(eventListener));
        }

        internal void Remove(T eventListener)
        {
            if (eventListener == null)
                throw new ArgumentNullException(nameof(eventListener));

            List<WeakReference<T>> eventListenersToRemove = null;
            try
            {
                eventListenersToRemove = _eventListenersToRemoveObjectPool.Get();

                // A HashSet cannot change while it is being enumerated, so matches and dead
                // references are gathered first and removed in the second loop.
                foreach (WeakReference<T> weakReference in _eventListeners)
                {
                    if (weakReference.TryGetTarget(out T weakReferenceTarget) == false)
                    {
                        eventListenersToRemove.Add(weakReference);
                        continue;
                    }

                    if (ReferenceEquals(weakReferenceTarget, eventListener))
                    {
                        eventListenersToRemove.Add(weakReference);
                    }
                }

                foreach (WeakReference<T> removeTarget in eventListenersToRemove)
                {
                    _lockedEventListenersCacheIsValid = false;
                    _eventListeners.Remove(removeTarget);
                }
            }
            finally
            {
                _eventListenersToRemoveObjectPool.Return(eventListenersToRemove);
            }
        }

        internal void ForEachSafe(Action<T> action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            if (_lockedEventListenersCacheIsValid == false)
            {
                _lockedEventListenersCacheIsValid = true;
                // Iterating this copy lets an action call Add or Remove without disturbing the
                // loop. Such changes show up on the next call.
                _lockedEventListenersCache = _eventListeners.ToArray();
            }

            List<WeakReference<T>> eventListenersToRemove = null;
            try
            {
                eventListenersToRemove = _eventListenersToRemoveObjectPool.Get();

                foreach (WeakReference<T> weakReference in _lockedEventListenersCache)
                {
                    if (weakReference.TryGetTarget(out T weakReferenceTarget) == false)
                    {
                        eventListenersToRemove.Add(weakReference);
                        continue;
                    }

                    // An exception from one listener is logged, and the remaining listeners are
                    // still called.
                    try
                    {
                        action(weakReferenceTarget);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }

                foreach (WeakReference<T> weakReference in eventListenersToRemove)
                {
                    _lockedEventListenersCacheIsValid = false;
                    _eventListeners.Remove(weakReference);
                }
            }
            finally
            {
                _eventListenersToRemoveObjectPool.Return(eventListenersToRemove);
            }
        }
    }
}
