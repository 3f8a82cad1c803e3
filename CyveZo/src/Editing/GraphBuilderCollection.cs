/*
 * Holds one instance of each stage builder, plus shared build state that GraphBuilder and the
 * stage builders read and write through it. That state covers landing mesh ids, the blend-shape
 * flag, image overrides and the whole-skeleton ids. The builders that need resources or a texture
 * quality are created in the constructor, and the rest by field initializers. CleanupCache
 * forwards the graph and the touched-entry record to all eight builders in a fixed order.
 */
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using CyveZo.Restorable;
using Material = CyveZo.Common.AssetTypes.Material;
using Texture = CyveZo.Common.AssetTypes.Texture;

namespace CyveZo.Editing
{
	public sealed class GraphBuilderCollection
	{
		public GraphPartBuilder GraphPartBuilder => graphPartBuilder;

		public GraphMaterialBuilder GraphMaterialBuilder => graphMaterialBuilder;

		/// <summary>
		/// GraphBuilder clears this list at the start of each build and later passes it as the
		/// FootAdjustment plugin's mesh input.
		/// </summary>
		public List<ProceduralResolvedMeshId> LandingMeshIds { get; set; } = new List<ProceduralResolvedMeshId>();

		/// <summary>
		/// True by default; GraphBuilder sets it to false for edit-mode builds.
		/// </summary>
		public bool BuildAllBlendShapes { get; set; } = true;

		public GraphTextureBuilder GraphTextureBuilder => graphTextureBuilder;
		public GraphSkeletonBuilder GraphSkeletonBuilder => graphSkeletonBuilder;

		public GraphImageBuilder GraphImageBuilder => graphImageBuilder;

		public GraphHairBuilder GraphHairBuilder => graphHairBuilder;

		public GraphMeshBuilder GraphMeshBuilder => graphMeshBuilder;

		public GraphAdditionalSkeletonBuilder GraphAdditionalSkeletonBuilder => graphAdditionalSkeletonBuilder;

		public Dictionary<AssociatedId<string>, GraphImageBuilder.ImageOverride> ImageOverrides { get; set; } = new Dictionary<AssociatedId<string>, GraphImageBuilder.ImageOverride>();

		/// <summary>
		/// Null until GraphBuilder first creates the whole skeleton; it is then used as the
		/// FootAdjustment plugin's skeleton input.
		/// </summary>
		public ProceduralResolvedSkeletonId WholeSkeletonId { get; set; }

		public IntermediateObjectId WholeSkeletonTransformsId { get; set; }

		/// <summary>
		/// The texture and image builders receive the same texture quality.
		/// </summary>
		public GraphBuilderCollection(Resources resources, int textureQuality)
		{
			graphHairBuilder = new GraphHairBuilder(resources);
			graphTextureBuilder = new GraphTextureBuilder(textureQuality);
			graphImageBuilder = new GraphImageBuilder(textureQuality);
		}
		
		public void CleanupCache(Graph graph, AccessedCacheListCollection accessedCacheLists)
		{
			GraphPartBuilder.CleanupCache(graph, accessedCacheLists);
			GraphMaterialBuilder.CleanupCache(graph, accessedCacheLists);
			GraphTextureBuilder.CleanupCache(graph, accessedCacheLists);
			GraphSkeletonBuilder.CleanupCache(graph, accessedCacheLists);
			GraphImageBuilder.CleanupCache(graph, accessedCacheLists);
			GraphHairBuilder.CleanupCache(graph, accessedCacheLists);
			GraphMeshBuilder.CleanupCache(graph, accessedCacheLists);
			GraphAdditionalSkeletonBuilder.CleanupCache(graph, accessedCacheLists);
		}

		private GraphPartBuilder graphPartBuilder = new GraphPartBuilder();
		private GraphMaterialBuilder graphMaterialBuilder = new GraphMaterialBuilder();
		private GraphTextureBuilder graphTextureBuilder;
		private GraphSkeletonBuilder graphSkeletonBuilder = new GraphSkeletonBuilder();
		private GraphImageBuilder graphImageBuilder;
		private GraphHairBuilder graphHairBuilder;
		private GraphMeshBuilder graphMeshBuilder = new GraphMeshBuilder();
		private GraphAdditionalSkeletonBuilder graphAdditionalSkeletonBuilder = new GraphAdditionalSkeletonBuilder();
	}
}
