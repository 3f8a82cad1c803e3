/*
 * Tracks the rect's world-space size, rounded to whole units, and fires RectTransformSizeChange
 * whenever Size is assigned. That happens at Start and on each dimension change. With filtering
 * on, sizes that are not positive on both axes are rejected, and a stored size like that is
 * replaced by (1,1).
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace MilaBex.UI.Component
{
    public sealed class RectTransformSizeObserver : UIBehaviour
    {
        [SerializeField] private bool _filterNegativeSize = true;

        public bool FilterNegativeSize
        {
            get => _filterNegativeSize;
            set
            {
                _filterNegativeSize = value;
                FixSizeIfNeeded();
            }
        }

        public RectTransformSizeChangeEvent RectTransformSizeChange = new RectTransformSizeChangeEvent();

        private Vector2 RawSize
        {
            get
            {
                // GetWorldCorners fills bottom-left through bottom-right, so corners 2 and 0 span
                // the world extent. For example, 99.6 by 0.4 rounds to (100,0), which the filter
                // rejects because y is 0.
                Vector3[] corners = new Vector3[4];
                ((RectTransform)transform).GetWorldCorners(corners);
                Vector3 dv = corners[2] - corners[0];
                return (Vector2Int.RoundToInt(dv));
            }
        }

        /// <summary>
        /// Starts at (1,1), so the stored size is positive even before the first fetch.
        /// </summary>
        private Vector2 _size = Vector2.one;

        public Vector2 Size
        {
            get => _size;
            private set
            {
                _size = value;
                // Fires on every assignment, even when the value is unchanged.
                RectTransformSizeChange.Invoke();
            }
        }

        private void Start()
        {
            FetchSize();
            FixSizeIfNeeded();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            FetchSize();
            FixSizeIfNeeded();
        }

        private void FetchSize()
        {
            Vector2 size = RawSize;

            if (!_filterNegativeSize || size is { x: > 0, y: > 0 })
            {
                Size = size;
            }
        }

        private void FixSizeIfNeeded()
        {
            if (_filterNegativeSize)
            {
                // Also covers turning the filter on after a non-positive size was stored.
                if (_size is not { x: > 0, y: > 0 })
                {
                    Size = Vector2.one;
                }
            }
        }

        public sealed class RectTransformSizeChangeEvent : UnityEvent
        {
        }
    }
}
