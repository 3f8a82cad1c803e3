/*
 * Snapshots an Animator's settings, its current state on each layer and its parameter values, and
 * later writes them back onto an Animator. CreateAnimatorState reads everything into parallel
 * arrays indexed by layer or by parameter. RestoreToAnimator replays them, forces a tiny update,
 * and only then sets enabled back.
 */
using System;
using System.Linq;
using UnityEngine;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class AnimatorState
    {
        private AnimatorControllerParameter[] parameters;

        private object[] parameterValues;

        private int[] stateFullPathHashes;

        private float[] stateNormalizedTimes;

        private bool enabled;

        private bool applyRootMotion;

        private AnimatorUpdateMode updateMode;

        private AnimatorCullingMode cullingMode;

        /// <summary>
        /// Private so that a snapshot can only come from CreateAnimatorState, which fills every
        /// array.
        /// </summary>
        private AnimatorState()
        {
        }

        public static AnimatorState CreateAnimatorState(Animator animator)
        {
            var state = new AnimatorState();
            state.enabled = animator.enabled;
            state.applyRootMotion = animator.applyRootMotion;
            state.updateMode = animator.updateMode;
            state.cullingMode = animator.cullingMode;

            // One hash and one normalized time per layer, both indexed by layer number, so the two
            // arrays always have the same length.
            var numLayers = animator.layerCount;
            state.stateFullPathHashes = new int[numLayers];
            state.stateNormalizedTimes = new float[numLayers];
            for (var i = 0; i < numLayers; ++i)
            {
                var stateInfo = animator.GetCurrentAnimatorStateInfo(i);
                state.stateFullPathHashes[i] = stateInfo.fullPathHash;
                state.stateNormalizedTimes[i] = stateInfo.normalizedTime;
            }

            // parameterValues[i] holds the boxed bool, int or float read for parameters[i], so the
            // two arrays stay aligned by position.
            state.parameters = animator.parameters.ToArray();
            state.parameterValues = new object[state.parameters.Length];
            for (var i = 0; i < state.parameters.Length; ++i)
            {
                var name = state.parameters[i].name;
                switch (state.parameters[i].type)
                {
                    case AnimatorControllerParameterType.Bool:
                        state.parameterValues[i] = animator.GetBool(name);
                        break;

                    case AnimatorControllerParameterType.Int:
                        state.parameterValues[i] = animator.GetInteger(name);
                        break;

                    case AnimatorControllerParameterType.Float:
                        state.parameterValues[i] = animator.GetFloat(name);
                        break;

                    // A trigger is read as a bool, true while it is set, and is replayed with
                    // SetTrigger on restore.
                    case AnimatorControllerParameterType.Trigger:
                        state.parameterValues[i] = animator.GetBool(name);
                        break;

                    default:
                        throw new InvalidOperationException();
                }
            }

            return state;
        }

        /// <summary>
        /// Settings and parameters are written before the per-layer states, so the forced update
        /// below evaluates with the restored parameters.
        /// </summary>
        public void RestoreToAnimator(Animator animator)
        {
            animator.applyRootMotion = this.applyRootMotion;
            animator.updateMode = this.updateMode;
            animator.cullingMode = this.cullingMode;

            // Walks the captured parameter list, not the target's, and unboxes each value with the
            // type it was read as.
            for (var i = 0; i < this.parameters.Length; ++i)
            {
                var name = this.parameters[i].name;
                switch (this.parameters[i].type)
                {
                    case AnimatorControllerParameterType.Bool:
                        animator.SetBool(name, (bool)this.parameterValues[i]);
                        break;

                    case AnimatorControllerParameterType.Int:
                        animator.SetInteger(name, (int)this.parameterValues[i]);
                        break;

                    case AnimatorControllerParameterType.Float:
                        animator.SetFloat(name, (float)this.parameterValues[i]);
                        break;

                    case AnimatorControllerParameterType.Trigger:
                        // An unset trigger is left alone rather than reset.
                        if ((bool)this.parameterValues[i])
                        {
                            animator.SetTrigger(name);
                        }
                        break;

                    default:
                        throw new InvalidOperationException();
                }
            }

            // States are replayed only when the layer count matches the snapshot: a snapshot of 3
            // layers applied to a 2-layer Animator skips every Play call but still keeps the
            // restored settings and parameters.
            if (animator.layerCount == this.stateFullPathHashes.Length)
            {
                for (var i = 0; i < animator.layerCount; ++i)
                {
                    animator.Play(this.stateFullPathHashes[i], i, this.stateNormalizedTimes[i]);
                }
            }

            // A near-zero step makes the Animator apply the queued Play calls and parameters now,
            // without visibly advancing the animation.
            animator.Update(0.000001f);

            animator.enabled = this.enabled;
        }
    }
}
