/*
 * Shared constants and small math helpers for the pose editor: names for handle, target and hint
 * objects, the layer that control points are raycast on, wrapping of angles into the range -180 to
 * 180 degrees, and NaN and near-zero checks for vectors.
 */
#nullable enable
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    public static class PoseEditorUtil
    {
        public static readonly string ControlPointHandleName = "ControlPointHandle";
        public static readonly string TargetName = "Target";
        public static readonly string HintName = "Hint";

        /// <summary>
        /// GetPoseGizmoHandle raycasts against this layer only.
        /// </summary>
        public static readonly string ControlPointLayerName = "UI";

        /// <summary>
        /// Shifts by 360 at most once, so inputs from -540 to 540 land in -180 to 180: 270 gives
        /// -90, -200 gives 160, and 180 and -180 stay as they are.
        /// </summary>
        public static float Format180Angle(float angle)
        {
            if (angle > 180.0f)
            {
                angle -= 360.0f;
            }
            else if (angle < -180.0f)
            {
                angle += 360.0f;
            }

            return angle;
        }

        public static Vector3 Format180Angles(Vector3 eulerAngles)
        {
            var eulerAngleArray = new[] { eulerAngles.x, eulerAngles.y, eulerAngles.z };
            for (int i = 0; i < eulerAngleArray.Length; i++)
            {
                eulerAngleArray[i] = Format180Angle(eulerAngleArray[i]);
            }

            return new Vector3(eulerAngleArray[0], eulerAngleArray[1], eulerAngleArray[2]);
        }

        public static bool IsNan(Vector3 vec)
        {
            if (float.IsNaN(vec.x) || float.IsNaN(vec.y) || float.IsNaN(vec.z))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses Mathf.Approximately on each axis, so a vector whose components differ from zero by
        /// a tiny amount still counts as zero.
        /// </summary>
        public static bool IsZeroVector(Vector3 vec)
        {
            bool isZeroX = Mathf.Approximately(vec.x, 0.0f);
            bool isZeroY = Mathf.Approximately(vec.y, 0.0f);
            bool isZeroZ = Mathf.Approximately(vec.z, 0.0f);

            if (isZeroX && isZeroY && isZeroZ)
            {
                return true;
            }

            return false;
        }
    }
}
