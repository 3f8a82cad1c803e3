/*
 * Resamples a growing list of 3D pointer events into points spaced about one interval apart along
 * the polyline they form. Events accumulate through AddPointerEvent and are never removed. Each
 * Convert walks the segments not yet processed. The last emitted point carries across segments and
 * calls, so spacing continues through corners, and the caller supplies the interval through a
 * callback evaluated once per segment.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.Draw.Brush.Brush3d
{
    public sealed class PointerEvent3dInterpolator
    {
        /// <summary>
        /// Events per segment. Convert stops while fewer than two events follow nextStart, so the
        /// newest segment is held back: with 5 events, segments starting at 0, 1 and 2 are
        /// processed, and 3→4 waits for another event.
        /// </summary>
        const int numPoints = 2;
        /// <summary>
        /// A candidate closer than 0.9 interval to the current last point is skipped, and so is a
        /// repeated event within that distance.
        /// </summary>
        const float allowedDistanceFromPrevRatio = 0.9f;
        /// <summary>
        /// A candidate closer than 0.5 interval to the point that was last emitted when the segment
        /// began is skipped.
        /// </summary>
        const float allowedDistanceFromLastPrevRatio = 0.5f;

        readonly List<PointerEvent3d> result;
        readonly List<PointerEvent3d> pointerEvents;

        /// <summary>
        /// Index of the first event of the next segment; it only grows.
        /// </summary>
        int nextStart;

        PointerEvent3d? lastGeneratedPoint;

        public PointerEvent3dInterpolator()
        {
            pointerEvents=new List<PointerEvent3d>(100);
            result=new List<PointerEvent3d>(1000);

            nextStart=0;// Interpolate時に加算しておく
            lastGeneratedPoint=null;
        }

        public void AddPointerEvent(PointerEvent3d pointerEvent)
        {
            pointerEvents.Add(pointerEvent);
        }
        /// <summary>
        /// Returns a list that every call reuses and clears.
        /// </summary>
        public List<PointerEvent3d> Convert(IntervalGetterDelegate intervalGetter)
        {
            result.Clear();

            while(nextStart<pointerEvents.Count-numPoints)
            {
                InterpolateSegment(intervalGetter,result);
                nextStart++;
            }

            return result;
        }

        public delegate float IntervalGetterDelegate(PointerEvent3d pointerEvent3d);

        void InterpolateSegment(IntervalGetterDelegate intervalGetter,List<PointerEvent3d> result)
        {
            if(nextStart>=pointerEvents.Count-numPoints)
            {
                throw new System.InvalidOperationException("Precondition is not met (nextStart < pointerEvents.Count - numPoints)");
            }

            var prevPointerEvent=pointerEvents[nextStart];
            var secondPointerEvent=pointerEvents[nextStart + 1];
            var lastGeneratedPoint=this.lastGeneratedPoint;

            // The interval is taken at the last emitted point if there is one, otherwise at the
            // segment start.
            float interval=intervalGetter.Invoke(lastGeneratedPoint??prevPointerEvent);

            // calculate Segment(normalize(next-prev))
            float segmentLength=(secondPointerEvent.position - prevPointerEvent.position).magnitude;

            // secondPointerEvent == prevPointerEvent
            if(segmentLength<float.Epsilon)
            {
                // Coincident events emit the second event only when it is at least 0.9 interval
                // from the last point.
                if(lastGeneratedPoint!=null)
                {
                    if((secondPointerEvent.position - lastGeneratedPoint.Value.position).magnitude<interval*allowedDistanceFromPrevRatio)
                    {
                        return;
                    }
                }
                result.Add(secondPointerEvent);
                this.lastGeneratedPoint=secondPointerEvent;
                return;
            }

            float st=0.0f;

            // st places the first candidate one interval past the last point. For example, with
            // interval 1, the last point 0.3 before prev and segment length 2, st = 0.35:
            // candidates fall at t 0.35 and 0.85, then t 1.35 ends the loop. When the gap exceeds
            // one interval, st is negative and the early candidates lie behind prev.
            if(lastGeneratedPoint!=null)
            {
                st=(interval - (prevPointerEvent.position - lastGeneratedPoint.Value.position).magnitude) / (segmentLength);
            }

            // At most 1000 candidates are tried per segment.
            for(int i=0;i<1000;++i)
            {
                //t == interval/length(secondPointerPos-prevPointerPos)*(candidate)+st
                float t=interval / segmentLength *i + st;

                if(t>=1.0f)
                {
                    break;
                }

                var candidate=Linear(prevPointerEvent,secondPointerEvent,t);

                // This test uses the snapshot taken at the segment's start; the next two use the
                // field updated as points are emitted.
                if
                (
                    lastGeneratedPoint!=null
                    &&
                    (candidate.position - lastGeneratedPoint.Value.position).magnitude < interval * allowedDistanceFromLastPrevRatio
                )
                {
                    // 最後に生成された点群との距離が所定の値より近すぎる
                    continue;
                }

                // Against the current last point, a candidate is rejected if it is not ahead along
                // the segment direction or is closer than 0.9 interval.
                if(this.lastGeneratedPoint!=null)
                {
                    // lastGeneratedPoint,prevPointerPos と、lastGeneratedPoint,candidateの方向が違う
                    if(Vector3.Dot(candidate.position-this.lastGeneratedPoint.Value.position,secondPointerEvent.position-prevPointerEvent.position) <= 0.0f)
                    {
                        continue;
                    }

                    // 最後に生成された点群（または前方の点群）と、所定の距離より近すぎる
                    if((this.lastGeneratedPoint.Value.position - candidate.position).magnitude < interval * allowedDistanceFromPrevRatio)
                    {
                        continue;
                    }
                }

                result.Add(candidate);
                this.lastGeneratedPoint=candidate;
            }
        }
        /// <summary>
        /// For example, t = 0.25 weights p0 by 0.75 and p1 by 0.25.
        /// </summary>
        static PointerEvent3d Linear(PointerEvent3d p0,PointerEvent3d p1,float t)
        {
            // p0*t0+p1*t1==result
            float t0=1.0f-t;
            float t1=t;
            return p0*t0+p1*t1;
        }
    }
}
