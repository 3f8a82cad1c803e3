/*
 * Poses the attached Animator at one point of a chosen state; Initialize must run first, since the
 * other methods use the cached Animator.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    [RequireComponent(typeof(Animator))]
    public class AnimationPreviewer : MonoBehaviour
    {
        private Animator _animator;

        public void Initialize()
        {
            _animator = GetComponent<Animator>();
        }

        public void SetController(RuntimeAnimatorController controller)
        {
            _animator.runtimeAnimatorController = controller;
        }

        public void Preview(string stateName, int layerIndex, float normalizedTime = 0.5f)
        {
            _animator.gameObject.SetActive(false);
            _animator.gameObject.SetActive(true);
            _animator.SetLayerWeight(layerIndex, 1);
            _animator.Play(stateName, layerIndex, normalizedTime);
            // Update with zero delta applies the pose immediately without advancing time.
            _animator.Update(0);
        }
    }
}
