/*
 * An equality comparer that treats two items as equal when a selector maps them to equal keys.
 */
using System;
using System.Collections.Generic;

namespace VRoidStudio.Application
{
    class CompareSelector<T, TKey> : IEqualityComparer<T>
    {
        Func<T, TKey> selector;

        public CompareSelector(Func<T,TKey> selector)
        {
            this.selector = selector;
        }

        public bool Equals(T x, T y)
        {
            // Uses the key's own Equals, so a null key from x throws here.
            return selector(x).Equals(selector(y));
        }

        public int GetHashCode(T obj)
        {
            return selector(obj).GetHashCode();
        }
    }
}
