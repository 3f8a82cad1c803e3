/*
 * A plain form of the reproduction key table that JsonUtility can serialize: an array of entries,
 * each pairing a bundle name with its key stored as GUID text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;

namespace CyveZo.DataGenerator.ReproductionKeyTable
{
    [Serializable]
    public sealed class SerializableReproductionKeyTable
    {
        [Serializable]
        public sealed class BundleEntry
        {
            public string bundleName;
            public string reproductionKey;

            public BundleEntry(string bundleName, Guid reproductionKey)
            {
                if (string.IsNullOrWhiteSpace(bundleName))
                {
                    throw new ArgumentException("bundleName is null or whitespace");
                }
                this.bundleName = bundleName;
                // Stored as text so it can be written to JSON; ReproductionKey converts it back
                // with Guid.Parse, which throws on malformed text.
                this.reproductionKey = reproductionKey.ToString();
            }

            public Guid ReproductionKey { get => Guid.Parse(reproductionKey); }
        }

        public BundleEntry[] bundles;

        public SerializableReproductionKeyTable(IEnumerable<BundleEntry> bundles)
        {
            // ToArray copies the sequence, so later changes to the source do not affect this
            // table.
            this.bundles = bundles.ToArray();
        }
    }
}
