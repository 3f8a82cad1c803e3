/*
 * Synchronizes an observable dictionary with a source sequence of keys, so it ends up holding
 * exactly the source's keys.
 */
using System;
using System.Collections.Generic;
using MilaBex.Studio.Collections;

namespace MilaBex.Studio.Util
{
    static class ObservableDictionaryUtil
    {
        /// <summary>
        /// Applies source to destination dictionary
        /// </summary>
        internal static void Apply<T, S>(ObservableDictionary<S, T> destination,
            IEnumerable<S> source, Func<S, T> creator)
        {
            // Both key sets are snapshots, so removing entries does not change the set being
            // enumerated, and duplicate keys in the source collapse to one.
            var keysInDestination = new HashSet<S>(destination.Keys);
            var keysInSource = new HashSet<S>(source);

            foreach (var key in keysInDestination)
            {
                if (!keysInSource.Contains(key))
                {
                    destination.Remove(key);
                }
            }

            foreach (var key in keysInSource)
            {
                if (!keysInDestination.Contains(key))
                {
                    // creator runs only for added keys; entries whose key already existed keep
                    // their values.
                    destination.Add(key, creator(key));
                }
            }
        }
    }
}
