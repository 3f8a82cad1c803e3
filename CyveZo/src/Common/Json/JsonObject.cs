/*
 * Wraps an untyped object tree of arrays, lists, string-keyed dictionaries, numbers, bools,
 * strings and null, and gives typed access to it. Every accessor runs a type switch over the held
 * object. It then returns a converted value, wraps a child in a new JsonObject, or throws
 * InvalidOperationException naming the actual type. Setters store the unwrapped body of the
 * assigned JsonObject into the underlying collection. The Can and Is properties test a type by
 * calling the matching accessor and catching any exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.Common.Json
{
    /// <summary>
    /// Only the reference is readonly: copies of the struct share one body, so a write through one
    /// copy's indexer shows through all of them. default(JsonObject) holds null, so IsNull is true
    /// and every typed accessor throws.
    /// </summary>
    public readonly struct JsonObject
    {
        private readonly object _body;

        public JsonObject(object body)
        {
            _body = body;
        }

        /// <summary>
        /// Arrays are tested first, then IReadOnlyList&lt;object&gt;, then the non-generic IList.
        /// So List&lt;object&gt; takes the typed path, while a List&lt;int&gt; falls through to
        /// IList and returns boxed elements. An out-of-range index raises the collection's own
        /// exception, not InvalidOperationException.
        /// </summary>
        public JsonObject this[int index]
        {
            get
            {
                switch (_body)
                {
                    case object[] array:
                        return new JsonObject(array[index]);
                    case IReadOnlyList<object> list:
                        return new JsonObject(list[index]);
                    case IList list:
                        return new JsonObject(list[index]);
                    default:
                        throw new InvalidOperationException(
                            $"Cannot subscript {_body?.GetType().ToString() ?? "null"} with integer index"
                        );
                }
            }
            set
            {
                switch (_body)
                {
                    // An object[] may really be a covariant array such as string[]; storing a
                    // value of another type into it throws ArrayTypeMismatchException.
                    case object[] array:
                        array[index] = value._body;
                        break;
                    // Writes test IList<object> rather than the getter's IReadOnlyList<object>,
                    // since only the former has a settable indexer.
                    case IList<object> list:
                        list[index] = value._body;
                        break;
                    case IList list:
                        list[index] = value._body;
                        break;
                    default:
                        throw new InvalidOperationException(
                            $"Cannot subscript {_body?.GetType().ToString() ?? "null"} with integer index"
                        );
                }
            }
        }

        /// <summary>
        /// Reads need IReadOnlyDictionary&lt;string, object&gt; and writes need
        /// IDictionary&lt;string, object&gt;; Dictionary&lt;string, object&gt; satisfies both. A
        /// missing key on read raises the dictionary's own exception, while a write adds or
        /// replaces the entry.
        /// </summary>
        public JsonObject this[string key]
        {
            get
            {
                switch (_body)
                {
                    case IReadOnlyDictionary<string, object> dictionary:
                        return new JsonObject(dictionary[key]);
                    default:
                        throw new InvalidOperationException(
                            $"Cannot subscript {_body?.GetType().ToString() ?? "null"} with string key"
                        );
                }
            }
            set
            {
                switch (_body)
                {
                    case IDictionary<string, object> dictionary:
                        // Stores the wrapper's body, so assigning default(JsonObject) writes a
                        // null value under the key.
                        dictionary[key] = value._body;
                        break;
                    default:
                        throw new InvalidOperationException(
                            $"Cannot subscript {_body?.GetType().ToString() ?? "null"} with string key"
                        );
                }
            }
        }

        /// <summary>
        /// Differs from the string indexer only when the key is missing: it returns false and sets
        /// value to default, whose IsNull is true. A body that is not a dictionary still throws
        /// rather than returning false.
        /// </summary>
        public bool DictionaryTryGetValue(string key, out JsonObject value)
        {
            switch (_body)
            {
                case IReadOnlyDictionary<string, object> dictionary:
                    if (!dictionary.TryGetValue(key, out var v))
                    {
                        value = default;
                        return false;
                    }

                    value = new JsonObject(v);
                    return true;

                default:
                    throw new InvalidOperationException(
                        $"Cannot subscript {_body?.GetType().ToString() ?? "null"} with string key"
                    );
            }
        }

        public bool DictionaryContainsKey(string key)
        {
            switch (_body)
            {
                case IReadOnlyDictionary<string, object> value:
                    return value.ContainsKey(key);
                default:
                    throw new InvalidOperationException(
                        $"Cannot subscript {_body?.GetType().ToString() ?? "null"} with string key"
                    );
            }
        }

        /// <summary>
        /// Elements are wrapped lazily through Select, so the body is read only when the result is
        /// enumerated. Any non-generic IEnumerable qualifies here. A string yields its chars and a
        /// Dictionary&lt;string, object&gt; yields its KeyValuePair entries, since neither is an
        /// IEnumerable&lt;object&gt;, so IsList reports true for both.
        /// </summary>
        public IEnumerable<JsonObject> ListEnumerable
        {
            get
            {
                switch (_body)
                {
                    case IEnumerable<object> value:
                        return value.Select(o => new JsonObject(o));
                    case IEnumerable value:
                        return value.Cast<object>().Select(o => new JsonObject(o));
                    default:
                        throw new InvalidOperationException(
                            $"Cannot enumerate {_body?.GetType().ToString() ?? "null"} as list"
                        );
                }
            }
        }

        public IEnumerable<KeyValuePair<string, JsonObject>> DictionaryEnumerable
        {
            get
            {
                switch (_body)
                {
                    case IReadOnlyDictionary<string, object> value:
                        return value.Select(pair => new KeyValuePair<string, JsonObject>(pair.Key,
                            new JsonObject(pair.Value)));

                    default:
                        throw new InvalidOperationException(
                            $"Cannot enumerate {_body?.GetType().ToString() ?? "null"} as dictionary"
                        );
                }
            }
        }

        public IEnumerable<string> DictionaryKeyEnumerable
        {
            get
            {
                switch (_body)
                {
                    case IReadOnlyDictionary<string, object> value:
                        return value.Keys;

                    default:
                        throw new InvalidOperationException(
                            $"Cannot enumerate {_body?.GetType().ToString() ?? "null"} as dictionary"
                        );
                }
            }
        }

        public IEnumerable<JsonObject> DictionaryValueEnumerable
        {
            get
            {
                switch (_body)
                {
                    case IReadOnlyDictionary<string, object> value:
                        return value.Values.Select(o => new JsonObject(o));

                    default:
                        throw new InvalidOperationException(
                            $"Cannot enumerate {_body?.GetType().ToString() ?? "null"} as dictionary"
                        );
                }
            }
        }

        /// <summary>
        /// Dictionary&lt;string, object&gt; is a non-generic ICollection, so it is counted by that
        /// case. The IReadOnlyDictionary case is reached only by read-only dictionaries that are
        /// not ICollection. A string has no count here and throws.
        /// </summary>
        public int CollectionCount
        {
            get
            {
                switch (_body)
                {
                    case object[] array:
                        return array.Length;
                    case IReadOnlyList<object> list:
                        return list.Count;
                    case ICollection value:
                        return value.Count;
                    case IReadOnlyDictionary<string, object> dictionary:
                        return dictionary.Count;
                    default:
                        throw new InvalidOperationException(
                            $"Cannot get count of {_body?.GetType().ToString() ?? "null"} as collection"
                        );
                }
            }
        }

        public bool IsNull => _body == null;

        /// <summary>
        /// Probes by reading BoolValue and catching any exception, so every false answer costs a
        /// thrown exception; the properties below use the same pattern.
        /// </summary>
        public bool CanGetBoolValue
        {
            get
            {
                try
                {
                    var _ = BoolValue;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        public bool CanGetStringValue
        {
            get
            {
                try
                {
                    var _ = StringValue;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        public bool CanGetFloatValue
        {
            get
            {
                try
                {
                    var _ = FloatValue;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        public bool CanGetIntValue
        {
            get
            {
                try
                {
                    var _ = FloatValue;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The probe goes through DictionaryValue, which copies every entry only to discard the
        /// copy, so the test costs time in proportion to the entry count.
        /// </summary>
        public bool IsDictionary
        {
            get
            {
                try
                {
                    var _ = DictionaryValue;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        public bool IsList
        {
            get
            {
                try
                {
                    var _ = ListEnumerable;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Only float, double, int and long convert, so a numeric string or a bool throws. A double
        /// is narrowed with possible precision loss: 0.1 becomes the nearest float, and a double
        /// beyond float range becomes infinity. A large long rounds to the nearest float.
        /// </summary>
        public float FloatValue
        {
            get
            {
                switch (_body)
                {
                    case float value:
                        return value;
                    case double value:
                        return (float) value;
                    case int value:
                        return value;
                    case long value:
                        return value;
                    default:
                        throw new InvalidOperationException(
                            $"Cannot convert {_body?.GetType().ToString() ?? "null"} to float"
                        );
                }
            }
        }

        /// <summary>
        /// Float and double are truncated toward zero, so 2.9 gives 2 and -2.9 gives -2. A long
        /// outside int range is cast down, and in an unchecked context that keeps the low 32 bits,
        /// so 4294967297 becomes 1.
        /// </summary>
        public int IntValue
        {
            get
            {
                switch (_body)
                {
                    case float value:
                        return (int) value;
                    case double value:
                        return (int) value;
                    case int value:
                        return value;
                    case long value:
                        return (int) value;
                    default:
                        throw new InvalidOperationException(
                            $"Cannot convert {_body?.GetType().ToString() ?? "null"} to int"
                        );
                }
            }
        }


        /// <summary>
        /// Only a boxed bool converts; strings such as "true" and numbers are not parsed.
        /// </summary>
        public bool BoolValue
        {
            get
            {
                switch (_body)
                {
                    case bool value:
                        return value;
                    default:
                        throw new InvalidOperationException(
                            $"Cannot convert {_body?.GetType().ToString() ?? "null"} to bool"
                        );
                }
            }
        }

        /// <summary>
        /// Only a string body converts; numbers are not formatted, and a null body throws rather
        /// than returning null.
        /// </summary>
        public string StringValue
        {
            get
            {
                switch (_body)
                {
                    case string value:
                        return value;
                    default:
                        throw new InvalidOperationException(
                            $"Cannot convert {_body?.GetType().ToString() ?? "null"} to string"
                        );
                }
            }
        }

        /// <summary>
        /// Returns a new shallow copy built with ToDictionary. Adding or removing keys on the
        /// result leaves the body untouched, but nested lists and dictionaries are still shared.
        /// </summary>
        public Dictionary<string, object> DictionaryValue
        {
            get
            {
                switch (_body)
                {
                    case IReadOnlyDictionary<string, object> value:
                        return value.ToDictionary(kv => kv.Key, kv => kv.Value);
                    default:
                        throw new InvalidOperationException(
                            $"Cannot convert {_body?.GetType().ToString() ?? "null"} to Dictionary"
                        );
                }
            }
        }
    }
}
