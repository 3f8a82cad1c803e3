/*
 * A key/value pair held in SerializeField fields so Unity can serialize it; callers can only read
 * the values after construction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.Application
{
    [Serializable]
    class SerializableKeyValuePair<TKey, TValue>
    {
        [SerializeField]
        TKey key = default(TKey);
        public TKey Key => key;
        [SerializeField]
        TValue value = default(TValue); 
        public TValue Value => value;

        public SerializableKeyValuePair(TKey key, TValue value)
        {
            this.key = key;
            this.value = value;
        }
        /// <summary>
        /// Copies a standard KeyValuePair, for example one taken from iterating a Dictionary.
        /// </summary>
        public SerializableKeyValuePair(KeyValuePair<TKey,TValue> pair)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
