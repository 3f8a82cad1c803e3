/*
 * Wraps a single value of T and gives wrappers value-based equality. Two wrappers are equal only
 * when they are of the same concrete subclass and their values are equal, so two different wrapper
 * kinds holding the same value never compare equal. The hash code and string form are taken
 * straight from the wrapped value.
 */
using System;

namespace CyveZo.Common
{
    /// <summary>
    /// A base class for the wrapper of primitive types, such as CyveZo.SpecificTypes.MaterialKey, etc
    /// </summary>
    public abstract class PrimitiveWrapper<T> : IEquatable<PrimitiveWrapper<T>>
    {
        public T Value { get; }

        /// <summary>
        /// Leaves Value at default(T), unlike the other constructor, which rejects null.
        /// </summary>
        protected PrimitiveWrapper() { }

        protected PrimitiveWrapper(T val)
        {
            // For a non-nullable value type T this comparison is always false, so the check only
            // matters for reference or nullable types.
            if (val == null)
            {
                throw new ArgumentNullException("Null argument for PrimitiveWrapper");
            }
            Value = val;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // GetType is compared instead of using a type test, so subclasses A and B that wrap
            // equal values stay unequal.
            if (obj is null || GetType() != obj.GetType())
            {
                return false;
            }

            return Value.Equals(((PrimitiveWrapper<T>)obj).Value);
        }

        public bool Equals(PrimitiveWrapper<T> obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj is null || GetType() != obj.GetType())
            {
                return false;
            }

            return Value.Equals(obj.Value);
        }

        public static bool operator ==(PrimitiveWrapper<T> lhs, PrimitiveWrapper<T> rhs)
        {
            // Two nulls count as equal, one null as unequal; otherwise the instance Equals
            // decides.
            if (ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (lhs is null || rhs is null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(PrimitiveWrapper<T> lhs, PrimitiveWrapper<T> rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
