// Stand-in for the Colorful image effects: components that keep their settings and draw nothing.
using UnityEngine;

namespace Colorful
{
    public class ComicBook : MonoBehaviour
    {
        public float StripAngle = 0.6f, StripDensity = 180f, StripThickness = 0.5f, Amount = 1f;
        public Vector2 StripLimits = new Vector2(0.25f, 0.4f);
        public Color StripInnerColor = new Color(0.3f, 0.3f, 0.3f), StripOuterColor = new Color(0.8f, 0.8f, 0.8f),
            FillColor = new Color(0.1f, 0.1f, 0.1f);
    }

    public class Kuwahara : MonoBehaviour
    {
        public int Radius = 3;
    }
}
