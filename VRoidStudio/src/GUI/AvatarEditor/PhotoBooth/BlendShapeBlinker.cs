/*
 * Drives automatic blinking on the avatar's "Face" mesh by animating the left and right eye-close
 * blend shapes on top of the values the facial sliders hold. Init supplies the slider setters and
 * the mesh. Play restarts a coroutine that waits for Init, then loops through a random pause,
 * closing, holding and opening. Each frame's weight is computed from the current slider values,
 * and Stop or disabling the component halts the loop and writes the plain slider values back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    internal class BlendShapeBlinker : MonoBehaviour
    {
        [SerializeField]
        float interVal = 5.0f;
        [SerializeField]
        float closingTime = 0.06f;
        [SerializeField]
        float openingSeconds = 0.03f;
        [SerializeField]
        float closeSeconds = 0.1f;
        [SerializeField]
        float maxVal = 100f;

        /// <summary>
        /// Indexed by the PhotoBoothViewModel category constants, so the list must hold an entry at
        /// each of the six indices read below.
        /// </summary>
        private List<ObservableFacialBlendShapeSetter> eyeBlendShapeList;
        private ObservableFacialBlendShapeSetter EyeBlendShapeSetterBoth
        {
            get { return eyeBlendShapeList[PhotoBoothViewModel.EyeBlendShapeCategory_Both]; }
        }
        private ObservableFacialBlendShapeSetter EyeBlendShapeSetterR
        {
            get { return eyeBlendShapeList[PhotoBoothViewModel.EyeBlendShapeCategory_Right]; }
        }
        private ObservableFacialBlendShapeSetter EyeBlendShapeSetterL
        {
            get { return eyeBlendShapeList[PhotoBoothViewModel.EyeBlendShapeCategory_Left]; }
        }
        private ObservableFacialBlendShapeSetter JoyBlendShapeSetterBoth
        {
            get { return eyeBlendShapeList[PhotoBoothViewModel.EyeBlendShapeCategory_Joy]; }
        }
        private ObservableFacialBlendShapeSetter JoyBlendShapeSetterR
        {
            get { return eyeBlendShapeList[PhotoBoothViewModel.EyeBlendShapeCategory_JoyRight]; }
        }
        private ObservableFacialBlendShapeSetter JoyBlendShapeSetterL
        {
            get { return eyeBlendShapeList[PhotoBoothViewModel.EyeBlendShapeCategory_JoyLeft]; }
        }
        private int EyeCloseIndexL
        {
            get { return smr.sharedMesh.GetBlendShapeIndex(EyeBlendShapeSetterL.Key); }
        }
        private int EyeCloseIndexR
        {
            get { return smr.sharedMesh.GetBlendShapeIndex(EyeBlendShapeSetterR.Key); }
        }
        /// <summary>
        /// Total closure the sliders already apply to the left eye; a blink adds only the remainder
        /// up to maxVal.
        /// </summary>
        private float EyeClosingL
        {
            get { return EyeBlendShapeSetterL.Value + EyeBlendShapeSetterBoth.Value + JoyBlendShapeSetterL.Value + JoyBlendShapeSetterBoth.Value + joyBlendShape.Value;  }
        }
        private float EyeClosingR
        {
            get { return EyeBlendShapeSetterR.Value + EyeBlendShapeSetterBoth.Value + JoyBlendShapeSetterR.Value + JoyBlendShapeSetterBoth.Value + joyBlendShape.Value; }
        }

        private ObservableFacialBlendShapeSetter joyBlendShape;
        private bool initialized = false;
        private SkinnedMeshRenderer smr;

        public void Init(List<ObservableFacialBlendShapeSetter> eyeBlendShapelist, ObservableFacialBlendShapeSetter joyBlendShape, GameObject avatar)
        {
            this.eyeBlendShapeList = eyeBlendShapelist;
            this.joyBlendShape = joyBlendShape;
            // Null when the avatar has no "Face" child or that child has no SkinnedMeshRenderer.
            smr = avatar.transform.Find("Face")?.GetComponent<SkinnedMeshRenderer>();
            initialized = true;
        }

        /// <summary>
        /// Interpolation uses real time, so a blink runs at the same speed under any
        /// Time.timeScale; a zero duration ends after one frame.
        /// </summary>
        IEnumerator SetFaceBlendShapeWeight(float from, float to, float duration)
        {
            var start = Time.realtimeSinceStartup;
            var rate = 0f;

            while (rate < 1.0f)
            {
                var sim = Mathf.Lerp(from, to, rate);
                // With maxVal 100, left slider 0 and both-eyes slider 20, full closure (sim 1)
                // sets the left shape to 0 + 1 × (100 − 20) = 80, which together with the
                // both-eyes shape at 20 totals 100.
                smr.SetBlendShapeWeight(EyeCloseIndexL, EyeBlendShapeSetterL.Value + sim * (maxVal - EyeClosingL));
                smr.SetBlendShapeWeight(EyeCloseIndexR, EyeBlendShapeSetterR.Value + sim * (maxVal - EyeClosingR));
                yield return null;
                rate = (Time.realtimeSinceStartup - start) / duration;
            }
            // The loop exits on the frame where rate reaches 1 without writing, so the exact end
            // value is written here.
            smr.SetBlendShapeWeight(EyeCloseIndexL, EyeBlendShapeSetterL.Value + to * (maxVal - EyeClosingL));
            smr.SetBlendShapeWeight(EyeCloseIndexR, EyeBlendShapeSetterR.Value + to * (maxVal - EyeClosingR));
        }

        /// <summary>
        /// まぶたを閉じるコルーチン
        /// </summary>
        /// <returns></returns>
        IEnumerator CloseEyes()
        {
            yield return SetFaceBlendShapeWeight(0f, 1f, closeSeconds);
        }

        /// <summary>
        /// まぶたを開けるコルーチン
        /// </summary>
        /// <returns></returns>
        IEnumerator OpenEyes()
        {
            yield return SetFaceBlendShapeWeight(1f, 0f, openingSeconds);
        }

        IEnumerator BlinkRoutine()
        {
            // Play may be called before Init, and the routine idles until Init sets initialized.
            while (!initialized)
            {
                yield return null;
            }
            // Each cycle waits a random 0 to interVal seconds of real time, closes over
            // closeSeconds, holds for closingTime, then opens over openingSeconds.
            while (true)
            {
                //次の瞬きまで待機
                yield return new WaitForSecondsRealtime(UnityEngine.Random.value * interVal);
                //目を閉じるまで待機
                yield return CloseEyes();
                //目を閉じている時間待機
                yield return new WaitForSecondsRealtime(closingTime);
                //目を開けるまで待機
                yield return OpenEyes();
            }
        }
        /// <summary>
        /// Restores the eye shapes to the slider values alone, removing any blink offset; before
        /// Init or without a face mesh it does nothing.
        /// </summary>
        private void Reset()
        {
            if (!initialized)
            {
                return;
            }
            if (eyeBlendShapeList == null)
            {
                return;
            }
            if (smr != null)
            {
                smr.SetBlendShapeWeight(EyeCloseIndexL, EyeBlendShapeSetterL.Value);
                smr.SetBlendShapeWeight(EyeCloseIndexR, EyeBlendShapeSetterR.Value);
            }
        }
        public void Stop()
        {
            StopAllCoroutines();
            Reset();
        }
        public void Play()
        {
            // Stopping first keeps at most one blink routine running and clears any half-finished
            // blink.
            Stop();
            StartCoroutine(BlinkRoutine());
        }
        private void OnDisable()
        {
            Stop();
        }
    }
}
