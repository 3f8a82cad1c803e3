/*
 * Immutable list of sections returned by each advanced-edit query.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class Result
    {
        public readonly ISection[] sections;

        public Result(IEnumerable<ISection> sections)
        {
            // Enumerates the input once and copies it, so lazy sequences are fixed at
            // construction.
            this.sections = sections.ToArray();
        }
    }
}
