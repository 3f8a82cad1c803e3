/*
 * Drives a CameraFilterPack_Blur_Focus component added to the volume's GameObject. Each property
 * keeps its UI value in a field and forwards a value to the component. Intensity is mapped onto
 * the component's blur size, and the direction values become its center coordinates. The
 * constructor sets Enable to false before Reset, so the filter starts off.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using VRoidStudio.Application;

namespace VRoidStudio.PhotoBooth
{
  internal class MotionBlurParameters : BindableBase
  {
    public MotionBlurParameters(PostProcessVolume volume)
    {
      cameraFilterPack_Blur_Focus = volume.gameObject.AddComponent<CameraFilterPack_Blur_Focus>();
      cameraFilterPack_Blur_Focus._Eyes = 64;
      // The shader is looked up by name at runtime and assigned to the filter.
      cameraFilterPack_Blur_Focus.SCShader = Shader.Find("CameraFilterPack/Blur_Focus");
      Enable = false;
      Reset();
    }

    public void Reset()
    {
      Intensity = 0.5f;
      DirectionX = 0;
      DirectionY = 0;
    }

    public bool Enable
    {
      get { return enable; }
      set
      {
        enable = value;
        cameraFilterPack_Blur_Focus.enabled = enable;
        OnPropertyChanged("Enable");
      }
    }

    public float Intensity
    {
      // This returns the stored, unclamped value, not the component's _Size.
      get { return intensity; }
      set
      {
        intensity = value;
        // Intensity in 0..1 maps linearly onto a size of 5..10, then is clamped. For example, 0.5
        // gives 7.5, 2 gives 15 and is clamped to 10, and -1 gives 0 and is clamped to 5.
        cameraFilterPack_Blur_Focus._Size = Mathf.Clamp(intensity * (10f - 5f) + 5, 5f, 10f);
        OnPropertyChanged("Intensity");
      }
    }

    public float DirectionX
    {
      get { return directionX; }
      set
      {
        directionX = value;
        // The direction goes straight to the blur center, with no scaling.
        cameraFilterPack_Blur_Focus.CenterX = directionX;
        OnPropertyChanged("DirectionX");
      }
    }

    public float DirectionY
    {
      get { return directionY; }
      set
      {
        directionY = value;
        cameraFilterPack_Blur_Focus.CenterY = directionY;
        OnPropertyChanged("DirectionY");
      }
    }

    private CameraFilterPack_Blur_Focus cameraFilterPack_Blur_Focus;
    private bool enable;
    private float intensity;
    private float directionX;
    private float directionY;
  }
}
