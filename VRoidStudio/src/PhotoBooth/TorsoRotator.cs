/*
 * Combines the hip rotation from UpperLegsFK with the UpperChestFK and ShouldersRotator rotations
 * into hip, spine, chest and upper-chest rotations. The values are recomputed whenever any of the
 * three sources raises RotationUpdated, and callers read the results from the properties.
 * Serialization stores only these results.
 */
using UnityEngine;
namespace VRoidStudio.PhotoBooth
{
    class TorsoRotator : IPoseSerializer
    {
        private UpperLegsFK upperLegsFK;
        private UpperChestFK upperChestFK;
        private ShouldersRotator shouldersRotator;

        public string Name { get; set; } = "TorsoRotator";

        public Quaternion HipRotation { get; private set; } = Quaternion.identity;

        public Quaternion SpineRotation { get; private set; } = Quaternion.identity;

        public Quaternion ChestRotation { get; private set; } = Quaternion.identity;

        public Quaternion UpperChestRotation { get; private set; } = Quaternion.identity;

        public TorsoRotator(UpperLegsFK upperLegsFK, UpperChestFK upperChestFK, ShouldersRotator shouldersRotator)
        {
            this.upperLegsFK = upperLegsFK;
            this.upperLegsFK.RotationUpdated += delegate (UpperLegsFK sender) {
                // 太もも稼働の際の体の稼働処理
                CalcTorsoRotation();
            };
            this.upperChestFK = upperChestFK;
            this.upperChestFK.RotationUpdated += delegate (UpperChestFK sender) {
                // 上胸稼働の際の体の稼働処理
                CalcTorsoRotation();
            };
            this.shouldersRotator = shouldersRotator;
            this.shouldersRotator.RotationUpdated += delegate (ShouldersRotator sender) {
                CalcTorsoRotation();
            };
        }

        /// <summary>
        /// 右足と左足の角度から体の各回転角度を算出
        /// </summary>
        private void CalcTorsoRotation()
        {
            var hipRotation = upperLegsFK.CurrentRotation;
            var hipEulerAngles = PoseEditorUtil.Format180Angles(hipRotation.eulerAngles);
            // Counter-rotates the body against the hip. Example: hip Euler (30,0,−15) gives spine
            // and chest (−20,0,10) and upper chest (−10,0,5).
            var chestSpineEulerAngles = hipEulerAngles * -2.0f / 3.0f;
            var upperChestEulerAngles = chestSpineEulerAngles / 2.0f;
            var chestSpineQuaternion = Quaternion.Euler(chestSpineEulerAngles);
            var upperChestQuaternion = Quaternion.Euler(upperChestEulerAngles);

            HipRotation = hipRotation;
            // Composes the hip counter-rotation first, then the upper-chest FK, then the shoulder
            // yaw.
            var spine = chestSpineQuaternion * upperChestFK.CurrentRotation * shouldersRotator.CurrentRotation;
            var spineEulerAngles = spine.eulerAngles;
            spineEulerAngles = PoseEditorUtil.Format180Angles(spineEulerAngles);
            // Clamps x to ±60, z to ±40 and y to ±30. Euler angles taken from a composed
            // quaternion can come back as a different equivalent triple, and the clamps apply to
            // that triple.
            spineEulerAngles.x = Mathf.Clamp(PoseEditorUtil.Format180Angle(spineEulerAngles.x), -60, 60);
            spineEulerAngles.z = Mathf.Clamp(PoseEditorUtil.Format180Angle(spineEulerAngles.z), -40, 40);
            spineEulerAngles.y = Mathf.Clamp(PoseEditorUtil.Format180Angle(spineEulerAngles.y), -30, 30);
            var newSpine = Quaternion.Euler(spineEulerAngles);

            // Spine and chest share one rotation; the upper chest gets half of it via Slerp, plus
            // its own half-sized counter-rotation.
            SpineRotation = newSpine;
            ChestRotation = newSpine;
            UpperChestRotation = upperChestQuaternion * Quaternion.Slerp(Quaternion.identity, newSpine, 0.5f);
        }

        public ISerializedPoseGizmoDefinition Serialize()
        {
            return new SerializedTorsoRotator() {
                Name = this.Name,
                HipRotation = HipRotation,
                SpineRotation = SpineRotation,
                ChestRotation = ChestRotation,
                UpperChestRotation = UpperChestRotation
            };
        }

        /// <summary>
        /// Restores the results directly; nothing is recomputed until a source raises
        /// RotationUpdated again.
        /// </summary>
        public void Deserialize(ISerializedPoseGizmoDefinition definition)
        {
            var serializedTorsoRotator = (SerializedTorsoRotator)definition;
            HipRotation = serializedTorsoRotator.HipRotation;
            SpineRotation = serializedTorsoRotator.SpineRotation;
            ChestRotation = serializedTorsoRotator.ChestRotation;
            UpperChestRotation = serializedTorsoRotator.UpperChestRotation;
        }

        internal class SerializedTorsoRotator : ISerializedPoseGizmoDefinition
        {
            public string Name { get; set; }

            public Quaternion HipRotation { get; set; } = Quaternion.identity;

            public Quaternion SpineRotation { get; set; } = Quaternion.identity;

            public Quaternion ChestRotation { get; set; } = Quaternion.identity;

            public Quaternion UpperChestRotation { get; set; } = Quaternion.identity;
        }
    }
}
