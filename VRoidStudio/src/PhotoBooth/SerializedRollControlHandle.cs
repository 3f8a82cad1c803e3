/*
 * Holds one roll handle's saved angle, which is kept inside limits fixed at construction.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal class SerializedRollControlHandle : ISerializedPoseGizmoDefinition
    {
        float current180Angle;

        public readonly float LimitMax180Angle = 180.0f;
        public readonly float LimitMin180Angle = -180.0f;

        public SerializedRollControlHandle(string name, float limitMinAngle, float limitMaxAngle)
        {
            Name = name;
            // Both limits are clamped to -180 to 180 here and replace the field defaults.
            LimitMin180Angle = Mathf.Clamp(limitMinAngle, -180.0f, 180.0f);
            LimitMax180Angle = Mathf.Clamp(limitMaxAngle, -180.0f, 180.0f);
        }

        public string Name { get; set; }
        public float startAngle { get; set; }
        public float start180Angle { get; set; }

        public float Current180Angle
        {
            get { return current180Angle; }
            set
            {
                // Example with limits -60 to 60: a value of 300 wraps to -60 and is kept, while 90
                // stays 90 after wrapping and is clamped to 60.
                var fixValue = Mathf.Clamp(PoseEditorUtil.Format180Angle(value), LimitMin180Angle, LimitMax180Angle);
                current180Angle = fixValue;
            }
        }
    }
}
