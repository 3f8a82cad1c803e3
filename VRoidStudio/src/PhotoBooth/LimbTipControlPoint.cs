/*
 * Tip handle of a limb: it forwards drag hits to OnTipControlPointDrag and, in each LateUpdate,
 * remembers the last tip target position that left the tip bone with a valid position.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal class LimbTipControlPoint : ControlPoint
    {
        private LimbIK limbIk;
        private Animator animator;
        
        private Vector3 prevTargetPosition;

        protected override void Start()
        {
            base.Start();
            OriginalColor = Color.magenta;
        }

        public void Initialize(LimbIK limbIk, Animator animator)
        {
            this.limbIk = limbIk;
            this.animator = animator;
        }
        
        /// <summary>
        /// TipTargetを移動させ、角度を調整した結果、足など先の部位が正しく調整できないことがある。
        /// そのため、張り付くところまで離れた時点で、TipTargetを古い位置に戻し、何とか移動をやめるようにする。
        /// </summary>
        protected void LateUpdate()
        {
            // Does nothing until Initialize has set the limb.
            if (limbIk != null)
            {
                if (PoseEditorUtil.IsNan(limbIk.TipReference.position))
                {
                    // When the tip bone has a NaN position, the target returns to the last good
                    // position and Animator.Update(0) re-evaluates the pose at once without
                    // advancing time.
                    limbIk.TipTarget.position = prevTargetPosition;
                    animator.Update(0);
                }
                else
                {
                    prevTargetPosition = limbIk.TipTarget.position;
                }
            }
        }

        public override void OnDrag(Ray ray)
        {
            var position = CalculateIntersectPoint(ray);
            if (position.HasValue)
            {
                var p = position.Value;
                limbIk.OnTipControlPointDrag(p);
            }

            base.OnDrag(ray);
        }
    }
}
