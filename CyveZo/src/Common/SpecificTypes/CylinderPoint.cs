/*
 * Describes a cylinder section as a center position, an orientation, and a hull of
 * angle-and-radius spokes around the cylinder's local up axis. World positions and directions of
 * the spokes are built by composing, from right to left, a rotation about up by the spoke angle,
 * the cylinder quaternion, and a rotation that carries up onto a supplied direction.
 * MoveHullPosition edits one spoke and can mirror it onto its partner. The two static methods add
 * an offset to a raw point or recover the offset from an offsetted one, and the class also
 * converts to and from protobuf.
 */
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types.Serializable;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class CylinderPoint : IProtobufConvertibleObject<Protobuf.Specifics.CylinderPoint>
    {
        public Vector3 position;
        public Quaternion quaternion;
        public System.Collections.Generic.List<AngleRadius> hull;

        public CylinderPoint()
        {
        }

        public Protobuf.Specifics.CylinderPoint ToProtobuf()
        {
            var protobuf = new Protobuf.Specifics.CylinderPoint
            {
                Position = position.ToVRoid(),
                Quaternion = quaternion.ToVRoid()
            };
            // hull must be non-null here; each entry is converted by its own ToProtobuf, in list
            // order.
            protobuf.Hull.AddRange(hull.Select(x => x.ToProtobuf()));
            return protobuf;
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.CylinderPoint serialized)
        {
            position = serialized.Position.ToUnity();
            quaternion = serialized.Quaternion.ToUnity();
            // The hull list is rebuilt from the serialized entries and replaces any previous list.
            hull = serialized.Hull.Select(x => {
                var x2 = new AngleRadius();
                x2.FromProtobuf(schemaVersion, x);
                return x2;
            }).ToList();
        }

        /// <summary>
        /// Example with position zero, dir equal to up and an identity quaternion: angle 90 and
        /// radius 1 turn (0,0,-1) into (-1,0,0). The position is added after all rotations, so
        /// neither dir nor quaternion rotates it.
        /// </summary>
        public Vector3 AngleRadiusInWorld(Vector3 dir, AngleRadius ar)
        {
            return position //--原点からのシリンダ座標
                   + Quaternion.FromToRotation(Vector3.up, dir) //--最後にhairを生成した方向
                   * quaternion //--原点からのシリンダの向き
                   * Quaternion.AngleAxis(ar.angle, Vector3.up) //--円盤の角度回転
                   * new Vector3(0, 0, -ar.radius);  //--手より出す
        }

        /// <summary>
        /// index must be within the hull list, or the indexer throws.
        /// </summary>
        public Vector3 AngleRadiusInWorld(Vector3 dir, int index)
        {
            return AngleRadiusInWorld(dir, hull[index]);
        }

        /// <summary>
        /// Uses the same chain as AngleRadiusInWorld but with radius 1 and no position, then
        /// normalizes, giving the unit outward direction of the spoke at index.
        /// </summary>
        public Vector3 GetDirection(Vector3 dir, int index)
        {
            return (Quaternion.FromToRotation(Vector3.up, dir)
                    * quaternion
                    * Quaternion.AngleAxis(hull[index].angle, Vector3.up)
                    * new Vector3(0, 0, -1)
                ).normalized;
        }

        public Vector3 GetPlaneNormal(Vector3 dir, int index)
        {
            // The cross product is not normalized, and it is zero when dir and the spoke direction
            // are parallel.
            var direction = GetDirection(dir, index);
            return Vector3.Cross(dir, direction);
        }

        public CylinderPoint MoveHullPosition(Vector3 dir, int index, Vector3 newHullPosition, bool isMirrored)
        {
            // Only the horizontal part of the new position sets the radius. Its y becomes the new
            // cylinder height, and the x and z of the cylinder position are set to zero.
            var hullPositionXZ = new Vector3(newHullPosition.x, 0f, newHullPosition.z);
            var cylinderPoint = new CylinderPoint()
            {
                position = new Vector3(0, newHullPosition.y, 0),
                quaternion = quaternion,
                hull = hull.ToList()
            };
            // The new radius is the projection of the horizontal position onto this spoke
            // direction, and the angle stays the same. For example, direction (0,0,-1) with
            // newHullPosition (0.3, 2, -0.5) gives radius 0.5 and position (0, 2, 0).
            var direction = (
                Quaternion.FromToRotation(Vector3.up, dir)
                * quaternion
                * Quaternion.AngleAxis(hull[index].angle, Vector3.up)
                * new Vector3(0, 0, -1)
            );
            cylinderPoint.hull[index] = new AngleRadius()
            {
                angle = hull[index].angle,
                radius = Vector3.Dot(direction, hullPositionXZ)
            };

            // Mirroring pairs spoke 0 with spoke 2 and spoke 1 with spoke 3, copying the new
            // radius to the partner while keeping the partner's angle. This needs at least four
            // hull entries, and any other index updates no partner.
            if (isMirrored)
            {
                if (index == 0 )
                {
                    cylinderPoint.hull[2] = new AngleRadius()
                    {
                        angle = hull[2].angle,
                        radius = cylinderPoint.hull[0].radius,
                    };
                } else if (index == 1)
                {
                    cylinderPoint.hull[3] = new AngleRadius()
                    {
                        angle = hull[3].angle,
                        radius = cylinderPoint.hull[1].radius,
                    };
                } else if (index == 2) {
                    cylinderPoint.hull[0] = new AngleRadius()
                    {
                        angle = hull[0].angle,
                        radius = cylinderPoint.hull[2].radius,
                    };
                } else if (index == 3) {
                    cylinderPoint.hull[1] = new AngleRadius()
                    {
                        angle = hull[1].angle,
                        radius = cylinderPoint.hull[3].radius,
                    };
                }
            }

            return cylinderPoint;
        }

        public System.Collections.Generic.List<Vector3> HullInWorld(Vector3 dir)
        {
            var ret = new System.Collections.Generic.List<Vector3>();
            // Produces one world point per hull entry, in hull order.
            foreach (var h in hull)
            {
                ret.Add(AngleRadiusInWorld(dir, h));
            }
            return ret;
        }

        public CylinderPoint CloneDeeply()
        {
            var ret = new CylinderPoint();
            ret.position = position;
            ret.quaternion = quaternion;
            // A new list is made so that adding, removing or replacing entries in the clone's hull
            // leaves this instance's list unchanged.
            ret.hull = new System.Collections.Generic.List<AngleRadius>(hull);
            return ret;
        }

        //  rawとoffsetからoffsettedを作る
        public static CylinderPoint GetOffsettedCylinderPoint(CylinderPoint raw, CylinderPoint offset, int cylinderIndex)
        {
            // Position is summed (the 1.0f factor leaves it unchanged), and the quaternion comes
            // from raw only. Zip pairs hull entries by index and stops at the shorter list. Angles
            // add, and radii add except at cylinder index 0, where every radius is 0. Example: raw
            // (30, 0.1) and offset (5, 0.02) give (35, 0.12), or (35, 0) when cylinderIndex is 0.
            var cp = new CylinderPoint();
            cp.position = raw.position + 1.0f * offset.position;
            cp.quaternion = raw.quaternion;
            cp.hull = raw.hull.Zip(offset.hull, (arg1, arg2) => new AngleRadius()
            {
                angle = arg1.angle + arg2.angle,
                radius = cylinderIndex == 0 ? 0.0f : arg1.radius + arg2.radius
            }).ToList();
            return cp;
        }

        public static CylinderPoint GetCylinderPointOffset(CylinderPoint offsetted, CylinderPoint raw)
        {
            // Subtracts raw from offsetted entry by entry, so for a nonzero cylinder index, adding
            // the result back with GetOffsettedCylinderPoint restores offsetted's position and
            // hull. The quaternion is taken from offsetted rather than differenced, and Zip again
            // stops at the shorter hull.
            var cp = new CylinderPoint();
            cp.position = (offsetted.position - raw.position) / 1.0f;
            cp.quaternion = offsetted.quaternion;
            cp.hull = offsetted.hull.Zip(raw.hull, (arg1, arg2) => new AngleRadius()
            {
                angle = arg1.angle - arg2.angle,
                radius = arg1.radius - arg2.radius
            }).ToList();
            return cp;
        }
    }
}
