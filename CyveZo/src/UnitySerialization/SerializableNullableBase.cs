using System;
using UnityEngine;

namespace CyveZo.UnitySerialization
{
    /// <summary>
    /// A value or nothing, in a shape that Unity's serializer keeps (it writes no nulls).
    /// </summary>
    [Serializable]
    public abstract class SerializableNullableBase<T>
    {
        [SerializeField]
        private bool hasValue;

        [SerializeField]
        private T value;

        protected SerializableNullableBase(T value)
        {
            this.hasValue = value != null;
            this.value = value;
        }

        public bool HasValue()
        {
            return hasValue;
        }

        public T GetValue()
        {
            if (!hasValue)
            {
                throw new InvalidOperationException("No value");
            }
            return value;
        }
    }
}
