/*
 * Holds the settings of a curve through 2D points: the raw control points, the largest number of
 * divisions and the minimum spacing between samples. It does no sampling itself. It only copies
 * and compares these three values and converts them to and from the protobuf Curve message,
 * passing the point arrays through SerializableArrayConversionUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using CyveZo.Common.Algorithm;
using CyveZo.Common.Types.Serializable;

using VRoid = CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// 曲線のうち，hermite曲線を使って複数点を繋いでいるものを扱えるクラス
    /// 
    /// 負荷を減らすまたは精度を上げるパラメータのほかに操作点を扱える。
    /// 
    /// きれいに外向きになるように作るには点の取り方に気を配る必要がある
    /// </summary>
    public sealed class Curve
    : IProtobufConvertibleObject<VRoid.Curve>, IEquatable<Curve>
    {
        /// <summary>
        /// 操作点を保持する配列
        /// </summary>
        public Vector2[] RawControlPoints { get; set; }

        /// <summary>
        /// 曲線の最大分割数
        /// </summary>
        public int MaxDivision { get; set; }

        /// <summary>
        /// 曲線の分割を行うときの点間の距離の最小値
        /// </summary>
        public float MinDistance { get; set; }

        #region IProtobufConvertible

        public VRoid.Curve ToProtobuf()
        {
            var proto = new VRoid.Curve();
            proto.RawControlPoints.AddRange(SerializableArrayConversionUtil.ToVRoid(RawControlPoints));
            proto.MaxDivision = MaxDivision;
            proto.MinDistance = MinDistance;
            return proto;
        }

        public Curve CloneDeep()
        {
            // ToArray copies the point array, and Vector2 is a struct, so the clone's points are
            // independent of this curve's.
            return new Curve
            {
                RawControlPoints = RawControlPoints.ToArray(),
                MaxDivision = MaxDivision,
                MinDistance = MinDistance,
            };
        }

        /// <summary>
        /// Replaces all three fields, including the point array, with the message's values.
        /// </summary>
        public void FromProtobuf(int schemaVersion, VRoid.Curve serialized)
        {
            RawControlPoints = SerializableArrayConversionUtil.ToUnity(serialized.RawControlPoints);
            MaxDivision = serialized.MaxDivision;
            MinDistance = serialized.MinDistance;
        }

        #endregion

        #region IEquatable

        public override int GetHashCode()
        {
            // A constant hash means equal curves always hash alike; every Curve shares one bucket.
            return 0;
        }

        public override bool Equals(object other)
        {
            return Equals(other as Curve);
        }

        public bool Equals(Curve other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            // The cheap checks run first: point count, division count, then spacing within
            // Mathf.Approximately.
            if (RawControlPoints.Length != other.RawControlPoints.Length)
            {
                return false;
            }

            if (MaxDivision != other.MaxDivision)
            {
                return false;
            }

            if (!Mathf.Approximately(MinDistance, other.MinDistance))
            {
                return false;
            }

            var length = RawControlPoints.Length;
            for (var i = 0; i < length; i++)
            {
                // Mathf.Epsilon is the smallest positive float, so only differences whose square
                // underflows to zero pass this test. In practice the points must be equal.
                if ((RawControlPoints[i] - other.RawControlPoints[i]).sqrMagnitude >= Mathf.Epsilon)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
