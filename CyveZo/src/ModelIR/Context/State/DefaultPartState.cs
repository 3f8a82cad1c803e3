/*
 * A mutable part description: a mesh, one material state per submesh, extra skeletons, attachment
 * delegates, blend shape values and build metadata. Submesh ids are the ids of the material
 * states, and the lookup methods search that list in order. CloneDeep copies only the material
 * list deeply, and Dispose disposes each material state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.ModelIR.Attachment;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class DefaultPartState : IPartState, IDisposable
    {
        public string Id { get; set; }

        public bool IsDummyPart { get; set; }

        public IMeshState MeshState { get; set; }

        public List<IMaterialState> MaterialStates { get; set; }

        public List<UnresolvedSkeleton> AdditionalSkeletons { get; set; }

        public List<IAttachmentDelegate> AttachmentDelegates { get; set; }

        public Dictionary<string, float> BlendShapeValues { get; set; }
        
        public string ObjectNameOverride { get; set; }

        public string CacheId { get; set; }

        public long Revision { get; set; }

        public object Marker { get; set; }

        public string TransferableId { get; set; }
        
        public string GetId()
        {
            return this.Id;
        }

        public bool GetIsDummyPart()
        {
            return this.IsDummyPart;
        }

        public IMeshState GetMeshState()
        {
            return this.MeshState;
        }

        public IEnumerable<IMaterialState> GetMaterialStates()
        {
            return this.MaterialStates;
        }

        public IEnumerable<UnresolvedSkeleton> GetAdditionalSkeletons()
        {
            return this.AdditionalSkeletons;
        }

        public IEnumerable<IAttachmentDelegate> GetAttachmentDelegates()
        {
            return AttachmentDelegates;
        }

        public IReadOnlyDictionary<string, float> GetBlendShapeValues()
        {
            return this.BlendShapeValues;
        }
        
        public string GetObjectNameOverride()
        {
            return ObjectNameOverride;
        }

        /// <summary>
        /// Linear search by material id that returns true on the first match and false for an empty
        /// list.
        /// </summary>
        public bool SubmeshExists(string id)
        {
            foreach (var submeshState in MaterialStates)
            {
                if (submeshState.GetId() == id)
                    return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Returns the first matching position, so with duplicate ids the earlier one wins; ids
        /// [body, hair] give 1 for hair, and an unknown id throws instead of returning -1.
        /// </summary>
        public int GetSubmeshIndexById(string id)
        {
            for (var i = 0; i < MaterialStates.Count; i++)
            {
                if (MaterialStates[i].GetId() == id)
                    return i;
            }
            
            throw new KeyNotFoundException($"Submesh {id} not found");
        }

        /// <summary>
        /// Throws KeyNotFoundException through GetSubmeshIndexById when the id is absent;
        /// SubmeshExists tests for it without throwing.
        /// </summary>
        public IMaterialState GetSubmeshMaterialById(string id)
        {
            var index = GetSubmeshIndexById(id);
            return MaterialStates[index];
        }

        /// <summary>
        /// Material states are deep-cloned, so the clone can change and dispose them on its own.
        /// The mesh, skeleton list, delegate list, blend shape dictionary and marker are shared
        /// references, and a change through either object shows in both.
        /// </summary>
        public IPartState CloneDeep()
        {
            var cloned = new DefaultPartState();
            cloned.Id = Id;
            cloned.IsDummyPart = IsDummyPart;
            cloned.MeshState = MeshState;
            cloned.MaterialStates = MaterialStates.Select(materialState => materialState.CloneDeep()).ToList();
            cloned.AdditionalSkeletons = AdditionalSkeletons;
            cloned.AttachmentDelegates = AttachmentDelegates;
            cloned.BlendShapeValues = BlendShapeValues;
            cloned.ObjectNameOverride = ObjectNameOverride;
            cloned.CacheId = CacheId;
            cloned.Revision = Revision;
            cloned.Marker = Marker;
            cloned.TransferableId = TransferableId;
            return cloned;
        }
        
        /// <summary>
        /// Only the materials are disposed; the mesh and the delegates are not touched here.
        /// </summary>
        public void Dispose()
        {
            foreach (var materialState in this.MaterialStates)
            {
                materialState.Dispose();
            }
        }
    }
}
