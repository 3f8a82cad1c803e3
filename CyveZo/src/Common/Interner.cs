/*
 * Caches one value per key: the creator is called only on the first request for a key, and later
 * requests return that same instance. Entries are never removed, so memory grows with the number
 * of distinct keys.
 */
using System;
using System.Collections.Generic;

namespace CyveZo.Common
{
    // アプリケーション終了まで値を保持する（開放しない）Interner
    // 増加しなさそうなキーを使用する場合に使うのを想定しているので、開放しない
    public sealed class Interner<Key, Value>
        where Value : class
    {
        private readonly Func<Key, Value> _creator;
        private readonly Dictionary<Key, Value> _interned = new Dictionary<Key, Value>(); 
        
        public Interner(Func<Key, Value> creator)
        {
            _creator = creator;
        }

        public Value GetInterned(Key key)
        {
            if (_interned.TryGetValue(key, out var value))
            {
                return value;
            }

            // If the creator throws, nothing is stored, and the next request for that key calls it
            // again.
            value = _creator(key);
            _interned.Add(key, value);
            return value;
        }
    }
}
