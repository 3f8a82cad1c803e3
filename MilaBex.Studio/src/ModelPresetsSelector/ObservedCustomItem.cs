/*
 * Immutable record that pairs a custom item's path and metadata with its creation, last-write and
 * last-access times, all set once in the constructor; each time is nullable so it can be absent.
 */
using System;
using CyveZo.Common.Container;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class ObservedCustomItem
    {
        public string CustomItemPath { get; }
        public CustomItemMetaData CustomItemMetaData { get; }
        public DateTime? CreationTime { get; }
        public DateTime? LastWriteTime { get; }
        public DateTime? LastAccessTime { get; }

        public ObservedCustomItem(string customItemPath, CustomItemMetaData customItemMetaData, DateTime? creationTime, DateTime? lastWriteTime, DateTime? lastAccessTime)
        {
            CustomItemPath = customItemPath;
            CustomItemMetaData = customItemMetaData;
            CreationTime = creationTime;
            LastWriteTime = lastWriteTime;
            LastAccessTime = lastAccessTime;
        }
    }
}
