/*
 * Records the synchronization context and managed thread id of the thread that calls Initialize,
 * then lets any thread queue work or exception logging back onto that thread. Initialize must run
 * first, on the intended thread, which is normally Unity's main thread where
 * SynchronizationContext.Current is set. Until then, every posting method throws
 * InvalidOperationException. Posted callbacks run later on that context, never inline in the
 * caller.
 */
using System;
using System.Threading;
using UnityEngine;

namespace CyveZo.Common
{
    public static class MainThread
    {
        private static SynchronizationContext synchronizationContext;
        private static int? managedMainThreadId = null;

        public static void Initialize()
        {
            // Once a context is stored, further calls return at once and keep the first thread's
            // id. A call that throws leaves both fields unset, so it can be retried.
            if(!(synchronizationContext is null)) return;
            
            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext is null)
            {
                throw new InvalidOperationException("SynchronizationContext.Current is null");
            }
            
            // Until this id is set, CurrentThreadIsMainThread compares null with an int and
            // returns false on every thread.
            managedMainThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public static void Post(Action action)
        {
            if (synchronizationContext is null)
            {
                throw new InvalidOperationException("MainThread is not initialized");
            }
            if (action is null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            
            synchronizationContext.Post(_ => action(), null);
        }
        
        public static void Post<T>(Action<T> action, T data)
        {
            if (synchronizationContext is null)
            {
                throw new InvalidOperationException("MainThread is not initialized");
            }
            if (action is null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            
            // data travels through the context's object state and is cast back to T inside the
            // callback; value types are boxed for the trip.
            synchronizationContext.Post(obj => action((T)obj), data);
        }
        
        public static void PostWithLoggingException(Action action, Exception e)
        {
            if (synchronizationContext is null)
            {
                throw new InvalidOperationException("MainThread is not initialized");
            }
            if (action is null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            if (e is null)
            {
                throw new ArgumentNullException(nameof(e));
            }
            
            // The exception is logged first and the action runs afterwards, inside the same posted
            // callback, so both happen on the main thread in that order.
            synchronizationContext.Post(_ =>
            {
                Debug.LogException(e);
                action();
            }, null);
        }
        
        public static void PostWithLoggingException<T>(Action<T> action, T data, Exception e)
        {
            if (synchronizationContext is null)
            {
                throw new InvalidOperationException("MainThread is not initialized");
            }
            if (action is null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            if (e is null)
            {
                throw new ArgumentNullException(nameof(e));
            }
            
            synchronizationContext.Post(obj =>
            {
                Debug.LogException(e);
                action((T)obj);
            }, data);
        }
        
        public static void LogException(Exception e)
        {
            if (synchronizationContext is null)
            {
                throw new InvalidOperationException("MainThread is not initialized");
            }

            if (e is null)
            {
                throw new ArgumentNullException(nameof(e));
            }
            
            // Only the logging is deferred to the main thread; the argument checks above throw on
            // the calling thread.
            synchronizationContext.Post(_ => Debug.LogException(e), null);
        }
        
        public static bool CurrentThreadIsMainThread()
        {
            return managedMainThreadId == Thread.CurrentThread.ManagedThreadId;
        }
    }
}
