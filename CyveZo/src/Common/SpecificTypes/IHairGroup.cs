/*
 * Contracts for hair groups and the paths that locate them. A group exposes an id, a name,
 * visibility, a bone reference, a guide, transfer info, its strands as a read-only sequence of
 * IHair, and a matrix from guide space to the part origin. The path interfaces nest: a strand path
 * names its transferable, its group path and its strand id. IHairMaterialPath extends
 * IMaterialPath with a HairMaterialReference getter.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using Matrix4x4 = UnityEngine.Matrix4x4;

namespace CyveZo.Common.SpecificTypes
{
    public interface IHairGroup
    {
        string Id { get; set; }
        LocalizedString Name { get; set; }
        bool IsVisible { get; set; }

        UnresolvedBoneId TransformId { get; set; }

        Guide Guide { get; set; }

        TransferElementInfo TransferElementInfo { get; set; }

        IEnumerable<IHair> HairStrands { get; }

        Matrix4x4 GuideLocalToPartOrigin { get; }
    }

    public interface IHairGroupPath
    {
        string TransferableId { get; }
    }

    public interface IHairStrandPath
    {
        string TransferableId { get; }
        IHairGroupPath HairGroupPath { get; }
        string HairStrandId { get; }
    }

    public interface IHairMaterialPath
        : IMaterialPath
    {
        HairMaterialReference GetHairMaterialReference();
    }
}
