/*
 * Shows a custom mouse cursor while work is in progress. A coroutine started in Start wakes every
 * 0.1 seconds and applies progressCursorTexture whenever IsProgressCursorActive is set. Switching
 * the flag off restores the default cursor at once. The texture and the flag are both set from
 * outside.
 */
using System.Collections;
using UnityEngine;

namespace MilaBex.Studio.Progress.Component
{
    /// <summary>
    /// ロード中などに表示される、マウスカーソルのグルグルアニメーションを制御する。
    /// </summary>
    public sealed class ProgressCursorAnimator : MonoBehaviour
    {
        private const float animationIntervalSeconds = 0.1f;

        public Texture2D progressCursorTexture;

        private bool _isProgressCursorActive;
        /// <summary>
        /// The setter reacts only to real changes. Setting true has no immediate effect: the custom
        /// cursor appears on the next tick, at most 0.1 s later.
        /// </summary>
        public bool IsProgressCursorActive
        {
            get => _isProgressCursorActive;
            set
            {
                var oldValue = _isProgressCursorActive;
                var newValue = value;
                _isProgressCursorActive = value;
                if (oldValue != newValue)
                {
                    OnIsProgressCursorActiveChanged(oldValue: oldValue, newValue: newValue);
                }
            }
        }

        private void Start()
        {
            StartCoroutine(CursorUpdateCoroutine());
        }

        private IEnumerator CursorUpdateCoroutine()
        {
            // Runs for the component's lifetime. While the flag is on, the cursor is reapplied
            // each tick with its hotspot at the texture's top-left corner.
            while (true)
            {
                yield return new WaitForSeconds(animationIntervalSeconds);
                if (!IsProgressCursorActive)
                {
                    continue;
                }
                Cursor.SetCursor(progressCursorTexture, Vector2.zero, CursorMode.Auto);
            }
        }

        private void OnIsProgressCursorActiveChanged(bool oldValue, bool newValue)
        {
            if (!newValue)
            {
                ResetCursor();
            }
        }

        private void ResetCursor()
        {
            // A null texture makes Unity fall back to the default system cursor.
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }
}
