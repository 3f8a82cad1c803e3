/*
 * Inverts a bool in both binding directions, and since negation undoes itself, a two-way binding
 * round-trips: false converts to true, and true converts back to false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    /// <summary>
    /// bool の true/false を入れ替えます。
    /// Swap true / false for bool.
    /// </summary>
    public sealed class NegateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is checked before the target type, so a non-bool value throws even when
            // the target type is also wrong.
            if (!(value is bool bvalue))
            {
                throw new ArgumentException("PercentageConverter Convert can only accept bools");
            }
            // Only an exact bool target is accepted, so a nullable bool target throws here.
            if (targetType != typeof(bool))
            {
                throw new ArgumentException("NegateConverter can only convert to bool");
            }

            return !bvalue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool bvalue))
            {
                throw new ArgumentException("PercentageConverter ConvertBack can only accept bools");
            }
            if (targetType != typeof(bool))
            {
                throw new ArgumentException("NegateConverter can only convert back to bool");
            }

            return !bvalue;
        }
    }
}
