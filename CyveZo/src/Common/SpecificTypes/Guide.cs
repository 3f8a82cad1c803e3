/*
 * Holds a guide shape as two parallel lists of cylinder points, raw and offset, placed by an
 * Origin transform, and converts it to and from its protobuf message. The constructor and
 * FromProtobuf both fall back to a fixed legacy origin, built by composing two hard-coded TRS
 * matrices and decomposing the product. Flip mirrors the origin and every point across the X axis.
 * GenerateMesh and GenerateGeneralizedCylinder pass the origin and both point lists on to the
 * shared generalized-cylinder code. CloneSpecificDeep copies the point lists element by element.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using ProtobufGuide = CyveZo.Protobuf.Specifics.Guide;
using Transform = CyveZo.Common.Types.Transform;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Guide : IProtobufConvertibleObject<ProtobufGuide>
    {
        /// <summary>
        /// Holds one raw and one offset CylinderPoint together as a value pair.
        /// </summary>
        public struct CylinderPointSet
        {
            public CylinderPoint raw;
            public CylinderPoint offset;
        }

        /// <summary>
        /// Flip and FromProtobuf replace these lists with new ones rather than editing them in
        /// place. Both lists are always passed together to the mesh and cylinder builders.
        /// </summary>
        public List<CylinderPoint> RawCylinderPoints;
        public List<CylinderPoint> OffsetCylinderPoints;

        /// <summary>
        /// [Legacy]ガイドの原点。原点は旧式ガイドの子供階層にあった GuideOrigin に相当する。
        /// 新式のガイドはガイドの原点をこの属性として持つ。
        /// </summary>
        public Transform Origin;

        /// <remarks>
        /// Legacy support.
        /// </remarks>
        private static Matrix4x4 GetLegacyHeadCenterToPartOrigin()
        {
            // The translation vector is rotated about X before it goes into TRS. Matrix4x4.TRS
            // applies scale first, then rotation, then this translation.
            var translation = Quaternion.Euler(6.293f, 0f, 0f) * new Vector3(0f, 0.116f, 0f - 0.0149597f);
            var rotate = Quaternion.Euler(0f - 2.7110004f, 0f, 0f);
            var scale = Vector3.one;
            return Matrix4x4.TRS(translation, rotate, scale);
        }

        /// <remarks>
        /// Legacy support.
        /// </remarks>
        private static Matrix4x4 GetLegacyGuideOriginToHeadCenter()
        {
            var translation = new Vector3(0f, 0.162f, 0f);
            var rotate = Quaternion.Euler(1.66f, 0f, 0f);
            var scale = Vector3.one;
            return Matrix4x4.TRS(translation, rotate, scale);
        }

        /// <remarks>
        /// Legacy support.
        /// </remarks>
        public static Transform GetLegacyGuideOriginTransform()
        {
            // In Unity, A * B applied to a point runs B first. So the guide-origin-to-head-center
            // step is applied before head-center-to-part-origin, and the product is then split
            // back into position, rotation and scale.
            MatrixUtil.DecomposeTRS(GetLegacyHeadCenterToPartOrigin() * GetLegacyGuideOriginToHeadCenter(), out var position, out var rotation, out var scale);
            return new Transform(position, rotation, scale);
        }

        /// <summary>
        /// Every new Guide starts with empty point lists and the legacy origin. This includes the
        /// instance created inside CloneSpecificDeep, where the initializer then overwrites all
        /// three.
        /// </summary>
        public Guide()
        {
            RawCylinderPoints = new List<CylinderPoint>();
            OffsetCylinderPoints = new List<CylinderPoint>();
            // 互換性維持のため、コンストラクタでレガシー設定された Origin 属性を付与する。
            Origin = GetLegacyGuideOriginTransform();
        }

        public Guide CloneSpecificDeep()
        {
            // The object initializer runs after the constructor, so the legacy origin computed
            // there is replaced by this guide's Origin. Each point is copied through CloneDeeply,
            // so the new lists do not share point objects with this guide.
            return new Guide
            {
                RawCylinderPoints  = new List<CylinderPoint>(RawCylinderPoints.Select(arg => arg.CloneDeeply())),
                OffsetCylinderPoints = new List<CylinderPoint>(OffsetCylinderPoints.Select(arg => arg.CloneDeeply())),
                Origin = Origin,
            };
        }

        internal void Flip()
        {
            // Mirroring across the YZ plane negates the x position, and for a rotation it negates
            // the quaternion's y and z components while keeping x and w.
            var origin = new Vector3(
                -Origin.Position.x,
                Origin.Position.y,
                Origin.Position.z);
            var rotate = new Quaternion(
                Origin.Rotation.x,
                -Origin.Rotation.y,
                -Origin.Rotation.z,
                Origin.Rotation.w);
            Origin = new Transform(origin, rotate, Origin.Scale);

            // Each raw point is rebuilt with its position and rotation mirrored in the same way as
            // the origin.
            RawCylinderPoints = RawCylinderPoints.Select(cp =>
            {
                // Radii are read from the original cp.hull, not from the list being built. Because
                // of that, the two swapped entries both see the values from before the flip.
                var hull = cp.hull.Select((ar, i) =>
                {
                    switch (i)
                    {
                        // With four hull entries, index 1 takes index 3's radius and index 3 takes
                        // index 1's, since (1+2)%4 is 3 and (3+2)%4 is 1. All other entries keep
                        // their own radius. Raw points keep every angle unchanged.
                        case 1: case 3:
                        {
                            // 左右を反転すると hull の左右が入れ替わるので、インデックスを二つずらした半径を使う
                            return new AngleRadius
                            {
                                radius = cp.hull[(i + 2) % cp.hull.Count].radius,
                                angle = ar.angle,
                            };
                        }
                        default:
                            return new AngleRadius
                            {
                                radius = ar.radius,
                                angle = ar.angle,
                            };
                    }
                }).ToList();

                return new CylinderPoint
                {
                    hull = hull,
                    position = new Vector3(-cp.position.x, cp.position.y, cp.position.z),
                    quaternion = new Quaternion(cp.quaternion.x, -cp.quaternion.y, -cp.quaternion.z, cp.quaternion.w),
                };
            }).ToList();

            // Offset points are mirrored like raw points, with the same radius swap at indices 1
            // and 3. The difference is that every hull angle is negated here, including the
            // default entries.
            OffsetCylinderPoints = OffsetCylinderPoints.Select(cp =>
            {
                var hull = cp.hull.Select((ar, i) =>
                {
                    switch (i)
                    {
                        case 1: case 3:
                        {
                            // 左右を反転すると hull の左右が入れ替わるので、インデックスを二つずらした半径を使う
                            return new AngleRadius
                            {
                                radius = cp.hull[(i + 2) % cp.hull.Count].radius,
                                angle = -ar.angle,
                            };
                        }
                        default:
                        {
                            return new AngleRadius
                            {
                                radius = ar.radius,
                                angle = -ar.angle,
                            };
                        }
                    }
                }).ToList();

                return new CylinderPoint
                {
                    hull = hull,
                    position = new Vector3(-cp.position.x, cp.position.y, cp.position.z),
                    quaternion = new Quaternion(cp.quaternion.x, -cp.quaternion.y, -cp.quaternion.z, cp.quaternion.w),
                };
            }).ToList();
        }

        /// <summary>
        /// The origin is passed as its local-to-world matrix, together with both point lists and
        /// two fixed arguments.
        /// </summary>
        public UnresolvedMesh GenerateMesh()
        {
            return GeneralizedCylinderUtil.GenerateMesh(
                Origin.GetLocalToWorld(),
                RawCylinderPoints,
                OffsetCylinderPoints,
                1.0f,
                33
            );
        }

        /// <summary>
        /// Unlike GenerateMesh, this passes the Origin transform itself rather than its matrix.
        /// </summary>
        internal GeneralizedCylinder GenerateGeneralizedCylinder()
        {
            return GeneralizedCylinder.Create(Origin, RawCylinderPoints, OffsetCylinderPoints, 1f);
        }

        public ProtobufGuide ToProtobuf()
        {
            // The origin is set in the initializer, and the repeated point fields are then filled
            // by appending each point's own protobuf form in list order.
            var serialized = new ProtobufGuide
            {
                Origin = Origin.ToProtobuf()
            };
            serialized.RawCylinderPoints.AddRange(RawCylinderPoints.Select(x => x.ToProtobuf()));
            serialized.OffsetCylinderPoints.AddRange(OffsetCylinderPoints.Select(x => x.ToProtobuf()));
            return serialized;
        }

        public void FromProtobuf(int schemaVersion, ProtobufGuide serialized)
        {
            // A message without an Origin gets the same legacy origin as a newly constructed
            // Guide. This keeps older data placed the same way as before.
            if (serialized.Origin != null)
            {
                Origin = new Transform();
                Origin.FromProtobuf(schemaVersion, serialized.Origin);
            }
            else
            {
                // 互換性維持のため、ファイルに Origin 属性がなかった場合は Origin 属性にレガシー設定を書き込む
                Origin = GetLegacyGuideOriginTransform();
            }
            // Both lists are replaced with newly built points, each filled through its own
            // FromProtobuf with the same schema version.
            RawCylinderPoints = serialized.RawCylinderPoints.Select(x => { var c = new CylinderPoint(); c.FromProtobuf(schemaVersion, x); return c; }).ToList();
            OffsetCylinderPoints = serialized.OffsetCylinderPoints.Select(x => { var c = new CylinderPoint(); c.FromProtobuf(schemaVersion, x); return c; }).ToList();
        }
    }
}
