/*
 * Draws a two-point line from a look-at control point's reference transform to the point itself.
 * Initialize must run before rendering. Each render sets the width multiplier to the camera's
 * distance from the point, so at 2 units the width becomes 0.001 × 2 = 0.002 and the line keeps
 * about the same on-screen width.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  [RequireComponent(typeof (LineRenderer))]
  internal class ConstantLine : MonoBehaviour
  {
    private const float LineWidth = 0.001f;
    private LineRenderer _line;
    private LookAtControlPoint _controlPoint;
    private readonly Gradient DefaultGradient = new Gradient()
    {
      colorKeys = new GradientColorKey[2]
      {
        new GradientColorKey(Color.cyan, 0.0f),
        new GradientColorKey(Color.blue, 1f)
      }
    };

    public void Initialize(LookAtControlPoint controlPoint)
    {
      this._controlPoint = controlPoint;
      this._line = this.GetComponent<LineRenderer>();
      this._line.startWidth = 1f / 1000f;
      this._line.endWidth = 1f / 1000f;
      this._line.positionCount = 2;
      // Each call creates a new material instance.
      this._line.material = new Material(Shader.Find("Sprites/Default"));
      this._line.colorGradient = this.DefaultGradient;
    }

    private void OnWillRenderObject()
    {
      Vector3 position = Camera.current.transform.position;
      this._line.widthMultiplier = Vector3.Distance(this._controlPoint.transform.position, position);
      this._line.SetPosition(0, this._controlPoint.referenceTransform.position);
      this._line.SetPosition(1, this._controlPoint.transform.position);
    }
  }
}
