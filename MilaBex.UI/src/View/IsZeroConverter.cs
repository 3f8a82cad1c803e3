/*
 * A Xamarin.Forms value converter that yields true only for a zero of a built-in numeric type or
 * the exact string "0", and refuses conversion back.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class IsZeroConverter : IValueConverter
    {
        /// <summary>
        /// Matches on the boxed value's runtime type, so a boxed int 0 hits only the int case;
        /// null, char, bool, enums and other types reach default and give false. Strings must equal
        /// "0" exactly, so "0.0" or " 0" give false; -0.0 compares equal to zero, NaN does not.
        /// </summary>
        public static bool IsZero(object value)
        {
            switch (value)
            {
                case sbyte v:
                    return v == 0;
                case short v:
                    return v == 0;
                case int v:
                    return v == 0;
                case long v:
                    return v == 0;
                case byte v:
                    return v == 0;
                case ushort v:
                    return v == 0;
                case uint v:
                    return v == 0;
                case ulong v:
                    return v == 0;
                case decimal v:
                    return v == 0m;
                case float v:
                    return v == 0f;
                case double v:
                    return v == 0d;
                case string v:
                    return v == "0";
                default:
                    return false;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The check is on exact type, so a target of bool? is rejected as well.
            if (targetType != typeof(bool))
            {
                throw new ArgumentException($"{nameof(IsZeroConverter)} can only convert to bool");
            }

            return IsZero(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that tries to write back through this converter throws.
            throw new InvalidOperationException($"{nameof(IsZeroConverter)} cannot convert back");
        }
    }
}
