/*
 * Fits a guide, a tube of rings around a head, to the head's collider and stores it as cylinder
 * points. Generate samples four directions, first on a virtual sphere of the head radius and then
 * straight down. For each sample it casts a ray at the head, pushes the hit out by an offset and
 * blends the radius with the widest top-of-head value. It then levels each ring to one height and
 * writes raw points, adding zero offsets where missing. Finally it places the guide origin at the
 * apex, or relative to a head-top transform taken from a throwaway guide built with default
 * parameters.
 */
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using System;
using System.Linq;
using CyveZo.Common.Types;
using Transform = CyveZo.Common.Types.Transform;
using Object = UnityEngine.Object;

namespace CyveZo.Common.Algorithm
{
    public static class GuideUtil
    {
        /// <summary>
        /// Head data that Generate reads: the radius sizes the sampling, hairOrigin maps
        /// guide-local points into the collider's space, the head centre picks each ray's
        /// direction, and the collider is what rays hit.
        /// </summary>
        public sealed class Reference
        {
            public readonly float headRadius;
            public readonly Matrix4x4 hairOrigin;
            public readonly Vector3 headCenterPosition;
            public readonly ICollider collider;

            public Reference(float headRadius, Matrix4x4 hairOrigin, Vector3 headCenterPosition, ICollider collider)
            {
                this.headRadius = headRadius;
                this.hairOrigin = hairOrigin;
                this.headCenterPosition = headCenterPosition;
                this.collider = collider;
            }
        }

        /// <summary>
        /// Generates a fresh guide from the default parameter set with resetGuideOrigin true and
        /// keeps only its origin, which then sits at that guide's apex. Generate calls this only on
        /// the other branch, so there is no recursion.
        /// </summary>
        private static Transform GetHeadTopTransform(Reference reference)
        {
            var Param     = HairDefaultUtil.GuideParameterSet();
            return Generate(new Guide(), Param, reference, true).Origin;
        }

