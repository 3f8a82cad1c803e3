/*
 * Carries a material's shader, render queue, keywords, texture paths and source asset. Its
 * revision is not stored here but read from the object set named by ParameterObjectSetId, so
 * changes to that object set's revision show up as the material's revision. CacheId is a new GUID
 * per instance.
 */
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.ModelGraph
{
    public sealed class Material
    {
        public MaterialId Id { get; private set; }

        public string Name { get; set; }
        public ShaderId ShaderId { get; set; }
        public int RenderQueue { get; set; }

        public string[] ShaderKeywords { get; set; }

        public List<TexturePath> SourceTexturePaths { get; } = new List<TexturePath>();

        public ObjectSetId ParameterObjectSetId { get; set; }
        public string CacheId { get; private set; }

        public Common.AssetTypes.Material SourceAsset { get; set; }

        /// <summary>
        /// ParameterObjectSetId must be set to an id present in the graph's ObjectSetCollection
        /// before this is called.
        /// </summary>
        public long GetRevision(Graph graph)
        {
            return graph.ObjectSetCollection.Get(this.ParameterObjectSetId).Revision;
        }

        public Material(MaterialId id)
        {
            this.Id = id;
            this.CacheId = System.Guid.NewGuid().ToString("N");
        }
    }
}
