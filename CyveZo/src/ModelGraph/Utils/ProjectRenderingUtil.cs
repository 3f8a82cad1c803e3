/*
 * Builds an AvatarState snapshot of the graph's active part set: its resolved base skeleton, a
 * state for each distinct part instance, and its avatar. Each part state gets a mesh state and
 * material states. Materials go through a memo dictionary shared by all parts of one render, so a
 * material used twice yields the same DefaultMaterialState object. Meshes, textures and the
 * skeleton are fetched synchronously with GetSync. Every texture use, fresh or memoized,
 * increments that texture's reference count once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.ModelIR.Context.State;
using Avatar = CyveZo.Common.AssetTypes.Avatar;
namespace CyveZo.ModelGraph.Utils {
    public static class ProjectRenderingUtil {
        /// <summary>
        /// Each step reads ActivePartSetId again, so all three assume the active set does not
        /// change during the call.
        /// </summary>
        public static AvatarState Render(Graph graph, RuntimeAnimatorController animatorController) {
            ResolvedSkeleton skeleton = RenderSkeleton(graph);
            Dictionary<string, IPartState> parts = RenderPartInstances(graph);
            Avatar avatar = RenderAvatar(graph);
            return new AvatarState(skeleton, parts, avatar, animatorController);
        }
        
        public static Avatar RenderAvatar(Graph graph) {
            PartSetId partSetId = graph.ActivePartSetId;
            return graph.PartSetCollection.Get(partSetId).Avatar;         
        }
        
        /// <summary>
        /// The memo lives only for this call, so materials are shared between parts of one render
        /// but never between renders.
        /// </summary>
        public static Dictionary<string, IPartState> RenderPartInstances(Graph graph) {
            PartSetId partSetId = graph.ActivePartSetId;
            PartSet partSet = graph.PartSetCollection.Get(partSetId);
            Dictionary<MaterialId, DefaultMaterialState> materialStateMemo = new Dictionary<MaterialId, DefaultMaterialState>();
            Dictionary<string, IPartState> renderedPartInstances = new Dictionary<string, IPartState>();
            // Distinct keeps a part id listed twice from rendering twice, which would make
            // Dictionary.Add throw on the repeated key.
            foreach (ConcretePartId partInstanceId in partSet.PartInstanceIds.Distinct()) {
                IPartState renderedPart = RenderPartInstance(graph, partInstanceId, materialStateMemo);
                renderedPartInstances.Add(partInstanceId.Value, renderedPart);
            }
            return renderedPartInstances;
        }

        public static IPartState RenderPartInstance(Graph graph, ConcretePartId partInstanceId, Dictionary<MaterialId, DefaultMaterialState> materialStateMemo) {
            ConcretePart part = graph.PartInstanceCollection.Get(partInstanceId);
            IMeshState meshState;
            List<IMaterialState> materialStates;
            // A dummy part skips mesh and material lookup and gets a DummyMeshState with no
            // materials.
            if (part.IsDummyPart) {
                // Dummy part
                meshState = new DummyMeshState();
                materialStates = new List<IMaterialState>();
            } else {
                meshState = RenderMesh(graph, part.MeshId, part.TransferableId);
                materialStates = RenderMaterials(graph, part.MaterialIds, materialStateMemo);
            }
            // ToDictionary copies the blend shape values, so later edits to the part's dictionary
            // do not change this state. AdditionalSkeletons always starts as an empty list.
            return new DefaultPartState {
                Id = partInstanceId.Value,
                IsDummyPart = part.IsDummyPart,
                MeshState = meshState,
                MaterialStates = materialStates,
                AdditionalSkeletons = new List<UnresolvedSkeleton>(),
                AttachmentDelegates = part.AttachmentDelegates,
                ObjectNameOverride = part.ObjectNameOverride,
                CacheId = part.CacheId,
                BlendShapeValues = part.BlendShapeValues.ToDictionary(pair => pair.Key, pair => pair.Value),
                Revision = part.Revision,
                Marker = part.Marker,
                TransferableId = part.TransferableId
            };
        }
        
        /// <summary>
        /// A ProceduralResolvedMeshId takes the resolved path and returns. Any other mesh id falls
        /// into the scoped block below, which acts as the else branch.
        /// </summary>
        public static IMeshState RenderMesh(Graph graph, MeshId meshId, string transferableId) {
            if (meshId is ProceduralResolvedMeshId) {
                // Resolved mesh (procedural)
                IMesh<ResolvedMesh> mesh = graph.GetResolvedMesh(meshId).GetSync();
                // When the mesh is missing, the state gets a null Mesh, an empty CacheId and
                // Revision 0.
                return new ResolvedMeshState {
                    Mesh = mesh?.MeshBody,
                    CacheId = mesh != null ? mesh.CacheId : "",
                    Revision = mesh?.Revision ?? 0
                };
            }
            {
                // Unresolved mesh
                IMesh<UnresolvedMesh> mesh = graph.GetUnresolvedMesh(meshId).GetSync();
                // Only the unresolved state carries the part's transferable id; the values for a
                // missing mesh match the resolved branch.
                return new UnresolvedMeshState {
                    TransferableId = transferableId,
                    Mesh = mesh?.MeshBody,
                    CacheId = mesh != null ? mesh.CacheId : "",
                    Revision = mesh?.Revision ?? 0
                };                
            }
        }

        /// <summary>
        /// Keeps the order of keyedMaterialIds. A material listed twice hits the memo the second
        /// time, and its textures are counted again.
        /// </summary>
        public static List<IMaterialState> RenderMaterials(Graph graph, KeyedMaterialId[] keyedMaterialIds, Dictionary<MaterialId, DefaultMaterialState> materialStateMemo) {
            List<IMaterialState> renderedMaterials = new List<IMaterialState>(keyedMaterialIds.Length);
            foreach (KeyedMaterialId keyedMaterialId in keyedMaterialIds) {
                renderedMaterials.Add(RenderMaterial(graph, keyedMaterialId.Value, materialStateMemo));
            }
            return renderedMaterials;
        }

        public static IMaterialState RenderMaterial(Graph graph, MaterialId materialId, Dictionary<MaterialId, DefaultMaterialState> materialStateMemo) {
            // On a memo hit, the cached instance is returned, and each of its textures is counted
            // once more for the new user. For example, material M with texture T used by parts A
            // and B raises T's count by 1 on A's miss and 1 on B's hit, 2 in all. The cast holds
            // because this method only puts DefaultTextureState values into TextureParameters. The
            // shared null state has no Texture, so the ?. call skips it.
            if (materialStateMemo.TryGetValue(materialId, out DefaultMaterialState memoedRenderedMaterial)) {
                // Also increment reference count of referenced assets including textures here
                foreach (ITextureState textureState in memoedRenderedMaterial.TextureParameters.Values) {
                    ((DefaultTextureState)textureState).Texture?.IncrementReferenceCount();
                }

                return memoedRenderedMaterial;
            }
            
            Material material = graph.MaterialCollection.Get(materialId);
            ObjectSet objectSet = graph.ObjectSetCollection.Get(material.ParameterObjectSetId);
            // Each parameter dictionary is sized to its object set count, and the entries below
            // are copied using each key's Value string.
            var renderedMaterial = new DefaultMaterialState {
                Id = material.Id.Value,
                Name = material.Name,
                ShaderId = material.ShaderId.Value,
                RenderQueue = material.RenderQueue,
                ShaderKeywords = material.ShaderKeywords,
                SourceTexturePaths = material.SourceTexturePaths.ToArray(),
                SourceAsset = material.SourceAsset,
                CacheId = material.CacheId,
                Revision = material.GetRevision(graph),
                ColorParameters = new Dictionary<string, Color>(objectSet.Colors.Count),
                FloatParameters = new Dictionary<string, float>(objectSet.Floats.Count),
                MatrixParameters = new Dictionary<string, Matrix4x4>(objectSet.Matrices.Count),
                TextureParameters = new Dictionary<string, ITextureState>(objectSet.Textures.Count),
                VectorParameters = new Dictionary<string, Vector4>(objectSet.Vectors.Count),
            };
            foreach (var keyValue in objectSet.Colors) {
                renderedMaterial.ColorParameters.Add(keyValue.Key.Value, keyValue.Value);
            }
            foreach (var keyValue in objectSet.Floats) {
                renderedMaterial.FloatParameters.Add(keyValue.Key.Value, keyValue.Value);
            }
            foreach (var keyValue in objectSet.Matrices) {
                renderedMaterial.MatrixParameters.Add(keyValue.Key.Value, keyValue.Value);
            }
            foreach (KeyValuePair<ObjectSetTextureKey,TextureId> keyValue in objectSet.Textures) {
                DefaultTextureState renderedTextureState;
                // A null texture id maps to the single static null state, shared by every
                // material, so code that changes a rendered texture state must not mutate it.
                if (keyValue.Value == null) {
                    renderedTextureState = s_nullTextureState;
                } else {
                    ITexture texture = graph.GetTexture(keyValue.Value).GetSync();
                    // The reference is counted once here for this first use; memo hits above add
                    // one more for each reuse.
                    texture?.TextureBody?.IncrementReferenceCount();
                    // Scale 1,1 and offset 0,0 are fixed for every texture slot, not read from the
                    // material.
                    renderedTextureState = new DefaultTextureState {
                        Texture = texture?.TextureBody,
                        // default value for preview
                        TextureScale = new Vector2(1f, 1f),
                        TextureOffset = new Vector2(0f, 0f),
                    };
                }
                renderedMaterial.TextureParameters.Add(keyValue.Key.Value, renderedTextureState);
            }
            foreach (var keyValue in objectSet.Vectors) {
                renderedMaterial.VectorParameters.Add(keyValue.Key.Value, keyValue.Value);
            }
            
            // The state is stored only after every parameter is filled, so a later hit always sees
            // a complete material.
            materialStateMemo[materialId] = renderedMaterial;
            return renderedMaterial;
        }

        /// <summary>
        /// Resolves the active part set's base skeleton synchronously and returns its skeleton
        /// body.
        /// </summary>
        public static ResolvedSkeleton RenderSkeleton(Graph graph) {
            PartSetId partSetId = graph.ActivePartSetId;
            SkeletonId skeletonId = graph.PartSetCollection.Get(partSetId).BaseSkeletonId;
            return graph.GetResolvedSkeleton(skeletonId).GetSync().SkeletonBody;
        }
        
        
        // utils - private fields
        
        private static readonly DefaultTextureState s_nullTextureState = new DefaultTextureState {
            Texture = null,
            TextureScale = new Vector2 (1f, 1f),
            TextureOffset = new Vector2 (0f, 0f),
        };
    }
}
