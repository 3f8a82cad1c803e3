/*
 * Keeps a key-to-value index next to an observable list of the same values, so views can bind to
 * the values while code looks them up by key. Every mutation updates both collections so their
 * contents stay equal. ObservableValues is a read-only live view over that list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MilaBex.Studio.Collections
{
    public sealed class ObservableDictionary<Key, Value>
    {
        readonly ObservableCollection<Value> _values = new ObservableCollection<Value>();
        readonly Dictionary<Key, Value> _index = new Dictionary<Key, Value>();

        public IEnumerable<Key> Keys => _index.Keys;

        public ReadOnlyObservableCollection<Value> ObservableValues { get; }

        public ObservableDictionary()
        {
            ObservableValues = new ReadOnlyObservableCollection<Value>(_values);
        }

        public Value this[Key key]
        {
            get => _index[key];
            set
            {
                // Replacing an existing key removes it and adds it again. The value moves to the
                // end of ObservableValues, and observers see a remove followed by an add.
                if (ContainsKey(key))
                {
                    Remove(key);
                    Add(key, value);
                }
                else
                {
                    Add(key, value);
                }
            }
        }

        public void Add(Key key, Value value)
        {
            // Dictionary.Add throws on a duplicate key before the list is touched, which keeps the
            // two collections in step.
            _index.Add(key, value);
            _values.Add(value);
        }

        public void Clear()
        {
            _index.Clear();
            _values.Clear();
        }

        public bool ContainsKey(Key key)
        {
            return _index.ContainsKey(key);
        }

        public bool ContainsValue(Value value)
        {
            return _index.ContainsValue(value);
        }

        public bool Remove(Key key)
        {
            var result = _index.TryGetValue(key, out var value);
            if (!result)
            {
                return false;
            }
            _index.Remove(key);
            // Removes the first element equal to the value. For a value stored under two keys,
            // that may be the copy added under the other key, but the counts still match.
            _values.Remove(value);
            return true;
        }

        public bool TryGetValue(Key key, out Value value)
        {
            var result = _index.TryGetValue(key, out value);
            if (!result)
            {
                return false;
            }
            return true;
        }
    }
}
