/*
 * Rejects a name as soon as any of its regular expressions matches it, and accepts it otherwise,
 * including when the list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyveZo.TransferableGenerator.Batch.Filters
{
    public sealed class Deny : IFilter
    {
        private readonly Regex[] _denyPatterns;

        public Deny(IEnumerable<Regex> denyPatterns)
        {
            _denyPatterns = denyPatterns.ToArray();
        }

        public bool Match(string baseName)
        {
            foreach (var denyPattern in _denyPatterns)
            {
                // An unanchored pattern rejects any name that merely contains a match.
                if (denyPattern.IsMatch(baseName))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
