// Stand-in for the Unity engine's Rect and RectInt: they compute for real.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Rect : IEquatable<Rect>
    {
        private float _xMin, _yMin, _width, _height;

        public Rect(float x, float y, float width, float height)
        {
            _xMin = x; _yMin = y; _width = width; _height = height;
        }

        public static Rect zero => new Rect(0f, 0f, 0f, 0f);

        public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax) => new Rect(xmin, ymin, xmax - xmin, ymax - ymin);

        public float x { get => _xMin; set => _xMin = value; }
        public float y { get => _yMin; set => _yMin = value; }
        public float width { get => _width; set => _width = value; }
        public float height { get => _height; set => _height = value; }

        public Vector2 position
        {
            get => new Vector2(_xMin, _yMin);
            set { _xMin = value.x; _yMin = value.y; }
        }

        public Vector2 size
        {
            get => new Vector2(_width, _height);
            set { _width = value.x; _height = value.y; }
        }

        public Vector2 center
        {
            get => new Vector2(_xMin + _width / 2f, _yMin + _height / 2f);
            set { _xMin = value.x - _width / 2f; _yMin = value.y - _height / 2f; }
        }

        public Vector2 min
        {
            get => new Vector2(xMin, yMin);
            set { xMin = value.x; yMin = value.y; }
        }

        public Vector2 max
        {
            get => new Vector2(xMax, yMax);
            set { xMax = value.x; yMax = value.y; }
        }

        public float xMin
        {
            // Unlike Unity's Rect, whose xMin is x and xMax is x + width, these four take the
            // smaller and larger edge, so a negative size is normalized: for Rect(10, 0, -4, 1)
            // this gives xMin 6 and xMax 10, and Contains at x = 7 is true here but false in
            // Unity.
            get => Math.Min(_xMin, _xMin + _width);
            set { var oldMax = xMax; _xMin = value; _width = oldMax - _xMin; }
        }

        public float yMin
        {
            get => Math.Min(_yMin, _yMin + _height);
            set { var oldMax = yMax; _yMin = value; _height = oldMax - _yMin; }
        }

        public float xMax
        {
            get => Math.Max(_xMin, _xMin + _width);
            set => _width = value - _xMin;
        }

        public float yMax
        {
            get => Math.Max(_yMin, _yMin + _height);
            set => _height = value - _yMin;
        }

        public bool Contains(Vector2 point) => point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;

        public bool Contains(Vector3 point) => Contains((Vector2) point);

        public static bool operator ==(Rect a, Rect b) => a.Equals(b);
        public static bool operator !=(Rect a, Rect b) => !a.Equals(b);

        public bool Equals(Rect other) => x == other.x && y == other.y && width == other.width && height == other.height;
        public override bool Equals(object obj) => obj is Rect other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
        public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
    }

    [Serializable]
    public struct RectInt : IEquatable<RectInt>
    {
        public int x, y, width, height;

        public RectInt(int xMin, int yMin, int width, int height)
        {
            x = xMin; y = yMin; this.width = width; this.height = height;
        }

        public int xMin => Math.Min(x, x + width);
        public int yMin => Math.Min(y, y + height);
        public int xMax => Math.Max(x, x + width);
        public int yMax => Math.Max(y, y + height);

        public bool Equals(RectInt other) => x == other.x && y == other.y && width == other.width && height == other.height;
        public override bool Equals(object obj) => obj is RectInt other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
        public override string ToString() => $"(x:{x}, y:{y}, width:{width}, height:{height})";
    }
}
