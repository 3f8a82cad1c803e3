using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VRoid.App
{
    public static class ConstantEnumeration
    {
        /// <summary>The values of the public constants of type T declared on the given type, in declaration order.</summary>
        public static IEnumerable<T> Enumerate<T>(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(T))
                .Select(f => (T)f.GetRawConstantValue());
        }
    }
}
