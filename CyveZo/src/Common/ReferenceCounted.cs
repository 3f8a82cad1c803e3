/*
 * A typed view over a TypeErasedReferenceCounted that forwards counting and validity to it and
 * adds a type check when Body is read. Cast builds another view over the same erased object, so
 * every view shares one count and one deletion.
 */
using System;
using UnityEngine;

namespace CyveZo.Common
{
    public sealed class ReferenceCounted<T> where T : class
    {
        private readonly TypeErasedReferenceCounted typeErased;

        public bool IsValid => typeErased.IsValid;

        public T Body
        {
            get
            {
                var erasedBody = typeErased.Body;
                if (erasedBody == null)
                {
                    throw new InvalidOperationException($"{typeof(T)} is already disposed");
                }
                
                // The 'as' cast gives null when the stored object is not a T, and both type names
                // are reported.
                var body = typeErased.Body as T;
                if (body == null)
                {
                    throw new InvalidOperationException($"Broken type, expected: {typeof(T)}, actual: {erasedBody.GetType()}");
                }

                return body;
            }
        }
        
        public ReferenceCounted(T body, Action<object> deleter)
        {
            typeErased = new TypeErasedReferenceCounted(body, deleter);
        }

        private ReferenceCounted(TypeErasedReferenceCounted typeErased)
        {
            this.typeErased = typeErased;
        }
        
        public void IncrementReferenceCount()
        {
            typeErased.IncrementReferenceCount();
        }

        public void DecrementReferenceCount()
        {
            typeErased.DecrementReferenceCount();
        }

        /// <summary>
        /// Only the static types are checked here. The new view shares the counter and the count is
        /// not changed, so Cast adds no reference of its own.
        /// </summary>
        public ReferenceCounted<S> Cast<S>() where S : UnityEngine.Object
        {
            if (!typeof(S).IsAssignableFrom(typeof(T)))
            {
                throw new InvalidCastException($"Cannot cast {typeof(T)} to {typeof(S)}");
            }

            return new ReferenceCounted<S>(typeErased);
        }
        
        // No implicit cast to the original type is available to users by design
    }
}
