/*
 * Polls input every frame on the real-time clock and raises idleDetect once no input has been seen
 * for idlePeriodSinceLastInteraction seconds. It raises the event at most once per
 * idlePeriodSinceLastEventInvocation seconds. The check flags choose which inputs count; they are
 * tested in order, and the first hit ends the test.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace MilaBex.UI.Component
{
    public sealed class IdleDetector : MonoBehaviour
    {
        [Space]
        public float idlePeriodSinceLastInteraction = 2.0f;
        public float idlePeriodSinceLastEventInvocation = 5.0f;

        [Space]
        public bool checkAnyKey = true;
        public bool checkAnyKeyDown = true;
        public bool checkMousePosition = true;
        public bool checkMouseScrollDelta = true;
        public bool checkTouchExists = true;

        public IdleDetectEvent idleDetect;

        /// <summary>
        /// Starts at the origin, so the first position check reports a change unless the mouse is
        /// at the origin.
        /// </summary>
        private Vector3 _lastMousePosition = Vector3.zero;
        private double _lastInteractionTime;
        private double _lastEventInvocationTime;

        private void Start()
        {
            // Seeding both times with the start time delays the first event until both periods
            // have elapsed after Start.
            double time = GetTime();
            _lastInteractionTime = time;
            _lastEventInvocationTime = time;
        }

        private void Update()
        {
            double time = GetTime();
            if (UserInputExists())
            {
                _lastInteractionTime = time;
            }

            // With the defaults 2 and 5: with no input after start, events fire at t=5, 10, 15.
            // With the last input at t=11 after an event at t=10, the next event fires at t=15,
            // when both gaps hold.
            if (time - _lastInteractionTime >= idlePeriodSinceLastInteraction &&
                time - _lastEventInvocationTime >= idlePeriodSinceLastEventInvocation)
            {
                // A listener's exception is logged rather than propagated out of Update.
                try
                {
                    var args = new IdleDetectEventArgs(_lastInteractionTime, _lastEventInvocationTime, time);
                    idleDetect?.Invoke(args);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
                finally
                {
                    // Advanced even when a listener throws, so a throwing listener is retried only
                    // after the period, not every frame.
                    _lastEventInvocationTime = time;
                }
            }
        }

        private static double GetTime()
        {
            // Real time since startup, so Time.timeScale does not affect it.
            return Time.realtimeSinceStartupAsDouble;
        }

        private bool UserInputExists()
        {
            if (checkAnyKey && Input.anyKey)
            {
                return true;
            }

            if (checkAnyKeyDown && Input.anyKeyDown)
            {
                return true;
            }

            // Earlier checks return first. On frames where a key is held, the stored mouse
            // position is therefore not refreshed, and the next checked frame compares against an
            // older position.
            if (checkMousePosition && CheckMousePositionChanged())
            {
                return true;
            }

            if (checkMouseScrollDelta && CheckMouseScrollDeltaIsNonZero())
            {
                return true;
            }

            if (checkTouchExists && CheckTouchExists())
            {
                return true;
            }

            return false;
        }

        private bool CheckMousePositionChanged()
        {
            Vector3 mousePosition = Input.mousePosition;
            // Compares the squared length of the movement against zero with a float tolerance.
            bool changed = !Mathf.Approximately((mousePosition - _lastMousePosition).sqrMagnitude, 0.0f);
            _lastMousePosition = mousePosition;
            return changed;
        }

        private static bool CheckMouseScrollDeltaIsNonZero()
        {
            return !Mathf.Approximately(Input.mouseScrollDelta.sqrMagnitude, 0.0f);
        }

        private static bool CheckTouchExists()
        {
            return Input.touchCount >= 1;
        }

        /// <summary>
        /// Holds the two timestamps as they stood before this invocation, plus the detection time,
        /// all on the same real-time clock.
        /// </summary>
        public sealed class IdleDetectEventArgs
        {
            public double LastInteractionTime { get; }
            public double LastEventInvocationTime { get; }
            public double IdleDetectedTime { get; }

            public IdleDetectEventArgs(double lastInteractionTime, double lastEventInvocationTime,
                double idleDetectedTime)
            {
                LastInteractionTime = lastInteractionTime;
                LastEventInvocationTime = lastEventInvocationTime;
                IdleDetectedTime = idleDetectedTime;
            }
        }

        public sealed class IdleDetectEvent : UnityEvent<IdleDetectEventArgs>
        {
        }
    }
}
