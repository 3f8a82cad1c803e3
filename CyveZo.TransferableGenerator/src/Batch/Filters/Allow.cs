/*
 * Accepts a name when at least one of its regular expressions matches it. With an empty pattern
 * list it rejects every name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyveZo.TransferableGenerator.Batch.Filters
{
    public sealed class Allow : IFilter
    {
        private readonly Regex[] _allowPatterns;

        public Allow(IEnumerable<Regex> allowPatterns)
        {
            _allowPatterns = allowPatterns.ToArray();
        }

        public bool Match(string baseName)
        {
            foreach (var allowPattern in _allowPatterns)
            {
                // IsMatch searches anywhere in the name, so a pattern must be anchored to require
                // a whole-name match.
                if (allowPattern.IsMatch(baseName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
