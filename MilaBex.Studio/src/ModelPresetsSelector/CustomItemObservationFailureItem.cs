/*
 * Holds the path of a custom item together with the exception raised while observing it, as a
 * read-only pair.
 */
using System;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public class CustomItemObservationFailureItem
    {
        public string CustomItemPath { get; }
        public Exception Exception { get; }

        public CustomItemObservationFailureItem(string customItemPath, Exception exception)
        {
            CustomItemPath = customItemPath;
            Exception = exception;
        }
    }
}
