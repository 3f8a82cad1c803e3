/*
 * Turns the raw pointer events of one stroke into a list of brush points. Events go into a shared
 * interpolator through AddPointerEvent and Finish. Convert then has the interpolator resample them
 * at a spacing chosen per event by a callback, and builds each point with the subclass's
 * ConvertPoint. In UV space, spacing and radius are in edit-texture pixels. In World space, both
 * are rescaled texel by texel from the generated UV-to-world map. Mirroring appends a mirrored
 * copy of each point, and the same list instance is returned every time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush2d
{
    public abstract class Point2dEventConverterBase<StrokeParamType, PointType> : IEventConverter<TargetData, StrokeParamType, PointType>
        where StrokeParamType : struct, IPoint2dStrokeParam
        where PointType : struct, IPoint2dRendererPoint<PointType>
    {
        /// <summary>
        /// Accumulates every event passed to AddPointerEvent; Convert reads from it each time it is
        /// called.
        /// </summary>
        private readonly PointerEventInterpolator pointerEventInterpolator;
        /// <summary>
        /// Reused output buffer, preallocated for 1000 points; it is cleared and refilled by each
        /// Convert, so a caller holding the returned list sees its contents replaced on the next
        /// call.
        /// </summary>
        private readonly List<PointType> result;
        /// <summary>
        /// Fixed at construction; it selects which branch of Convert computes spacing and radius.
        /// </summary>
        private readonly SizeSpace sizeSpace;

        public Point2dEventConverterBase(SizeSpace sizeSpace)
        {
            pointerEventInterpolator = new PointerEventInterpolator();
            result = new List<PointType>(1000);
            this.sizeSpace = sizeSpace;
        }

        public void AddPointerEvent(TargetData context, PointerEvent pointerEvent)
        {
            pointerEventInterpolator.AddPointerEvent(pointerEvent);
        }

        public void Finish()
        {
            pointerEventInterpolator.Finish();
        }

        public List<PointType> Convert(TargetData context, StrokeParamType param)
        {
            // Clearing first keeps points from an earlier Convert out of this result.
            result.Clear();

            switch (sizeSpace)
            {
                case SizeSpace.UV:
                {
                    // Spacing between stamps as a fraction of the radius, for example Radius 10
                    // and IntervalRatio 0.25 give 2.5 pixels, or 1.25 at pressure 0.5 when
                    // DynamicRadius is set.
                    var baseInterval = param.IntervalRatio * param.Radius;

                    var intervalGetterDelegate =
                        param.DynamicRadius ? (PointerEventInterpolator.IntervalGetterDelegate)(pointerEvent => baseInterval * pointerEvent.pressure) : pointerEvent => baseInterval;

                    var interpolatedPointerEvents = pointerEventInterpolator.Convert(intervalGetterDelegate);

                    // The radius is scaled by the same pressure as the spacing, so the overlap
                    // between stamps stays the same as pressure changes.
                    if (param.DynamicRadius)
                    {
                        foreach (var pointerEvent in interpolatedPointerEvents)
                        {
                            result.Add(ConvertPoint(param, pointerEvent, param.Radius * pointerEvent.pressure));
                        }
                    }
                    else
                    {
                        foreach (var pointerEvent in interpolatedPointerEvents)
                        {
                            result.Add(ConvertPoint(param, pointerEvent, param.Radius));
                        }
                    }

                    break;
                }
                case SizeSpace.World:
                {
                    var info3dGenerated = context.Info3dGenerated;
                    var info3dSpecified = context.info3dSpecified;

                    // If either 3D info object is null, no points are produced; the result stays
                    // empty and mirroring adds nothing.
                    if (info3dGenerated != null && info3dSpecified != null)
                    {
                        var baseInterval = param.IntervalRatio * param.Radius;
                        var editTextureSize = info3dSpecified.editTextureSize;
                        var uvPixelArea = (float)editTextureSize.NumPixels;

                        var uvWorldMap = info3dGenerated.UvWorldMap;

                        // Converts the brush radius using mesh area per used texel, for example
                        // meshArea 4, uvUsageRatio 0.5 and a 1024 by 1024 texture give sqrt(8 /
                        // 1048576) ≈ 0.00276, so Radius 10 becomes about 0.0276.
                        var worldRadius = param.Radius * Mathf.Sqrt(info3dGenerated.meshArea / info3dGenerated.uvUsageRatio / uvPixelArea);

                        // Samples the texel under the event, clamped so positions off the texture
                        // use the nearest edge texel. Texels with no face fall back to the
                        // unscaled baseInterval with no pressure. Other texels divide the world
                        // spacing by that texel's normalised world/UV ratio and multiply by
                        // pressure.
                        float DynamicIntervalGetter(PointerEvent pointerEvent)
                        {
                            var pos = pointerEvent.position;

                            var x = Mathf.Clamp(Mathf.FloorToInt(pos.x), 0, editTextureSize.x - 1);
                            var y = Mathf.Clamp(Mathf.FloorToInt(pos.y), 0, editTextureSize.y - 1);
                            // The map is row-major, edit-texture width wide.
                            var uvWorldElement = uvWorldMap[y * editTextureSize.x + x];

                            if (uvWorldElement.faceId == Brush3d.UvWorldElement.faceIdNull)
                            {
                                return baseInterval;
                            }
                            return worldRadius * param.IntervalRatio / Mathf.Sqrt(uvWorldElement.worldUvRatio / uvPixelArea) * pointerEvent.pressure;
                        }

                        // Same lookup as the dynamic getter, without the pressure factor.
                        float StaticIntervalGetter(PointerEvent pointerEvent)
                        {
                            var pos = pointerEvent.position;

                            var x = Mathf.Clamp(Mathf.FloorToInt(pos.x), 0, editTextureSize.x - 1);
                            var y = Mathf.Clamp(Mathf.FloorToInt(pos.y), 0, editTextureSize.y - 1);
                            var uvWorldElement = uvWorldMap[y * editTextureSize.x + x];

                            if (uvWorldElement.faceId == Brush3d.UvWorldElement.faceIdNull)
                            {
                                return baseInterval;
                            }
                            return worldRadius * param.IntervalRatio / Mathf.Sqrt(uvWorldElement.worldUvRatio / uvPixelArea);
                        }

                        var intervalGetterDelegate =
                            param.DynamicRadius ? (PointerEventInterpolator.IntervalGetterDelegate)DynamicIntervalGetter : StaticIntervalGetter;

                        var interpolatedPointerEvents = pointerEventInterpolator.Convert(intervalGetterDelegate);

                        foreach (var pointerEvent in interpolatedPointerEvents)
                        {
                            var pos = pointerEvent.position;

                            var x = Mathf.Clamp(Mathf.FloorToInt(pos.x), 0, editTextureSize.x - 1);
                            var y = Mathf.Clamp(Mathf.FloorToInt(pos.y), 0, editTextureSize.y - 1);
                            var uvWorldElement = uvWorldMap[y * editTextureSize.x + x];

                            // A texel with no face uses a factor of 1, so the radius there is
                            // worldRadius itself; other texels use the same factor that the
                            // interval getters apply.
                            var uvWorldRatio = uvWorldElement.faceId == Brush3d.UvWorldElement.faceIdNull ? 1f : 1f / Mathf.Sqrt(uvWorldElement.worldUvRatio / uvPixelArea);

                            if (param.DynamicRadius)
                            {
                                result.Add(ConvertPoint(param, pointerEvent, worldRadius * uvWorldRatio * pointerEvent.pressure));
                            }
                            else
                            {
                                result.Add(ConvertPoint(param, pointerEvent, worldRadius * uvWorldRatio));
                            }
                        }
                    }

                    break;
                }

                default:
                    // Any enum value other than UV and World ends here instead of returning an
                    // empty list.
                    throw new InvalidOperationException(string.Format("Unknown SizeSpace: {0}", sizeSpace));
            }

            if (param.IsMirroring)
            {
                Mirror(context.bitmapSize, result);
            }

            return result;
        }

        /// <summary>
        /// Reads the count before the loop, so only the original points are mirrored and the copies
        /// are not mirrored again; for example, 3 points become 6, with entries 3 to 5 mirroring
        /// entries 0 to 2.
        /// </summary>
        private static void Mirror(TiledBitmap.BitmapSize bitmapSize, List<PointType> points)
        {
            var count = points.Count;
            for (var i = 0; i < count; ++i)
            {
                points.Add(points[i].GetMirrored(bitmapSize));
            }
        }

        /// <summary>
        /// Receives a radius that already includes pressure and size-space scaling; subclasses only
        /// pack it with the event into their point type.
        /// </summary>
        protected abstract PointType ConvertPoint(StrokeParamType param, PointerEvent pointerEvent, float radius);
    }
}
