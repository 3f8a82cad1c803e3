/*
 * Dictionary that remembers key order. A List holds the keys in position order, a Dictionary maps
 * each key to its value, and every mutator updates both together. Enumeration, Keys and Values
 * follow the list order, while lookups go through the dictionary. Positional methods such as
 * GetNthKey, IndexOfKey and Add with an index work on the list.
 */
using System.Collections.Generic;

namespace CyveZo.Common
{
    public sealed class OrderedDictionary<K, V> : IReadOnlyDictionary<K, V>
    {
        private readonly List<K> _keys = new List<K>();
        private readonly Dictionary<K, V> _index = new Dictionary<K, V>();

        public OrderedDictionary()
        {
        }

        /// <summary>
        /// A duplicate key in source throws ArgumentException from Add, and the pairs before it
        /// remain added.
        /// </summary>
        public OrderedDictionary(IEnumerable<KeyValuePair<K, V>> source)
        {
            foreach (var kv in source)
            {
                AddLast(kv.Key, kv.Value);
            }          
        }

        public V this[K key]
        {
            get
            {
                if (!_index.TryGetValue(key, out var result))
                {
                    // Unlike Dictionary, a missing key throws ArgumentException rather than
                    // KeyNotFoundException.
                    throw new System.ArgumentException($"Key: {key} not found in {this}");
                }
                return result;
            }
            set
            {
                // Assigning to an existing key replaces the value but keeps its position; a new
                // key is appended at the end.
                if (_index.ContainsKey(key))
                {
                    _index[key] = value;
                    return;
                }

                AddLast(key, value);
            }
        }

        public IEnumerable<K> Keys => _keys;

        public IEnumerable<V> Values
        {
            get
            {
                foreach (var key in _keys)
                {
                    yield return _index[key];
                }
            }
        }

        public int Count => _keys.Count;

        public void Add(K k, V v, int index)
        {
            // The duplicate check and List.Insert both run before the dictionary changes. A
            // duplicate key, or an index outside 0..Count, therefore throws without putting the
            // two collections out of step.
            if (_index.ContainsKey(k)) throw new System.ArgumentException();

            _keys.Insert(index, k);
            _index.Add(k, v);
        }

        public void AddLast(K k, V v)
        {
            Add(k, v, _keys.Count);
        }

        public void AddFirst(K k, V v)
        {
            Add(k, v, 0);
        }

        public void AddRangeLast(IEnumerable<KeyValuePair<K, V>> range)
        {
            foreach (var kv in range)
            {
                AddLast(kv.Key, kv.Value);
            }
        }

        public void Remove(K k)
        {
            if (_index.ContainsKey(k))
            {
                _index.Remove(k);
                // List.Remove searches linearly, so removal takes time proportional to the count.
                _keys.Remove(k);
            }
        }
        
        public void Clear()
        {
            _keys.Clear();
            _index.Clear();
        }

        public int IndexOfKey(K k)
        {
            return _keys.IndexOf(k);
        }

        public int IndexOfValue(V v)
        {
            for (int i = 0; i < _keys.Count; i++)
            {
                // Values are compared with object.Equals in key order; the result is the position
                // of the first match, or -1 if none matches.
                if (object.Equals(_index[_keys[i]], v))
                {
                    return i;
                }
            }

            return -1;
        }

        public K GetNthKey(int i)
        {
            return _keys[i];
        }   

        public V GetNthValue(int i)
        {
            // An out-of-range i throws from the list before the dictionary is touched.
            return _index[_keys[i]];
        }   

        public bool ContainsKey(K k)
        {
            return _index.ContainsKey(k);
        }

        public bool TryGetValue(K k, out V result)
        {
            return _index.TryGetValue(k, out result);
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            foreach (var key in _keys)
            {
                yield return new KeyValuePair<K, V>(key, _index[key]);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
