// Stand-in for UniVRM's first-person and look-at components: they hold what the exporter writes.
using UnityEngine;

namespace VRM
{
    public class VRMFirstPerson : MonoBehaviour
    {
        public Transform FirstPersonBone;
        public Vector3 FirstPersonOffset;

        /// <summary>The head of the humanoid as the first-person bone, 6 cm above it as the eye offset.</summary>
        public void SetDefault()
        {
            FirstPersonOffset = new Vector3(0, 0.06f, 0);
            var animator = GetComponent<Animator>();
            if (animator != null) FirstPersonBone = animator.GetBoneTransform(HumanBodyBones.Head);
        }
    }

    public class VRMLookAtHead : MonoBehaviour
    {
        public Transform Head;
    }

    public struct OffsetOnTransform
    {
        public Transform Transform;
        public Matrix4x4 OffsetRotation;
    }

    /// <summary>Maps a gaze angle of up to CurveXRangeDegree to a bone angle of up to CurveYRangeDegree.</summary>
    public class CurveMapper
    {
        public float CurveXRangeDegree, CurveYRangeDegree;
        public CurveMapper(float xRange, float yRange) { CurveXRangeDegree = xRange; CurveYRangeDegree = yRange; }
    }

    public class VRMLookAtBoneApplyer : MonoBehaviour
    {
        public OffsetOnTransform LeftEye, RightEye;
        public CurveMapper HorizontalOuter = new CurveMapper(90, 10), HorizontalInner = new CurveMapper(90, 10),
            VerticalDown = new CurveMapper(90, 10), VerticalUp = new CurveMapper(90, 10);
    }
}
