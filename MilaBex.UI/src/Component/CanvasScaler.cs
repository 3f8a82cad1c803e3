/*
 * Drives the scaleFactor and referencePixelsPerUnit of the Canvas on this GameObject from the
 * display scale, multiplied by the user-set ScaleFactor. OnEnable collects window handles from
 * WindowsStandaloneWindowTitle. Each Update asks WindowsPlugin for the scale of those windows, or
 * derives one as overridingDpi / 72. The canvas is written only when that scale or ScaleFactor has
 * changed. The instance that ran Awake last is kept statically so GetCanvasScaleFactor can report
 * its canvas scale.
 */
using UnityEngine;
using System.Collections.Generic;
using StandaloneWindowTitleChanger;

namespace MilaBex.UI.Component
{
    [RequireComponent(typeof(Canvas))]
    public sealed class CanvasScaler : MonoBehaviour
    {
        public float ScaleFactor { get; set; } = 1.0f;

        private float _lastMobileDpi = 0f;
        private float _lastStandaloneAdditionalScaleFactor = 0f;
        /// <summary>
        /// All three start at zero while ScaleFactor starts at 1, so the first Update fails the
        /// change check and writes the canvas.
        /// </summary>
        private float _lastScaleFactor = 0f;

        private List<System.IntPtr> _windowHandles = new List<System.IntPtr>();

        Canvas _cachedCanvas = null;
        Canvas GetCanvas()
        {
            if (_cachedCanvas == null)
            {
                _cachedCanvas = GetComponent<Canvas>();
            }
            return _cachedCanvas;
        }

        static CanvasScaler s_instance;

        private void Awake()
        {
            s_instance = this;
        }

        public static float GetCanvasScaleFactor()
        {
            // _cachedCanvas is filled only once GetCanvas has run, which happens after a change is
            // detected. Until then this returns 1.
            if (s_instance != null && s_instance._cachedCanvas != null)
            {
                return s_instance._cachedCanvas.scaleFactor;
            }
            return 1;
        }

        /// <summary>
        /// A non-zero value replaces the system scale; for example, 144 gives 144 / 72 = 2.
        /// </summary>
        public static float overridingDpi = 0;

        public string DebugText
        {
            get
            {
                return $"ScaleFactor={ScaleFactor}" +
                $" StandaloneAdditionalScaleFactor={_lastStandaloneAdditionalScaleFactor} " +
                $" MobileDpi={_lastMobileDpi}" +
                $" Screen.dpi={Screen.dpi}";
            }
        }

        private void OnEnable()
        {
            try
            {
                // If the handles cannot be read, the exception is logged and the previous list,
                // initially empty, is kept.
                _windowHandles = WindowsStandaloneWindowTitle.GetUnityWindowHandles();
            }
            catch (StandaloneWindowTitleChangeException e)
            {
                Debug.LogException(e);
            }
        }

        private void Update()
        {
            UpdateStandalone();

            // Recorded after UpdateStandalone compares against it, so a ScaleFactor change made
            // between frames is detected once.
            _lastScaleFactor = ScaleFactor;
        }

        private void UpdateStandalone()
        {
            float scaleFactor;
            if (overridingDpi == 0)
            {
                scaleFactor = WindowsPlugin.GetWindowScaleFactor(_windowHandles);
            }
            else
            {
                scaleFactor = overridingDpi / 72;
            }

            // Approximate comparison on both inputs avoids rewriting the canvas every frame.
            if (Mathf.Approximately(_lastStandaloneAdditionalScaleFactor, scaleFactor) && Mathf.Approximately(_lastScaleFactor, ScaleFactor))
            {
                return;
            }

            var canvas = GetCanvas();
            if (canvas == null)
            {
                return;
            }

            // Example: a system scale of 1.5 and a ScaleFactor of 2 give canvas.scaleFactor 3 and
            // referencePixelsPerUnit 150.
            canvas.scaleFactor = scaleFactor * ScaleFactor;
            canvas.referencePixelsPerUnit = 100.0f * scaleFactor;
            _lastStandaloneAdditionalScaleFactor = scaleFactor;
        }

        private void UpdateMobile()
        {
            float dpi;
            if (overridingDpi == 0)
            {
                dpi = Screen.dpi;
                // Screen.dpi reports 0 when unknown, so 160 is used; that gives 160 / 72, about
                // 2.22, before ScaleFactor is applied.
                if (dpi == 0)
                {
                    dpi = 160f;
                }
            }
            else
            {
                dpi = overridingDpi;
            }

            if (Mathf.Approximately(_lastMobileDpi, dpi) && Mathf.Approximately(_lastScaleFactor, ScaleFactor))
            {
                return;
            }

            var canvas = GetCanvas();
            if (canvas == null)
            {
                return;
            }

            canvas.scaleFactor = (dpi / 72) * ScaleFactor;
            canvas.referencePixelsPerUnit = 100.0f * dpi / 72;
            _lastMobileDpi = dpi;
        }
    }
}
