/*
 * Drives a character's two eye bones each frame from a blend of a look-at target and per-eye
 * manual offsets. LateUpdate gets a yaw and pitch toward the target and merges it with each eye's
 * manual offset using the two weights. It then remaps each axis through a per-direction excursion
 * curve and rotates the bone from the rest pose captured in Start. SetLookAtCamera chooses the
 * active source by setting the weights to 1 and 0, and the Set/Get gaze methods exchange offsets
 * as ratios of 90 degrees.
 */
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Unity;

namespace MilaBex.Studio.Component
{
    public sealed class GazeController : MonoBehaviour
    {
        [Header("Bones")]
        [SerializeField]
        private Transform _headBone;

        [SerializeField]
        private Transform _leftEyeBone;

        [SerializeField]
        private Transform _rightEyeBone;

        [Header("Controller")]
        public LookAtInfo lookAtInfo;

        /// <summary>
        /// Multiplier on the manual per-eye offsets in the merge; SetLookAtCamera sets it to 1 when
        /// look-at is off and 0 when it is on.
        /// </summary>
        [SerializeField]
        [Space(5)]
        private float _offsetWeight;

        [SerializeField]
        private RotationOffset _leftEyeRotationOffset;

        [SerializeField]
        private RotationOffset _rightEyeRotationOffset;

        /// <summary>
        /// Merged, clamped offsets from the last LateUpdate, taken before excursion remapping; the
        /// Get gaze methods read these.
        /// </summary>
        private RotationOffset _computedLeftEyeRotationOffset;
        private RotationOffset _computedRightEyeRotationOffset;

        [Header("Excursions")]
        [SerializeField]
        private Excursion _leftEyeInnerExcursion = new Excursion(maxGazeAngleDegree, 8, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));