        #region Guideオブジェクトの生成  
        // デフォルトの髪の単位あたりの長さが大きくなるように変更
        // ガイドの生成処理を変更$2,3
        // おおまかな流れ
        // 形状をいくつかの格子点 guideParameterに変換する。
        // guideParameterは角度３６０ ÷ guideDivision で決まり0番目の格子は正面、
        // guideDivisionを大きくすると、いつ再アタッチされても真正面が変わらない上に、
        // 格子が貫通することが少なくなるが、処理に時間がかかり、いくら大きくしても、40より大きい値にして
        // なる。
        // 具体的な例
        // guideParameter の生成
        // 最も高い長さ等から理想的な 格子点数を設定
        // 上から下(guideDivisionが多い方が上とする)
        // 1.球とガイドの交点にガイドの格子点
        // 2.球自体に格子
        // 3.球の下に 半円+縦 で格子
        // 球と形の交点を返す
        public static Guide Generate(Guide guide, GuideParameterSet Param, Reference reference, bool resetGuideOrigin = false)
        {
            // キャッシュ
            float HeadRadius               = reference.headRadius;
            Matrix4x4 HairOrigin           = reference.hairOrigin;
            Vector3 HeadCenterPosition     = reference.headCenterPosition;
            ICollider collider             = reference.collider;
            // Brings hit positions back into the hair-origin frame.
            Matrix4x4 HairOriginInv        = HairOrigin.inverse;
            // 一つの円に必要な格子点数é
            int guideDivision = Mathf.Max((int)Mathf.Pow(Param.Height / HeadRadius * 6, 0.8f), 6);
            // 格子z(おおよその値)
            float guideZ = Mathf.Max(HeadRadius * 2, Param.Height);
            // guideDivisionで guideZを分ける時
            // 1つ格子の 距離
            float distanceY = (guideZ + Mathf.PI * HeadRadius / 2 - HeadRadius) / guideDivision;
            // 以下をガイドにする 必ず4で割れる値でなければいけなく、
            // 大きくなるほど Fitが荒くなる(角を検出できないので)　
            // Guideの径(guideは半径)
            var guideHorizontal = 4;
            // ガイドの格子点群 両矧_頭形寸法測定
            var guideParameter = new System.Collections.Generic.List<System.Collections.Generic.List<Vector2>>();
            // Row count is (Height / HeadRadius · 6)^0.8, at least 6; e.g. Height 0.3 and radius
            // 0.1 give 18^0.8 ≈ 10.1, so 10 rows. distanceY splits into those rows a path of a
            // quarter arc of the head (π·r/2) plus a straight drop of guideZ − r. The four
            // directions theta are 90° apart.
            for (int theta = 0; theta < guideHorizontal; theta++)
            {
                var point = new System.Collections.Generic.List<Vector2>();
                // 少し大きい値で初期化
                // 既に格子点が入っているか固定する値
                float z0 = 0;
                // z0 keeps the largest radius found on the head top in this direction, and lower
                // rows are blended toward it.
                for (int i = 0; i < guideDivision; i++)
                {
                    // Z0が頭と同じ半径になってしまわないように調整
                    float virtualPimaN1 = Mathf.PI * HeadRadius / (2 * (guideZ - HeadRadius + Mathf.PI * HeadRadius / 2)) * guideDivision;
                    // 仮想の球面上の点と実際の点の距離差を求める
                    float virtualZ = i <= virtualPimaN1 ? HeadRadius * Mathf.Sqrt(1 - Mathf.Pow(Mathf.Cos(i / virtualPimaN1 * Mathf.PI / 2), 2)) : HeadRadius;
                    // virtualPimaN1 is the number of rows on the quarter arc. Rows up to it lie on
                    // a sphere of the head radius, at angle φ = i / N1 · 90° with radius r·sin φ
                    // and drop r·(1 − cos φ). Later rows keep radius r and drop by arc length
                    // minus (π/2 − 1)·r. At i = N1, i·distanceY is π·r/2, so both formulas give
                    // drop r and the path joins smoothly.
                    float virtualY = i <= virtualPimaN1 ? HeadRadius * (1 - Mathf.Cos(i / virtualPimaN1 * Mathf.PI / 2)) : i * distanceY - (Mathf.PI / 2 - 1) * HeadRadius;
                    // Directions 0 to 3 become 0°, 90°, 180° and 270°; each sample is rotated
                    // about up, with local z negative outward.
                    float theta2Degree = (float) theta / (float) guideHorizontal * 360;
                    // point0と同じ経度の頭の上部のGuideの位置
                    Vector3 GuidePoint1 = HairOrigin.MultiplyPoint(Quaternion.AngleAxis(theta2Degree, Vector3.up) * new Vector3(0, -virtualY, -virtualZ));
                    // 朿R点と同じ経度の頭の中心とGuideの位置を結んだベクトル
                    var dir1 = GuidePoint1.y > HeadCenterPosition.y ? HeadCenterPosition - GuidePoint1 : new Vector3(HeadCenterPosition.x, GuidePoint1.y, HeadCenterPosition.z) - GuidePoint1;
                    // 頭にぶつかったらそこを先端にする 尻は点を求めるだけなので0起点で良い
                    // Middle点
                    if (collider.Raycast(GuidePoint1, dir1, out var position, out var normal, out var _, dir1.magnitude))
                    {
                        // Above the head centre the ray aims at the centre; below it, it aims
                        // horizontally at the vertical line through the centre. Either way it runs
                        // only as far as that target. The hit is pushed out by Param.Offset along
                        // the surface normal above the centre, or straight back along the ray
                        // below it.
                        Vector3 CenterPos = position + Param.Offset * (GuidePoint1.y > HeadCenterPosition.y ? normal.normalized : -dir1.normalized);
                        // Undoing the hair origin and this direction's rotation makes -z and -y
                        // the radius and drop again.
                        var local = Quaternion.AngleAxis(-theta2Degree, Vector3.up) * HairOriginInv.MultiplyPoint(CenterPos);
                        // zを外に行くほどマイナスになるようにした
                        virtualZ = -local.z;
                        virtualY = -local.y;
                        // 頭の上でめり込んでいる場合、一番上に持っていく
                        if (GuidePoint1.y > HeadCenterPosition.y)
                        {
                            // On the head top the hit radius is kept as is and only raises z0.
                            if (virtualZ > z0) z0 = virtualZ;
                        }
                        // 初めてのところ。
                        else if (theta == 0 || theta == 2)
                        {
                            // The front and back directions (0° and 180°) blend z0 with the hit by
                            // FrontFitness, and the sides use SideFitness. Fitness 0 keeps z0 and
                            // 1 follows the head; e.g. z0 0.12, hit 0.08 and fitness 0.5 give
                            // 0.10.
                            virtualZ = (1 - Param.FrontFitness) * z0 + Param.FrontFitness * virtualZ;
                        }
                        // あと残りのところ
                        else
                        {
                            virtualZ = (1 - Param.SideFitness) * z0 + Param.SideFitness * virtualZ;
                        }                        
                    }
                    else
                    {
                        // With no hit the drop stays virtual, and the radius repeats the previous
                        // row's, or stays virtual on the first row.
                        if (point.Count > 0)
                        {
                            // 最古の値を代入
                            virtualZ = point.Last().x;
                        }
                    }
                    if (i == 0)
                    {
                        // Row 0 always has radius 0, so the guide closes to a point at the top.
                        virtualZ = 0;
                    }
                    point.Add(new Vector2(virtualZ, virtualY));
                }
                guideParameter.Add(point);
            }
            
            // ロープ状のようなめり込み方をしてしまった場合、平均化で一点にする
            // めり込み回避
            for (int i = 0; i < guideDivision; i++)
            {
                // Each row's drop is averaged over the four directions and given to all of them,
                // making every row a flat ring at one height to fit a CylinderPoint's single
                // position.
                float point0 = 0;
                for (var n = 0; n < guideHorizontal; n++)
                {
                    point0 += guideParameter[n][i].y;
                }
                point0 /= guideHorizontal;
                for (var n = 0; n < guideHorizontal; n++)
                {
                    guideParameter[n][i] = new Vector2(guideParameter[n][i].x, point0);
                }
            }
            #endregion


            // CylinderPointに変換
            guide.RawCylinderPoints.Clear();
            // Existing raw points are replaced by one CylinderPoint per row on the local y axis,
            // at minus the row's drop.
            for (int i = 0; i < guideDivision; i++)
            {
                var angleRadii = new System.Collections.Generic.List<AngleRadius>();
                for (var n = 0; n < guideParameter.Count; n++)
                {
                    // Hull angles are 0, 90, 180 and 270, and each takes the radius sampled two
                    // directions away, so angle 0 gets the 180° sample.
                    angleRadii.Add(new AngleRadius
                    {
                        angle = n * 360f / guideParameter.Count,
                        radius = guideParameter[(n + 2) % guideParameter.Count][i].x
                    });
                }
                guide.RawCylinderPoints.Add(new CylinderPoint
                {
                    position = new Vector3(0, -guideParameter[0][i].y, 0),
                    quaternion = Quaternion.identity,
                    hull = angleRadii,
                });
                // Offsets are appended only for rows that lack one, with zero position and radii,
                // so existing offsets are kept even if the row count shrinks.
                if (guide.OffsetCylinderPoints.Count < guide.RawCylinderPoints.Count)
                {
                    guide.OffsetCylinderPoints.Add(new CylinderPoint
                    {
                        position = Vector3.zero,
                        quaternion = Quaternion.identity,
                        hull = angleRadii.Select(c => new AngleRadius { angle = 0, radius = 0 }).ToList(),
                    });
                }
            }

            if (resetGuideOrigin)
            {
                // ガイドの原点を頂点0に変更する
                // 1 頂点0 と 0.0 の差分を求める
                // 2 差分分のOriginを作る
                // 3 差分-頂点0
                // 4 ガイドを回転
                // resetは リセットした時だけ
                Vector3 apex = guide.RawCylinderPoints[0].position;
                // Every raw point is shifted so the apex (row 0) sits at the local origin, and the
                // origin's position moves by the apex without rotation or scaling.
                Matrix4x4 m = Matrix4x4.Translate(-apex);
                for (int i = 0; i < guide.RawCylinderPoints.Count; i++)
                {
                    var p = guide.RawCylinderPoints[i];
                    guide.RawCylinderPoints[i] = new CylinderPoint
                    {
                        position = m.MultiplyPoint(p.position),
                        quaternion = p.quaternion,
                        hull = p.hull,
                    };
                }
                guide.Origin = new Transform(
                    guide.Origin.Position + apex,
                    guide.Origin.Rotation,
                    guide.Origin.Scale
                );
            }
            else
            {
                var originTrans = guide.Origin.GetLocalToWorld();
                var legacyTrans = Guide.GetLegacyGuideOriginTransform().GetLocalToWorld();
                var headTrans = GetHeadTopTransform(reference).GetLocalToWorld();

                // Raw points are multiplied by the legacy origin matrix times the inverse of the
                // head-top matrix.
                var trans = legacyTrans * headTrans.inverse;
                for (int i = 0; i < guide.RawCylinderPoints.Count; i++)
                {
                    var p = guide.RawCylinderPoints[i];
                    guide.RawCylinderPoints[i] = new CylinderPoint
                    {
                        position = trans.MultiplyPoint(p.position),
                        quaternion = p.quaternion,
                        hull = p.hull,
                    };
                }

                // originTrans came from guide.Origin, which is not reassigned before this, so its
                // inverse cancels guide.Origin's matrix and the decomposition yields the head-top
                // transform's TRS.
                MatrixUtil.DecomposeTRS(headTrans * originTrans.inverse * guide.Origin.GetLocalToWorld(),
                    out Vector3 position, out Quaternion rotation, out Vector3 scale);
                // Each part of the origin is replaced only when its Reset flag is set.
                guide.Origin = new Transform(
                    Param.ResetPosition ? position : guide.Origin.Position,
                    Param.ResetRotate ? rotation : guide.Origin.Rotation,
                    Param.ResetScale ? scale : guide.Origin.Scale);
            }
            // ガイドの原点を頂頂0に変更する
            // 1 頂点0 と 0.0 の差分を求める
            // 2 差分分のOriginを作る
            // 3 差分-頂点0
            // 4 ガイドを回転
            // RESET時はガイドの頭頂部はリセットしない
            Param.ResetPosition = false;
            // With the line above, clears the reset flags on Param after use, so a later call with
            // the same set keeps the origin unless a flag is set again.
            Param.ResetRotate = false;
            Param.ResetScale = false;
            return guide;
        }
    }
}
