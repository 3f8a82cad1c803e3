using System;
using System.Linq;

namespace CyveZo.Common
{
    public static class ReflectionUtil
    {
        /// <summary>
        /// Extract all public static fields that are assignable to FieldType
        ///
        /// Not in extension method to avoid overriding VRM's ReflectionHelper
        /// </summary>
        /// <typeparam name="FieldType"> Covariant </typeparam>
        /// <param name="staticClassType"></param>
        /// <returns></returns>
        public static FieldType[] GetAllPublicStaticFieldsOfType<FieldType>(Type staticClassType)
        {
            // GetValue(null) reads static fields only. The assignability filter makes the Cast
            // succeed, including for fields whose declared type is a subtype of FieldType.
            return staticClassType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Where(field => typeof(FieldType).IsAssignableFrom(field.FieldType))
                .Select(field => field.GetValue(null))
                .Cast<FieldType>()
                .ToArray();
        }

        public static FieldType[] GetAllPublicStaticFieldsOfTypeWithAttribute<FieldType, AttributeType>(Type staticClassType)
            where AttributeType : System.Attribute
        {
            return staticClassType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Where(field => typeof(FieldType).IsAssignableFrom(field.FieldType)
                                && field.GetCustomAttributes(typeof(AttributeType), false).Any())
                .Select(field => field.GetValue(null))
                .Cast<FieldType>()
                .ToArray();
        }
    }
}
