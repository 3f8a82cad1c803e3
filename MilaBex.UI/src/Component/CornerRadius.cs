using UnityEngine.UI;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// A graphic whose four corners are rounded by the given radii; a changed radius rebuilds its mesh.
    /// </summary>
    public class CornerRadius : MaskableGraphic
    {
        private float _topLeft, _topRight, _bottomRight, _bottomLeft;

        public float topLeft { get => _topLeft; set => SetRadius(ref _topLeft, value); }
        public float topRight { get => _topRight; set => SetRadius(ref _topRight, value); }
        public float bottomRight { get => _bottomRight; set => SetRadius(ref _bottomRight, value); }
        public float bottomLeft { get => _bottomLeft; set => SetRadius(ref _bottomLeft, value); }

        private void SetRadius(ref float field, float value)
        {
            if (field == value) return;
            field = value;
            SetVerticesDirty();
        }
    }

    /// <summary>
    /// A raw image with rounded corners.
    /// </summary>
    public class CornerRadiusRawImage : RawImage
    {
        private float _topLeft, _topRight, _bottomRight, _bottomLeft;

        public float topLeft { get => _topLeft; set => SetRadius(ref _topLeft, value); }
        public float topRight { get => _topRight; set => SetRadius(ref _topRight, value); }
        public float bottomRight { get => _bottomRight; set => SetRadius(ref _bottomRight, value); }
        public float bottomLeft { get => _bottomLeft; set => SetRadius(ref _bottomLeft, value); }

        private void SetRadius(ref float field, float value)
        {
            if (field == value) return;
            field = value;
            SetVerticesDirty();
        }
    }

    /// <summary>
    /// A triangle graphic (the pointer of a context menu) turned by rotateAngle degrees.
    /// </summary>
    public class Triangle : CornerRadius
    {
        private float _rotateAngle;

        public float rotateAngle
        {
            get => _rotateAngle;
            set
            {
                if (_rotateAngle == value) return;
                _rotateAngle = value;
                SetVerticesDirty();
            }
        }
    }
}
