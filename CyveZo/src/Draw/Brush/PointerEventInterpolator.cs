/*
 * Turns a stream of pointer events into evenly spaced samples on a quadratic B-spline. Events
 * accumulate through AddPointerEvent. Each Convert call interpolates every segment of three
 * consecutive events not yet consumed, carrying the last generated point and its parameter forward
 * so spacing stays even across segments and calls. Finish extrapolates up to three extra events
 * from the last velocity and acceleration, with falling pressure, so the tail of the stroke can be
 * consumed.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.Draw.Brush
{
    /// <summary>
    /// ポインターイベントの集合を補間する。
    /// </summary>
    public sealed class PointerEventInterpolator {
        public delegate float IntervalGetterDelegate(PointerEvent position);
        
        /// <summary>
        /// Control points per spline segment. Finish also needs at least this many events.
        /// </summary>
        private const int numPoints = 3;
        private const int numIteration = 20;
        private const int numMaxPointsForSegment = 10000;
        /// <summary>
        /// Lower bound for the carried-over parameter when a new segment starts.
        /// </summary>
        private const float minTForSegment = -0.1f;
        /// <summary>
        /// If the farthest point found in a segment is short of the requested interval by at least
        /// this fraction (0.3%), the search moves on to the next segment.
        /// </summary>
        private const float relativeIntervalErrorAllowance = 0.003f;
        
        private readonly List<PointerEvent> result;
        private readonly List<PointerEvent> pointerEvents;
        
        /// <summary>
        /// Index of the first event of the next segment to interpolate. It only increases.
        /// </summary>
        private int nextStart;
        private PointerEvent? lastGeneratedPoint;
        private float lastT;

        public PointerEventInterpolator()
        {
            pointerEvents = new List<PointerEvent>(100);
            result = new List<PointerEvent>(1000);
            
            nextStart = 0;
            lastGeneratedPoint = null;
            lastT = 0;
        }
        
        public void AddPointerEvent(PointerEvent pointerEvent)
        {
            pointerEvents.Add(pointerEvent);
        }

        /// <summary>
        /// Each extended point starts from the event list's current last element, so the three
        /// points chain. With zero acceleration and last step d, they land at last + d/2, + d, and
        /// + 3d/2. Pressure becomes half the last event's, then 0 twice. Fewer than three events
        /// adds nothing.
        /// </summary>
        public void Finish()
        {
            int pointsSize = pointerEvents.Count;
            if (pointsSize == 0)
            {
                return;
            }
            if (!GetVelocityAndAcceleration(out PointerEvent v, out PointerEvent a))
            {
                return;
            }
            PointerEvent lastEvent = pointerEvents[pointsSize - 1];

            if (GetExtendedPoint(v, a, 1, out PointerEvent point1))
            {
                pointerEvents.Add(new PointerEvent(point1.position, point1.timestamp, lastEvent.pressure * 0.5f));
            }
            if (GetExtendedPoint(v, a, 2, out PointerEvent point2))
            {
                pointerEvents.Add(new PointerEvent(point2.position, point2.timestamp, 0));
            }
            if (GetExtendedPoint(v, a, 3, out PointerEvent point3))
            {
                pointerEvents.Add(new PointerEvent(point3.position, point3.timestamp, 0));
            }
        }

        private bool GetVelocityAndAcceleration(out PointerEvent v, out PointerEvent a)
        {
            int size = pointerEvents.Count;
            if (size < numPoints)
            {
                v = default;
                a = default;
                return false;
            }

            // Velocity is the last step between events. Acceleration is the last step minus the
            // one before it.
            PointerEvent l1 = pointerEvents[size - 2] - pointerEvents[size - 3];
            PointerEvent l2 = pointerEvents[size - 1] - pointerEvents[size - 2];

            v = l2;
            a = l2 - l1;
            return true;
        }

        private bool GetExtendedPoint(PointerEvent v, PointerEvent a, int n, out PointerEvent result)
        {
            int size = pointerEvents.Count;

            if (size < 1)
            {
                result = default;
                return false;
            }

            PointerEvent lastPoint = pointerEvents[size - 1];
            PointerEvent l0 = v + a * n * 0.5f;

            result = lastPoint + l0 * 0.5f;
            return true;
        }

        public List<PointerEvent> Convert(IntervalGetterDelegate intervalGetter)
        {
            result.Clear();
            // A segment is processed only when an event exists beyond its three control points.
            // With 5 events, the segments starting at 0 and 1 run, and the last event waits for
            // more input.
            while (nextStart < pointerEvents.Count - numPoints)
            {
                InterpolateSegment(intervalGetter, result);
                nextStart++;
            }
            return result;
        }

        private void InterpolateSegment(IntervalGetterDelegate intervalGetter, List<PointerEvent> result)
        {
            if (!(nextStart < pointerEvents.Count - numPoints))
            {
                throw new System.InvalidOperationException(
                    "Precondition is not met (nextStart < pointerEvents.Count - numPoints)");
            }

            PointerEvent p0 = pointerEvents[nextStart];
            PointerEvent p1 = pointerEvents[nextStart + 1];
            PointerEvent p2 = pointerEvents[nextStart + 2];
            
            // The end of one uniform quadratic B-spline segment at t=1 equals the start of the
            // next at t=0, so subtracting 1 continues from the same place on the curve.
            if (lastGeneratedPoint != null)
            {
                lastT = Mathf.Max(lastT - 1, minTForSegment);
            }

            // Capped at 10000 points per segment. For the very first point of a stroke, t stays 0
            // and the point is emitted without a search.
            for (int i = 0; i < numMaxPointsForSegment; i++)
            {
                float t = lastT;
                
                /*
                 * Calculates interpolated points.
                 * The interval between points new point on the curve and old point that has been generated should be almost equal to given interval.
                 * Binary search is applied to calculate the parameter "t" for the new point.
                 */
                if (lastGeneratedPoint != null)
                {
                    float interval = intervalGetter(lastGeneratedPoint.Value);
                    
                    float maxT = 1;
                    float minT = t;
                    // Twenty bisection steps over [t, 1] approach the largest parameter whose
                    // point lies closer than the interval to the last generated point.
                    for (int j = 0; j < numIteration; j++)
                    {
                        float midT = (maxT + minT) / 2;
                        Vector2 pMid = QuadraticBSpline(p0, p1, p2, midT).position;
                        if (Vector2.Distance(lastGeneratedPoint.Value.position, pMid) < interval)
                        {
                            minT = midT;
                        }
                        else
                        {
                            maxT = midT;
                        }
                    }

                    Vector2 pBSpline = QuadraticBSpline(p0.position, p1.position, p2.position, minT);
                    // Equals 1 − distance/interval. A value at or above the allowance means the
                    // segment ended before a full interval was reached.
                    float relativeError = -(Vector2.Distance(lastGeneratedPoint.Value.position, pBSpline) / interval - 1);
                    
                    if (relativeError >= relativeIntervalErrorAllowance)
                    {
                        break;
                    }
                    
                    t = minT;
                }

                PointerEvent p = QuadraticBSpline(p0, p1, p2, t);
                result.Add(p);

                lastT = t;
                lastGeneratedPoint = p;
            }
        }

        /// <summary>
        /// Interpolator with Quadratic 2-D B-Spline Function.
        /// </summary>
        private static Vector2 QuadraticBSpline(Vector2 p0, Vector2 p1, Vector2 p2, float t)
        {
            // The three weights always sum to 1. At t=0 the result is the midpoint of p0 and p1,
            // and at t=1 the midpoint of p1 and p2.
            float parameter0 = (1 - t) * (1 - t) * 0.5f;
            float parameter1 = -t * t + t + 0.5f;
            float parameter2 = t * t * 0.5f;

            return p0 * parameter0
                   + p1 * parameter1
                   + p2 * parameter2;
        }

        /// <summary>
        /// Same code as above function.
        /// It's designed for PointerEvent.
        /// </summary>
        private static PointerEvent QuadraticBSpline(PointerEvent p0, PointerEvent p1, PointerEvent p2, float t)
        {
            float parameter0 = (1 - t) * (1 - t) * 0.5f;
            float parameter1 = -t * t + t + 0.5f;
            float parameter2 = t * t * 0.5f;

            return p0 * parameter0
                   + p1 * parameter1
                   + p2 * parameter2;
        }
    }
}
