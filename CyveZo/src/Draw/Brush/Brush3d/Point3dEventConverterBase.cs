/*
 * Turns a stroke's screen-space pointer events into brush points on a 3D surface. AddPointerEvent
 * feeds a screen-space interpolator; Convert reads that interpolator's events using a constant
 * spacing value, then unprojects each event through the target's projection map. The resulting 3D
 * events go to a second interpolator, which spaces them by brush size, and each spaced event and
 * its radius go to the subclass's ConvertPoint. In UV size space, radius and spacing are computed
 * per event from the surface's world-to-UV ratio; in World size space, they are computed once per
 * stroke from mesh area. With mirroring on, a mirrored copy of every point is appended.
 */
using System.Collections.Generic;
using CyveZo.Common;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush3d
{
    public abstract class Point3dEventConverterBase<StrokeParamType,PointType>:IEventConverter<TargetData,StrokeParamType,PointType>
        where StrokeParamType:struct,IPoint3dStrokeParam
        where PointType:struct,IPoint3dRendererPoint<PointType>
    {
        /// <summary>
        /// Fixed at construction; it selects the UV or World branch of Convert, and any other value
        /// makes Convert throw.
        /// </summary>
        readonly SizeSpace sizeSpace;
        // pressure と可変半径に未対応
        readonly PointerEventInterpolator pointerEventInterpolator;
        // 可変半径に対応したInterpolator
        readonly PointerEvent3dInterpolator pointerEvent3dInterpolator;
        /// <summary>
        /// Scratch list of successfully unprojected events, cleared and refilled by each Convert.
        /// </summary>
        readonly List<PointerEvent3d> unprojectedPoints;
        /// <summary>
        /// The list Convert returns; the same instance is cleared at the start of every call, so a
        /// caller must copy its contents before calling Convert again.
        /// </summary>
        readonly List<PointType> result;

        public Point3dEventConverterBase(SizeSpace sizeSpace)
        {
            this.sizeSpace = sizeSpace;
            pointerEventInterpolator = new PointerEventInterpolator();
            pointerEvent3dInterpolator = new PointerEvent3dInterpolator();
            unprojectedPoints = new List<PointerEvent3d>();
            result=new List<PointType>(1000);
        }

        /// <summary>
        /// The context argument is not used; events only go into the screen-space interpolator and
        /// are read on a later Convert.
        /// </summary>
        public void AddPointerEvent(TargetData context,PointerEvent pointerEvent)
        {
            pointerEventInterpolator.AddPointerEvent(pointerEvent);
        }
        public void Finish()
        {
            pointerEventInterpolator.Finish();
        }
        /// <summary>
        /// Without both 3D infos on the target, it returns the empty list before reading any events
        /// from the screen-space interpolator.
        /// </summary>
        public List<PointType> Convert(TargetData context,StrokeParamType param)
        {
            result.Clear();
            unprojectedPoints.Clear();

            var info3dGenerated = context.Info3dGenerated;
            var info3dSpecified = context.info3dSpecified;

            if(info3dGenerated==null||info3dSpecified==null)
            {
                return result;
            }

            // Every screen event gets the same spacing value of 0.5, whatever the event.
            PointerEventInterpolator.IntervalGetterDelegate pointerEventIntervalGetter= pointerEvent =>
            {
                return 0.5f;
            };
            var points = pointerEventInterpolator.Convert(pointerEventIntervalGetter);
            foreach (var pointerEvent in points)
            {
                PointerEvent3d pointerEvent3d;
                // Events the unprojection rejects are dropped silently, so the 3D interpolator
                // joins the surviving neighbours directly.
                bool isSuccessUnproject =
                    UnprojectUtil.Unproject
                    (
                     info3dGenerated.ViewportSize,
                     info3dGenerated.ProjWorldMap,
                     pointerEvent,
                     out pointerEvent3d
                    );
                
                if(isSuccessUnproject)
                {
                    unprojectedPoints.Add(pointerEvent3d);
                }
            }

            // The 3D interpolator keeps its events and its position between calls, so it only
            // emits points for segments it has not already processed.
            foreach (var pointerEvent3d in unprojectedPoints)
            {
                pointerEvent3dInterpolator.AddPointerEvent(pointerEvent3d);
            }

            // Pixel count of the edit texture; for example, 1024×1024 gives 1,048,576.
            float uvPixelArea=info3dSpecified.editTextureSize.NumPixels;
            switch (sizeSpace)
            {
                // Scale is taken per event: radius = Radius × sqrt(worldUvRatio / uvPixelArea).
                // For example, Radius 10, worldUvRatio 4 and 1,048,576 pixels give 10 × 2/1024 ≈
                // 0.0195. The spacing uses the same formula times IntervalRatio, and pressure
                // multiplies both when DynamicRadius is set.
                case SizeSpace.UV:
                    {
                        PointerEvent3dInterpolator.IntervalGetterDelegate intervalGetter;

                        if(param.DynamicRadius)
                        {
                            intervalGetter= pointerEvent3d =>
                            {
                                // brushSize は直径として機能しているが、 intervalGetter の戻り値は半径として機能する
                                return param.Radius * UnityEngine.Mathf.Sqrt(pointerEvent3d.worldUvRatio / uvPixelArea) * param.IntervalRatio * pointerEvent3d.pressure;
                            };
                        }
                        else
                        {
                            intervalGetter= pointerEvent3d =>
                            {
                                // brushSize は直径として機能しているが、 intervalGetter の戻り値は半径として機能する
                                return param.Radius * UnityEngine.Mathf.Sqrt(pointerEvent3d.worldUvRatio / uvPixelArea) * param.IntervalRatio;
                            };
                        }

                        // The interpolator invokes the spacing callback with its last emitted
                        // point or the segment start, so spacing follows the local surface scale.
                        var interporatedPointerEvents = pointerEvent3dInterpolator.Convert(intervalGetter);

                        if(param.DynamicRadius)
                        {
                            foreach (var pointerEvent3d in interporatedPointerEvents)
                            {
                                // brushSize は半径として機能する
                                result.Add
                                (
                                 ConvertPoint(param,pointerEvent3d,param.Radius * UnityEngine.Mathf.Sqrt(pointerEvent3d.worldUvRatio / uvPixelArea) * pointerEvent3d.pressure)
                                );
                            }
                        }
                        else
                        {
                            foreach (var pointerEvent3d in interporatedPointerEvents)
                            {
                                // brushSize は半径として機能する
                                result.Add
                                (
                                 ConvertPoint(param,pointerEvent3d,param.Radius * UnityEngine.Mathf.Sqrt(pointerEvent3d.worldUvRatio / uvPixelArea))
                                );
                            }
                        }
                    }
                    break;
                // One scale for the whole stroke, taken from the mesh's area per unit of used UV.
                case SizeSpace.World:
                    {
                        // わざとmeshArea*meshAreaにして四次元空間を三次元空間で表現するのを試した
                        //   負担は軽かったが、形があまり気持ちよくならなかったので却下した
                        // Viewportサイズに関しては、拡大率に関しては、ViewportCameraに左右されるし、
                        // 画面解像度を変更したとき線の太さが変わらないようにすると、
                        // 拡大率を変えたら線の太さが改悪されるので却下した

                        // 1.0f は UV が面を覆っていなかったパターンが多かったので、
                        // UVが覆われていない場合も仮定して meshArea をuvUsageRatioで除算した

                        float perUvAreaSize=info3dGenerated.meshArea/info3dGenerated.uvUsageRatio;
                        // For example, meshArea 2 and uvUsageRatio 0.5 give 4; with Radius 10 and
                        // 1,048,576 pixels, brushSize = 10 × sqrt(4/1,048,576) ≈ 0.0195.
                        float brushSize=param.Radius * UnityEngine.Mathf.Sqrt(perUvAreaSize / uvPixelArea);

                        // Spacing between points; with DynamicRadius, both the spacing and the
                        // radius are scaled by each event's pressure.
                        float baseInterval= param.IntervalRatio * brushSize;

                        PointerEvent3dInterpolator.IntervalGetterDelegate intervalGetter;

                        if(param.DynamicRadius)
                        {
                            intervalGetter= pointerEvent3d =>
                            {
                                // brushSize は直径として機能しているが、 intervalGetter の戻り値は半径として機能する
                                return baseInterval * pointerEvent3d.pressure;
                            };
                        }
                        else
                        {
                            intervalGetter= poniterEvent3d =>
                            {
                                // brushSize は直径として機能しているが、 intervalGetter の戻り値は半径として機能する
                                return baseInterval;
                            };
                        }

                        var interporatedPointerEvents = pointerEvent3dInterpolator.Convert(intervalGetter);

                        if(param.DynamicRadius)
                        {
                            foreach (var pointerEvent3d in interporatedPointerEvents)
                            {
                                // brushSize は半径として機能する
                                result.Add
                                (
                                 ConvertPoint(param,pointerEvent3d,brushSize * pointerEvent3d.pressure)
                                );
                            }
                        }
                        else
                        {
                            foreach (var pointerEvent3d in interporatedPointerEvents)
                            {
                                // brushSize は半径として機能する
                                result.Add
                                (
                                 ConvertPoint(param,pointerEvent3d,brushSize)
                                );
                            }
                        }
                    }
                    break;
                default:
                    throw new System.InvalidOperationException($"Unknown SizeSpace: {sizeSpace}");
            }

            // Mirroring runs after all points are built, so the returned list holds every original
            // point followed by the mirrored copies.
            if (param.IsMirroring)
            {
                Mirror(result);
            }
            return result;
        }

        /// <summary>
        /// Builds the subclass's point from one spaced 3D event and the radius computed in Convert.
        /// </summary>
        protected abstract PointType ConvertPoint(StrokeParamType param,PointerEvent3d pointerEvent,float radius);

        /// <summary>
        /// The count is read first so only the original points are mirrored; the list doubles in
        /// length, so 3 points become 6.
        /// </summary>
        static void Mirror(List<PointType> points)
        {
            int count=points.Count;
            for (int i = 0; i < count; ++i)
            {
                points.Add(points[i].GetMirrored());
            }
        }
    }
}