        [SerializeField]
        private Excursion _leftEyeOuterExcursion = new Excursion(maxGazeAngleDegree, 12, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));

        [SerializeField]
        private Excursion _leftEyeUpExcursion = new Excursion(maxGazeAngleDegree, 10, AnimationCurve.Linear(0, 0, 1, 1));

        [SerializeField]
        private Excursion _leftEyeDownExcursion = new Excursion(maxGazeAngleDegree, 10, AnimationCurve.Linear(0, 0, 1, 1));

        [SerializeField]
        [Space(5)]
        private Excursion _rightEyeInnerExcursion = new Excursion(maxGazeAngleDegree, 8, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));

        [SerializeField]
        private Excursion _rightEyeOuterExcursion = new Excursion(maxGazeAngleDegree, 12, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));

        [SerializeField]
        private Excursion _rightEyeUpExcursion = new Excursion(maxGazeAngleDegree, 10, AnimationCurve.Linear(0, 0, 1, 1));

        [SerializeField]
        private Excursion _rightEyeDownExcursion = new Excursion(maxGazeAngleDegree, 10, AnimationCurve.Linear(0, 0, 1, 1));

        /// <summary>
        /// Input angle range in degrees: merged offsets are clamped to ±this, the ratio methods
        /// scale by it, and every excursion uses it as sourceMax.
        /// </summary>
        private const float maxGazeAngleDegree = 90;

        public RotationOffset ComputedLeftEyeRotationOffset => _computedLeftEyeRotationOffset;
        public RotationOffset ComputedRightEyeRotationOffset => _computedRightEyeRotationOffset;

        /// <summary>
        /// Rest local rotations, null until Start runs; LateUpdate does nothing while either is
        /// missing, and ForceReset skips an eye whose value is missing.
        /// </summary>
        private Quaternion? _initialLeftEyeRotation;
        private Quaternion? _initialRightEyeRotation;
        private bool _isLookAtCameraOn;
        private bool _isManualGazeControlOn;

        /// <summary>
        /// Maps an unsigned angle onto an eye's real range: the input is divided by sourceMax,
        /// clamped to 0..1, shaped by easing, then scaled by rangeMax.
        /// </summary>
        [System.Serializable]
        public struct Excursion
        {
            public float sourceMax;
            public float rangeMax;
            public AnimationCurve easing;

            public Excursion(float sourceMax, float rangeMax, AnimationCurve easing)
            {
                this.sourceMax = sourceMax;
                this.rangeMax = rangeMax;
                this.easing = easing;
            }
        }

        /// <summary>
        /// Eye angles in degrees: yaw becomes the Euler Y angle and pitch the Euler X angle.
        /// </summary>
        [System.Serializable]
        public struct RotationOffset
        {
            public float yaw;
            public float pitch;

            public RotationOffset(float yaw, float pitch)
            {
                this.yaw = yaw;
                this.pitch = pitch;
            }
        }

        /// <summary>
        /// Look-at target and the weight its yaw and pitch get in the merge; a null target yields a
        /// zero look-at offset.
        /// </summary>
        [System.Serializable]
        public struct LookAtInfo
        {
            public Transform target;
            public float weight;
        }

        /// <summary>
        /// Finds the head and eye bones by name anywhere under this object and sets the target; the
        /// eye bones must be found or assigned before Start, which reads their rotations.
        /// </summary>
        public void Initialize(Transform target)
        {
            _headBone = TransformUtil.FindRecursive(base.transform, "J_Bip_C_Head");
            _leftEyeBone = TransformUtil.FindRecursive(base.transform, "J_Adj_L_FaceEye");
            _rightEyeBone = TransformUtil.FindRecursive(base.transform, "J_Adj_R_FaceEye");

            lookAtInfo.target = target;
        }

        /// <summary>
        /// Rebuilds all eight excursions from the parameters, using the same curves as the
        /// defaults; both eyes share the inner, outer, upper and lower ranges.
        /// </summary>
        public void UpdateExcursion(EyeExcursionParameters eyeExcursionInfo)
        {
            _leftEyeInnerExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.HorizontalInner, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));
            _leftEyeOuterExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.HorizontalOuter, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));
            _leftEyeUpExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.VerticalUpper, AnimationCurve.Linear(0, 0, 1, 1));
            _leftEyeDownExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.VerticalLower, AnimationCurve.Linear(0, 0, 1, 1));

            _rightEyeInnerExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.HorizontalInner, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));
            _rightEyeOuterExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.HorizontalOuter, new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0)));
            _rightEyeUpExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.VerticalUpper, AnimationCurve.Linear(0, 0, 1, 1));
            _rightEyeDownExcursion = new Excursion(maxGazeAngleDegree, eyeExcursionInfo.VerticalLower, AnimationCurve.Linear(0, 0, 1, 1));
        }

        /// <summary>
        /// Makes look-at and manual offsets exclusive: on gives look-at weight 1 and offset weight
        /// 0, and off gives the reverse.
        /// </summary>
        public void SetLookAtCamera(bool isLookAtCameraOn)
        {
            _isLookAtCameraOn = isLookAtCameraOn;
            _isManualGazeControlOn = !isLookAtCameraOn;
            lookAtInfo.weight = isLookAtCameraOn ? 1 : 0;
            _offsetWeight = _isManualGazeControlOn ? 1 : 0;
        }

        /// <summary>
        /// Captures the rest poses that every later rotation is composed onto.
        /// </summary>
        private void Start()
        {
            _initialLeftEyeRotation = _leftEyeBone.localRotation;
            _initialRightEyeRotation = _rightEyeBone.localRotation;
        }

        private void LateUpdate()
        {
            if (!_initialLeftEyeRotation.HasValue || !_initialRightEyeRotation.HasValue)
            {
                return;
            }

            var lookAtRotationOffset = GetLookAtRotationOffset();
            // Each eye merges the same look-at offset with its own manual offset.
            _computedLeftEyeRotationOffset = MergeRotationOffsets(lookAtRotationOffset, lookAtInfo.weight, _leftEyeRotationOffset, _offsetWeight);
            // For the left eye, negative yaw is remapped by the outer excursion and positive yaw
            // by the inner one; negative pitch uses up and positive pitch uses down.
            var leftEyeRotationOffset = ApplyExcursionToRotationOffset(_leftEyeOuterExcursion, _leftEyeInnerExcursion, _leftEyeDownExcursion, _leftEyeUpExcursion, _computedLeftEyeRotationOffset);
            var leftEyeRotation = ConvertRotationOffsetToQuaternion(leftEyeRotationOffset);
            // The offset is multiplied on the left, so it turns the bone about its parent's axes
            // on top of the rest pose instead of accumulating from frame to frame.
            _leftEyeBone.localRotation = leftEyeRotation * _initialLeftEyeRotation.Value;

            _computedRightEyeRotationOffset = MergeRotationOffsets(lookAtRotationOffset, lookAtInfo.weight, _rightEyeRotationOffset, _offsetWeight);
            // Inner and outer swap here, so for the right eye positive yaw uses outer and negative
            // yaw uses inner, mirroring the left eye; pitch keeps the same up/down mapping.
            var rightEyeRotationOffset = ApplyExcursionToRotationOffset(_rightEyeInnerExcursion, _rightEyeOuterExcursion, _rightEyeDownExcursion, _rightEyeUpExcursion, _computedRightEyeRotationOffset);
            var rightEyeRotation = ConvertRotationOffsetToQuaternion(rightEyeRotationOffset);
            _rightEyeBone.localRotation = rightEyeRotation * _initialRightEyeRotation.Value;
        }

        private void OnDestroy()
        {
            ForceReset();
        }

        /// <summary>
        /// Stores a manual offset of ratio × 90 degrees with the sign flipped, so yawRatio 0.5
        /// gives yaw −45. It only takes effect while the offset weight is nonzero.
        /// </summary>
        public void SetLeftEyeGazeOffset(float yawRatio, float pitchRatio)
        {
            _leftEyeRotationOffset = new RotationOffset(
                -yawRatio * maxGazeAngleDegree,
                -pitchRatio * maxGazeAngleDegree);
        }

        public void SetRightEyeGazeOffset(float yawRatio, float pitchRatio)
        {
            _rightEyeRotationOffset = new RotationOffset(
                -yawRatio * maxGazeAngleDegree,
                -pitchRatio * maxGazeAngleDegree);
        }

        /// <summary>
        /// Inverts the Set mapping on the last merged offset, so the result includes any look-at
        /// contribution and the ±90 clamp but not excursion remapping; yaw −45 reads back as 0.5.
        /// </summary>
        public void GetLeftEyeGazeOffset(out float yawRatio, out float pitchRatio)
        {
            yawRatio = -ComputedLeftEyeRotationOffset.yaw / maxGazeAngleDegree;
            pitchRatio = -ComputedLeftEyeRotationOffset.pitch / maxGazeAngleDegree;
        }

        public void GetRightEyeGazeOffset(out float yawRatio, out float pitchRatio)
        {
            yawRatio = -ComputedRightEyeRotationOffset.yaw / maxGazeAngleDegree;
            pitchRatio = -ComputedRightEyeRotationOffset.pitch / maxGazeAngleDegree;
        }

        /// <summary>
        /// 強制的に眼球を正面を向かせます。
        /// </summary>
        public void ForceReset()
        {
            // Unity's equality treats destroyed bones as null, so these checks also hold during
            // OnDestroy.
            if (_initialLeftEyeRotation.HasValue && _leftEyeBone != null)
            {
                _leftEyeBone.localRotation = _initialLeftEyeRotation.Value;
            }

            if (_initialRightEyeRotation.HasValue && _rightEyeBone != null)
            {
                _rightEyeBone.localRotation = _initialRightEyeRotation.Value;
            }
        }

        /// <summary>
        /// Example with a linear up excursion of rangeMax 10: value 45 gives 45/90 = 0.5, the curve
        /// gives 0.5, and the result is 5 degrees; any value of 90 or more gives 10.
        /// </summary>
        private float ApplyPositiveExcursion(Excursion excursion, float value)
        {
            return excursion.easing.Evaluate(Mathf.Clamp01(value / excursion.sourceMax)) * excursion.rangeMax;
        }

        /// <summary>
        /// Picks the excursion by sign and keeps the sign. Zero goes to the negative branch, where
        /// it maps to the curve's value at 0, which is 0 for the curves set here.
        /// </summary>
        private float ApplyExcursion(Excursion negative, Excursion positive, float value)
        {
            if (value > 0)
            {
                return ApplyPositiveExcursion(positive, value);
            }

            return -ApplyPositiveExcursion(negative, -value);
        }

        /// <summary>
        /// The first yaw excursion is applied to negative yaw and the second to positive yaw, while
        /// pitchNegative is applied to negative pitch and pitchPositive to positive pitch.
        /// </summary>
        private RotationOffset ApplyExcursionToRotationOffset(Excursion yawPositive, Excursion yawNegative, Excursion pitchPositive, Excursion pitchNegative, RotationOffset offset)
        {
            var yaw = ApplyExcursion(yawPositive, yawNegative, offset.yaw);
            var pitch = ApplyExcursion(pitchNegative, pitchPositive, offset.pitch);

            return new RotationOffset(yaw, pitch);
        }

        private RotationOffset GetLookAtRotationOffset()
        {
            if (lookAtInfo.target == null || _headBone == null || _leftEyeBone == null || _rightEyeBone == null)
            {
                return new RotationOffset(0, 0);
            }

            // The direction is measured from the head, not from each eye, so both eyes get the
            // same look-at offset.
            var target = (lookAtInfo.target.position - _headBone.position).normalized;

            // Facing is the average of the eye bones' parents' forward axes, so it follows the
            // face and not the eyes' own current rotation, which LateUpdate sets from this result.
            var eyeForward = ((_leftEyeBone.parent.rotation * Vector3.forward) + (_rightEyeBone.parent.rotation * Vector3.forward)).normalized;

            var rightEyeToLeftEye = (_rightEyeBone.position - _leftEyeBone.position).normalized;
            // Up is perpendicular to both the eye axis and the facing, so pitch is measured in the
            // face's own frame.
            var eyeUp = Vector3.Cross(rightEyeToLeftEye, eyeForward).normalized;

            var horizontalY = Vector3.Dot(rightEyeToLeftEye, target);
            // The forward component is taken as absolute, so a target behind the head gives the
            // same yaw as its mirror in front.
            var horizontal = Mathf.Abs(Vector3.Dot(eyeForward, target));

            var verticalY = Vector3.Dot(eyeUp, target);

            // The 0.01 floor keeps the denominator positive, so yaw stays within about ±90
            // degrees; a target straight to the side gives about 89.4.
            var yaw = Mathf.Atan2(horizontalY, Mathf.Max(horizontal, 0.01f));
            // Equals the arctangent of the up component, which lies in −1..1, so pitch stays
            // within ±45 degrees even for a target straight above.
            var pitch = Mathf.Atan2(verticalY, 1);

            return new RotationOffset(yaw * Mathf.Rad2Deg, pitch * Mathf.Rad2Deg);
        }

        private Quaternion ConvertRotationOffsetToQuaternion(RotationOffset x)
        {
            // No roll; Unity builds this from a pitch about X and a yaw about Y.
            return Quaternion.Euler(x.pitch, x.yaw, 0);
        }

        /// <summary>
        /// Weighted sum per axis, clamped to ±90: look-at yaw 30 at weight 1 plus manual −45 at
        /// weight 0 gives 30, and with both weights at 1, 80 plus 60 gives 140, which clamps to 90.
        /// </summary>
        private RotationOffset MergeRotationOffsets(RotationOffset lookAt, float lookAtWeight, RotationOffset offset, float offsetWeight)
        {
            var yaw = Mathf.Clamp((lookAt.yaw * lookAtWeight) + (offset.yaw * offsetWeight), -maxGazeAngleDegree, maxGazeAngleDegree);
            var pitch = Mathf.Clamp((lookAt.pitch * lookAtWeight) + (offset.pitch * offsetWeight), -maxGazeAngleDegree, maxGazeAngleDegree);

            return new RotationOffset(yaw, pitch);
        }
    }
}
