// Stand-in for the CameraFilterPack image effects: components that keep their settings and draw nothing.
using UnityEngine;

public class CameraFilterPack_Blur_Focus : MonoBehaviour
{
    public Shader SCShader;
    public float CenterX, CenterY, _Size = 5f, _Eyes = 2f;
}
