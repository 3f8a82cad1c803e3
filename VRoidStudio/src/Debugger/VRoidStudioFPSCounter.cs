/*
 * Publishes a frame-rate label with change notifications, recomputed about twice a second as
 * frames over elapsed time, and clears it on disable.
 */
using UnityEngine;
using VRoidStudio.Application;

namespace VRoidStudio.Debugger
{
    class VRoidStudioFPSCounter : BindableMonoBehaviour
    {
        string fps;
        public string FPS
        {
            get
            {
                return fps;
            }
            set
            {
                fps = value;
                OnPropertyChanged("FPS");
            }
        }

        void OnDisable()
        {
            FPS = "";
        }

        int frameCount;
        float elapsedTime;
        private void Update()
        {
            ++frameCount;
            elapsedTime += Time.deltaTime;
            // For example, 31 frames over 0.52 s gives 59.615..., shown as "FPS:59.6"; both
            // counters restart after each report.
            if (elapsedTime > 0.5f)
            {
                FPS = "FPS:" + System.Math.Round(frameCount / elapsedTime, 1, System.MidpointRounding.AwayFromZero).ToString();
                frameCount = 0;
                elapsedTime = 0.0f;
            }
        }
    }
}
