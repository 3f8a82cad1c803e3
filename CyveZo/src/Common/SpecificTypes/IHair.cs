/*
 * Contract for a single hair strand: an id, a name, visibility, transfer info and a mutable list
 * of control points, plus GetCurve, which builds a Curve3 from a given transform. The alias pins
 * Matrix4x4 to Unity's type.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using Matrix4x4 = UnityEngine.Matrix4x4;

namespace CyveZo.Common.SpecificTypes
{
    public interface IHair
    {
        string Id { get; set; }
        LocalizedString Name { get; set; }
        bool IsVisible { get; set; }
        TransferElementInfo TransferElementInfo { get; set; }

        List<ControlPoint> ControlPoints { get; set; }

        Curve3 GetCurve(Matrix4x4 transform);
    }
}
