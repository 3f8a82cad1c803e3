/*
 * Specific cache item for a part. It is keyed by an AssociatedId of string and holds the part
 * asset and its ConcretePartId graph id. It also holds the ids of related graph objects: a
 * procedural resolved mesh, three intermediate objects and four plugin instances. The last field
 * is the resolved blend shape synthesis. Every added member is get-only and set once by the
 * constructor, so changing any of them means building a new item.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using Part = CyveZo.Common.AssetTypes.Part;

namespace CyveZo.Editing
{
    public sealed class SpecificPartCacheItem : SpecificCacheItemWithAsset<
        AssociatedId<string>,
        Part,
        ConcretePartId
        >
    {
        public ProceduralResolvedMeshId ProceduralResolvedMeshId { get; }

        /// <summary>
        /// Three intermediate object ids, named for the weld, fringe and synthesized blend shape
        /// results, and there is no intermediate id named for the bake plugin.
        /// </summary>
        public IntermediateObjectId MeshWeldResultIntermediateObjectId { get; }
        public IntermediateObjectId MeshFringeResultIntermediateObjectId { get; }
        public IntermediateObjectId SynthesizedBlendShapesIntermediateObjectId { get; }

        /// <summary>
        /// Four plugin instance ids, named for weld, fringe, blend shape synthesis and bake.
        /// </summary>
        public PluginInstanceId MeshWeldPluginInstanceId { get; }
        public PluginInstanceId MeshFringePluginInstanceId { get; }
        public PluginInstanceId BlendShapeSynthesizePluginInstanceId { get; }
        public PluginInstanceId MeshBakePluginInstanceId { get; }

        public ResolvedBlendShapeSynthesis ResolvedBlendShapeSynthesis { get; }

        /// <summary>
        /// The constructor takes twelve arguments, with three IntermediateObjectIds in a row and
        /// four PluginInstanceIds in a row. Swapping two of the same type compiles without error
        /// and silently mislabels them, so the order here must match the property names.
        /// </summary>
        public SpecificPartCacheItem(AssociatedId<string> specificId, Part asset, ConcretePartId graphId, ProceduralResolvedMeshId proceduralResolvedMeshId, IntermediateObjectId meshWeldResultIntermediateObjectId, IntermediateObjectId meshFringeResultIntermediateObjectId, IntermediateObjectId synthesizedBlendShapesIntermediateObjectId, PluginInstanceId meshWeldPluginInstanceId, PluginInstanceId meshFringePluginInstanceId, PluginInstanceId blendShapeSynthesizePluginInstanceId, PluginInstanceId meshBakePluginInstanceId, ResolvedBlendShapeSynthesis resolvedBlendShapeSynthesis)
            : base(specificId, asset, graphId)
        {
            this.ProceduralResolvedMeshId = proceduralResolvedMeshId;
            this.MeshWeldResultIntermediateObjectId = meshWeldResultIntermediateObjectId;
            this.MeshFringeResultIntermediateObjectId = meshFringeResultIntermediateObjectId;
            this.SynthesizedBlendShapesIntermediateObjectId = synthesizedBlendShapesIntermediateObjectId;
            this.MeshWeldPluginInstanceId = meshWeldPluginInstanceId;
            this.MeshFringePluginInstanceId = meshFringePluginInstanceId;
            this.BlendShapeSynthesizePluginInstanceId = blendShapeSynthesizePluginInstanceId;
            this.MeshBakePluginInstanceId = meshBakePluginInstanceId;
            this.ResolvedBlendShapeSynthesis = resolvedBlendShapeSynthesis;
        }
    }
}
