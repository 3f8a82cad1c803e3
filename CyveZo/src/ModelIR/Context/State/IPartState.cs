using System;
using System.Collections.Generic;
using CyveZo.Common.Types;
using CyveZo.ModelIR.Attachment;

namespace CyveZo.ModelIR.Context.State
{
    /// <summary>
    /// What the builder needs to know of one part: its mesh, materials, extra bones and attachments.
    /// </summary>
    public interface IPartState : IDisposable
    {
        string CacheId { get; }
        long Revision { get; }
        object Marker { get; }
        string GetId();
        bool GetIsDummyPart();
        IMeshState GetMeshState();
        IEnumerable<IMaterialState> GetMaterialStates();
        IEnumerable<UnresolvedSkeleton> GetAdditionalSkeletons();
        IEnumerable<IAttachmentDelegate> GetAttachmentDelegates();
        IReadOnlyDictionary<string, float> GetBlendShapeValues();
        string GetObjectNameOverride();
        IPartState CloneDeep();
    }
}
