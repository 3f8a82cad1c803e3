/*
 * Owns one object together with a deleter, starting with a reference count of 1. When the count
 * drops to zero the deleter runs once and the body is dropped. From then on IsValid is false, and
 * Body, Increment and Decrement all throw. If the instance is finalized while still valid, the
 * finalizer posts the deletion to the context captured at construction and can log the leak.
 * Exceptions from the deleter are logged, not propagated.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace CyveZo.Common
{
    /// <summary>
    /// A type-erased version of the reference counted object.
    /// </summary>
    public sealed class TypeErasedReferenceCounted
    {
        private readonly SynchronizationContext synchronizationContext;
        /// <summary>
        /// Changed only by Increment and Decrement; once it reaches zero it stays there, because
        /// both methods throw when the object is no longer valid.
        /// </summary>
        private int referenceCount;
        private object body;
        private readonly Type bodyType;
        private readonly Action<object> deleter;
        private readonly StackTrace stacktrace;

        /// <summary>
        /// Static and shared by all instances; when true, every deletion started by a finalizer
        /// logs an exception naming the type and its remaining count.
        /// </summary>
        public static bool ErrorReporting = false;

        /// <summary>
        /// Body is set to null exactly when the count reaches zero, so after release both
        /// conditions fail together.
        /// </summary>
        public bool IsValid => referenceCount >= 1 && body != null;
        public object Body
        {
            get
            {
                if (!IsValid)
                {
                    throw new InvalidOperationException($"{bodyType} is already disposed with {referenceCount} references");
                }
                return body;
            }
        }

        public TypeErasedReferenceCounted(object body, Action<object> deleter)
        {
            if (body == null)
            {
                throw new ArgumentNullException(nameof(body));
            }

            // The context is captured on the creating thread so the finalizer can post deletion
            // back to it. If Current was null there, a default context is used, which posts to
            // the thread pool.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            // The creator holds the first reference, so a single Decrement with no Increment
            // deletes the body.
            referenceCount = 1;
            this.body = body;
            bodyType = body.GetType();
            this.deleter = deleter;
            stacktrace = null;
        }

        public void IncrementReferenceCount()
        {
            if (!IsValid)
            {
                throw new InvalidOperationException($"{bodyType} already released with {referenceCount} references\nstacktrace on creation\n{stacktrace}");
            }
            referenceCount++;
        }
        
        public void DecrementReferenceCount()
        {
            if (!IsValid)
            {
                throw new InvalidOperationException($"{bodyType} already released with {referenceCount} references\nstacktrace on creation\n{stacktrace}");
            }
            
            // Trace: created with 1, Increment gives 2, Decrement gives 1 and returns, and the
            // next Decrement gives 0 and runs the deleter. A further call throws.
            referenceCount--;
            if (referenceCount >= 1)
            {
                return;
            }

            DeleteObject(body, deleter);
            // Cleared after the deleter runs so that IsValid turns false and the finalizer does
            // not delete the body a second time.
            body = null;
        }

        ~TypeErasedReferenceCounted()
        {
            // Not disposed yet.
            if (IsValid)
            {
                // Finalizers run on the finalizer thread, so the deleter is sent back to the
                // captured context instead. The fields are copied into a FinalizerState because
                // the static callback has no access to this instance.
                synchronizationContext.Post(DeleteObjectWithErrorReporting,
                    new FinalizerState(referenceCount, body, bodyType, deleter, stacktrace));
            }
        }

        private static void DeleteObjectWithErrorReporting(object state)
        {
            FinalizerState finalizerState = (FinalizerState)state;
            if (ErrorReporting)
            {
                Debug.LogException(
                    new Exception(
                        $"{finalizerState.bodyType} is not disposed with {finalizerState.referenceCount} references\nstacktrace on creation\n{finalizerState.stacktrace}"));
            }
            // Runs whether or not ErrorReporting is on; logging is optional, but the deletion
            // itself always happens.
            DeleteObject(finalizerState.body, finalizerState.deleter);
        }

        private static void DeleteObject(object body, Action<object> deleter)
        {
            try
            {
                deleter(body);
            }
            catch (Exception e)
            {
                // Even if an exception was thrown, continue cleanup. I.e, don't re-throw
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Immutable snapshot of the instance fields, passed as the state argument of
        /// SynchronizationContext.Post.
        /// </summary>
        private sealed class FinalizerState
        {
            public readonly int referenceCount;
            public readonly object body;
            public readonly Type bodyType;
            public readonly Action<object> deleter;
            public readonly StackTrace stacktrace;

            public FinalizerState(int referenceCount, object body, Type bodyType, Action<object> deleter, StackTrace stacktrace)
            {
                this.referenceCount = referenceCount;
                this.body = body;
                this.bodyType = bodyType;
                this.deleter = deleter;
                this.stacktrace = stacktrace;
            }
        }
    }
}
