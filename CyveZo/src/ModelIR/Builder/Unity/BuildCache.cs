/*
 * Owns the part, material and mesh build caches, each keyed by string, and releases all of them
 * when disposed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class BuildCache : IDisposable
    {
        public Dictionary<string, PartBuildCache> PartBuildCaches { get; private set; }

        public Dictionary<string, MaterialBuildCache> MaterialBuildCaches { get; private set; }

        public Dictionary<string, MeshBuildCache> MeshBuildCaches { get; private set; }

        public BuildCache()
        {
            this.PartBuildCaches = new Dictionary<string, PartBuildCache>();
            this.MaterialBuildCaches = new Dictionary<string, MaterialBuildCache>();
            this.MeshBuildCaches = new Dictionary<string, MeshBuildCache>();
        }

        /// <summary>
        /// Parts go through ForceDestroy, which disposes each attachment delegate and destroys the
        /// cached GameObject; materials and meshes destroy their Unity objects.
        /// </summary>
        public void Dispose()
        {
            foreach (var partBuildCache in this.PartBuildCaches.Values)
            {
                partBuildCache.ForceDestroy();
            }
            foreach (var materialBuildCache in this.MaterialBuildCaches.Values)
            {
                materialBuildCache.Destroy();
            }
            foreach (var meshBuildCache in this.MeshBuildCaches.Values)
            {
                meshBuildCache.Destroy();
            }
        }
    }
}
