/*
 * Keeps three sets of cache keys, for part, material and mesh build caches; the setters are
 * private, so each set is created once, empty, and can only be mutated, with duplicate keys
 * collapsed.
 */
using System.Collections.Generic;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class AccessedCacheList
    {
        public HashSet<string> PartBuildCaches { get; private set; }

        public HashSet<string> MaterialBuildCaches { get; private set; }

        public HashSet<string> MeshBuildCaches { get; private set; }

        public AccessedCacheList()
        {
            this.PartBuildCaches = new HashSet<string>();
            this.MaterialBuildCaches = new HashSet<string>();
            this.MeshBuildCaches = new HashSet<string>();
        }
    }
}
