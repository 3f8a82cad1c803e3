/*
 * Pointer samples in 2D and 3D. Both carry position, timestamp and pressure, and the 3D sample
 * adds direction and worldUvRatio. The arithmetic operators apply to every field, timestamp
 * included, so a weighted sum of events is also an event and Lerp yields a sample with an
 * interpolated time. Velocity and Accerelation estimate motion from successive samples by finite
 * differences over their timestamps.
 */
using UnityEngine;

namespace CyveZo.Common
{
    public struct PointerEvent
    {
        public readonly Vector2 position;
        public readonly float timestamp;
        public readonly float pressure;

        /// <summary>
        /// Pressure defaults to 1 when the caller omits it.
        /// </summary>
        public PointerEvent(Vector2 position, float timestamp, float pressure = 1.0f)
        {
            this.position = position;
            this.timestamp = timestamp;
            this.pressure = pressure;
        }

        public static Vector2 Velocity(PointerEvent from, PointerEvent to)
        {
            // Displacement divided by elapsed time. For example, going from (0,0) at t=1 to (4,2)
            // at t=3 gives (2,1). Equal timestamps divide by zero and give infinite or NaN
            // components.
            return (to.position - from.position) / (to.timestamp - from.timestamp);
        }

        public static Vector2 Accerelation(PointerEvent p0, PointerEvent p1, PointerEvent p2)
        {
            // t is half the span from p0 to p2. Velocity(p2, p1) equals the velocity from p1 to
            // p2, because numerator and denominator both change sign. Example: x positions 0, 1, 3
            // at times 0, 1, 2 give velocities 1 and 2 and t = 1, so the result is (2 - 1) / 1 =
            // 1.
            var t = (p2.timestamp - p0.timestamp) / 2.0f;
            var v20 = Velocity(p2, p1);
            var v10 = Velocity(p1, p0);
            return (v20 - v10) / t;
        }

        public static PointerEvent Lerp(PointerEvent from, PointerEvent to, float t)
        {
            // Weighted sum of every field: t = 0 gives from, t = 1 gives to, and t = 0.25 gives
            // 0.75 of from plus 0.25 of to, timestamp and pressure included. A t outside 0..1
            // extrapolates.
            return from * (1 - t) + to * t;
        }

        /// <summary>
        /// Field-wise sum that adds timestamps like any other field; Lerp relies on this to combine
        /// scaled events.
        /// </summary>
        public static PointerEvent operator +(PointerEvent left, PointerEvent right)
        {
            var position = left.position + right.position;
            var timestamp = left.timestamp + right.timestamp;
            var pressure = left.pressure + right.pressure;
            return new PointerEvent(position, timestamp, pressure);
        }

        public static PointerEvent operator -(PointerEvent left, PointerEvent right)
        {
            var position = left.position - right.position;
            var timestamp = left.timestamp - right.timestamp;
            var pressure = left.pressure - right.pressure;
            return new PointerEvent(position, timestamp, pressure);
        }

        public static PointerEvent operator *(PointerEvent left, float right)
        {
            // Scaling also scales timestamp and pressure.
            var position = left.position * right;
            var timestamp = left.timestamp * right;
            var pressure = left.pressure * right;
            return new PointerEvent(position, timestamp, pressure);
        }

        public static PointerEvent operator *(float left, PointerEvent right)
        {
            var position = left * right.position;
            var timestamp = left * right.timestamp;
            var pressure = left * right.pressure;
            return new PointerEvent(position, timestamp, pressure);
        }

        public static PointerEvent operator /(PointerEvent left, float right)
        {
            // All fields are floats, so dividing by zero yields infinite or NaN fields rather than
            // an exception.
            var position = left.position / right;
            var timestamp = left.timestamp / right;
            var pressure = left.pressure / right;
            return new PointerEvent(position, timestamp, pressure);
        }
    }

    /// <summary>
    /// 3D counterpart: direction and worldUvRatio take part in every operator just like position,
    /// so Lerp blends the direction vector linearly without renormalizing it.
    /// </summary>
    public struct PointerEvent3d
    {
        public readonly Vector3 position;
        public readonly Vector3 direction;
        public readonly float timestamp;
        public readonly float worldUvRatio;
        public readonly float pressure;


        public PointerEvent3d(Vector3 position, Vector3 direction, float timestamp, float worldUvRatio, float pressure = 1.0f)
        {
            this.position = position;
            this.direction = direction;
            this.timestamp = timestamp;
            this.worldUvRatio = worldUvRatio;
            this.pressure = pressure;
        }

        public static Vector3 Velocity(PointerEvent3d from, PointerEvent3d to)
        {
            // Same finite difference as the 2D Velocity, applied to position only; direction and
            // worldUvRatio are ignored.
            return (to.position - from.position) / (to.timestamp - from.timestamp);
        }

        public static Vector3 Accerelation(PointerEvent3d p0, PointerEvent3d p1, PointerEvent3d p2)
        {
            // Uses the same half-span t and velocity pair as the 2D version.
            var t = (p2.timestamp - p0.timestamp) / 2.0f;
            var v20 = Velocity(p2, p1);
            var v10 = Velocity(p1, p0);
            return (v20 - v10) / t;
        }

        public static PointerEvent3d Lerp(PointerEvent3d from, PointerEvent3d to, float t)
        {
            // Interpolates all five fields, including worldUvRatio and pressure.
            return from * (1 - t) + to * t;
        }

        public static PointerEvent3d operator +(PointerEvent3d left, PointerEvent3d right)
        {
            var position = left.position + right.position;
            var direction = left.direction + right.direction;
            var timestamp = left.timestamp + right.timestamp;
            var worldUvRatio = left.worldUvRatio + right.worldUvRatio;
            var pressure = left.pressure + right.pressure;
            return new PointerEvent3d(position, direction, timestamp, worldUvRatio, pressure);
        }

        public static PointerEvent3d operator -(PointerEvent3d left, PointerEvent3d right)
        {
            var position = left.position - right.position;
            var direction = left.direction - right.direction;
            var timestamp = left.timestamp - right.timestamp;
            var worldUvRatio = left.worldUvRatio - right.worldUvRatio;
            var pressure = left.pressure - right.pressure;
            return new PointerEvent3d(position, direction, timestamp, worldUvRatio, pressure);
        }

        public static PointerEvent3d operator *(PointerEvent3d left, float right)
        {
            var position = left.position * right;
            var direction = left.direction * right;
            var timestamp = left.timestamp * right;
            var worldUvRatio = left.worldUvRatio * right;
            var pressure = left.pressure * right;
            return new PointerEvent3d(position, direction, timestamp, worldUvRatio, pressure);
        }

        public static PointerEvent3d operator *(float left, PointerEvent3d right)
        {
            var position = left * right.position;
            var direction = left * right.direction;
            var timestamp = left * right.timestamp;
            var worldUvRatio = left * right.worldUvRatio;
            var pressure = left * right.pressure;
            return new PointerEvent3d(position, direction, timestamp, worldUvRatio, pressure);
        }

        public static PointerEvent3d operator /(PointerEvent3d left, float right)
        {
            var position = left.position / right;
            var direction = left.direction / right;
            var timestamp = left.timestamp / right;
            var worldUvRatio = left.worldUvRatio / right;
            var pressure = left.pressure / right;
            return new PointerEvent3d(position, direction, timestamp, worldUvRatio, pressure);
        }
    }
}
