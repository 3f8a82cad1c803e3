using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// Points and ConnectedPoints are parallel lists, indexed by point.
    /// </summary>
    internal sealed class CrossSectionInfo
    {
        /// <summary>
        /// BlendShapeの生成に利用する点
        /// </summary>
        List<Vector2> _Points;
        /// <summary>
        /// The getter hands back the list itself, not a copy, so callers share it with this object.
        /// </summary>
        public List<Vector2> Points
        {
            get { return _Points; }
            set { _Points = value; }
        }

        /// <summary>
        /// 各点に対するConnectedPointsのインデックス．
        ///
        /// 例:
        /// index = 0, _ConnectedPoints[index] = 40 なら ConnectedPoints[0] = 40
        /// </summary>
        List<int> _ConnectedPoints;
        public List<int> ConnectedPoints
        {
            get { return _ConnectedPoints; }
            set { _ConnectedPoints = value; }
        }

        /// <summary>
        /// Pointsが閉形式であるか
        /// </summary>
        bool _IsClosed;
        public bool IsClosed
        {
            get { return _IsClosed; }
            set { _IsClosed = value; }
        }

        /// <summary>
        /// UScaleを使い, Uvは 0 から (1 - UOffset) の間で均等になるように分配される
        /// </summary>
        [SerializeField]
        float _UScale;
        public float UScale
        {
            get { return _UScale; }
            set { _UScale = value; }
        }

        /// <summary>
        /// UScaleを使った後に analytical な交点の t で CatmullRomSpline2Calc2 を呼んだときに boundary に存在できるように調整した値
        /// </summary>
        [SerializeField]
        float _UOffset;
        public float UOffset
        {
            get { return _UOffset; }
            set { _UOffset = value; }
        }
    }
}
