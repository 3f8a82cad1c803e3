/*
 * Dictionary of materials by id. Add throws on a duplicate id, Get throws KeyNotFoundException for
 * an unknown one, Remove ignores unknown ids, and Contains lets callers test an id before calling
 * Get.
 */
using System.Collections.Generic;
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    public sealed class MaterialCollection
    {
        Dictionary<MaterialId, Material> materials;

        public MaterialCollection()
        {
            this.materials = new Dictionary<MaterialId, Material>();
        }

        public void Add(Material material)
        {
            this.materials.Add(material.Id, material);
        }

        public void Remove(MaterialId id)
        {
            this.materials.Remove(id);
        }

        public Material Get(MaterialId id)
        {
            return materials[id];
        }

        public IEnumerable<Material> GetMaterials()
        {
            return this.materials.Values;
        }

        public bool Contains(MaterialId id)
        {
            return this.materials.ContainsKey(id);
        }
    }
}
