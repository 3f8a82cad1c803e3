/*
 * Recomputes the grid's cellSize whenever the rect's dimensions change or MaxCellSize is assigned.
 * Along the start axis it picks the smallest cell count for which cells at MaxCellSize, plus
 * spacing and padding, reach the available length. It then shrinks the cells to share that length
 * evenly. The other dimension follows MaxCellSize's height-to-width ratio, with the insets left
 * out of the scaling and added back afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace MilaBex.UI.Component
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class FlexibleGridLayoutGroup : GridLayoutGroup
    {
        [SerializeField] private Vector2 _maxCellSize;

        [SerializeField] private float _horizontalInset;

        [SerializeField] private float _verticalInset;

        /// <summary>
        /// Forwards to the base start axis. Setting it does not recompute cellSize here; that waits
        /// for the next dimension change or MaxCellSize assignment.
        /// </summary>
        public new Axis startAxis
        {
            get => base.startAxis;
            set => base.startAxis = value;
        }

        public Vector2 MaxCellSize
        {
            get => _maxCellSize;
            set
            {
                _maxCellSize = value;
                UpdateCellSize();
            }
        }

        /// <summary>
        /// Height over width of MaxCellSize. Both callers return early unless x and y are positive,
        /// so this never divides by zero there.
        /// </summary>
        public float ContentAspectRatio => _maxCellSize.y / _maxCellSize.x;

        public float HorizontalInset
        {
            get => _horizontalInset;
            // Changing an inset takes effect only at the next recompute.
            set => _horizontalInset = value;
        }

        public float VerticalInset
        {
            get => _verticalInset;
            set => _verticalInset = value;
        }

        protected override void OnRectTransformDimensionsChange()
        {
            // Recomputes before the base handler runs, so the base handler sees the new cell size.
            UpdateCellSize();
            base.OnRectTransformDimensionsChange();
        }

        private void UpdateCellSize()
        {
            switch (m_StartAxis)
            {
                case Axis.Horizontal:
                    UpdateCellSizeHorizontal();
                    break;
                case Axis.Vertical:
                    UpdateCellSizeVertical();
                    break;
                default:
                    // Reached for any axis value other than the two handled cases.
                    throw new InvalidOperationException();
            }
        }

        private void UpdateCellSizeVertical()
        {
            if (_maxCellSize.x <= 0 || _maxCellSize.y <= 0)
            {
                cellSize = new Vector2(0, 0);
                return;
            }

            float height = GetComponent<RectTransform>().rect.height;
            int rows = 0;
            float totalHeight;
            float padding;
            // The do-while guarantees at least one row, even for a zero or negative rect height.
            do
            {
                rows += 1;
                padding = m_Spacing.y * (rows - 1) + (m_Padding.top + m_Padding.bottom);
                totalHeight = rows * MaxCellSize.y + padding;
            } while (totalHeight < height);

            // The loop stopped at the first count reaching the height, so this is at most
            // MaxCellSize.y. It can be negative if the height is below the padding.
            float maxHeight = (height - padding) / rows;
            // Removes the vertical inset, converts the remaining height to width through the
            // ratio, then adds the horizontal inset.
            float maxWidth = (maxHeight - _verticalInset) / ContentAspectRatio + _horizontalInset;
            cellSize = new Vector2(maxWidth, maxHeight);
        }

        private void UpdateCellSizeHorizontal()
        {
            if (_maxCellSize.x <= 0 || _maxCellSize.y <= 0)
            {
                cellSize = new Vector2(0, 0);
                return;
            }

            float width = GetComponent<RectTransform>().rect.width;
            int cols = 0;
            float totalWidth;
            float padding;
            do
            {
                cols += 1;
                padding = m_Spacing.x * (cols - 1) + (m_Padding.left + m_Padding.right);
                totalWidth = cols * MaxCellSize.x + padding;
            } while (totalWidth < width);

            // Example: width 500, left+right padding 20, spacing 10, MaxCellSize (100,150). Five
            // columns give 5·100+60=560≥500, so the width is (500−60)/5=88. With insets 8 and 4,
            // the height is (88−8)·1.5+4=124.
            float maxWidth = (width - padding) / cols;
            float maxHeight = (maxWidth - _horizontalInset) * ContentAspectRatio + _verticalInset;
            cellSize = new Vector2(maxWidth, maxHeight);
        }
    }
}
