/*
 * Converts between a value and its position in a list passed as the converter parameter, where
 * list items expose their value through IElement. Convert finds the index of the wrapped value,
 * and ConvertBack returns the wrapped value at an index.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections;
using UnityEngine;

namespace MilaBex.UI.View
{
    public sealed class ElementToIndexConverter : IValueConverter
    {
        public interface IElement
        {
            object Element { get; }
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var source = parameter as IEnumerable;
            if (source == null)
            {
                Debug.LogWarning("ElementToIndexConverter must have IEnumerable as its parameter");
                return 0;
            }

            bool doSourceContainsOnlyElements = true;
            int index = -1;
            int i = 0;
            // The counter i advances only for IElement items; other items are skipped without
            // being counted.
            foreach (var p in source)
            {
                if (!(p is IElement element))
                { 
                    doSourceContainsOnlyElements = false;
                    continue;
                }

                // Uses the static object.Equals, so a null value matches an item whose Element is
                // null.
                if (Equals(element.Element, value))
                {
                    index = i;
                    break;
                }
                i++;
            }

            if (!doSourceContainsOnlyElements)
            {
                Debug.Log("Parameter contains non IElement object");
            }
            if (index < 0)
            {
                Debug.LogWarning($"Element {value} not found in parameter");
            }
            
            // A missing value leaves index at -1, which is clamped to 0. For example, with items
            // wrapping A, B and C, B gives 1 and an absent D gives 0. Target types other than int
            // throw.
            if (targetType == typeof(int))
            {
                return Math.Max(0, index);
            }

            throw new ArgumentException("PercentageConverter can only convert to float, double, and int");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var source = parameter as IEnumerable;
            if (source == null)
            {
                Debug.LogWarning("ElementToIndexConverter must have IEnumerable as its parameter");
                return null;
            }

            int index;
            // A value that is not an int falls back to index 0, the first item.
            if (value is int i)
            {
                index = i;
            }
            else
            {
                Debug.LogWarning("ElementToIndexConverter can only convert back int");
                index = 0;
            }
            object element = null;
            int j = 0;
            // Unlike Convert, this counts every item, including non-IElement ones.
            foreach (var p in source)
            {
                if (j == index)
                {
                    element = p;
                    break;
                }
                j++;
            }

            var ielement = element as IElement;
            // This also covers an index past the end or below zero, since element then stays null.
            if (ielement == null)
            {
                Debug.Log("Parameter contains non IElement object");
                return null;
            }

            return ielement.Element;
        }
    }
}
