/*
 * Adds its own Bloom effect to a post-process volume and exposes its switch, intensity, soft knee
 * and color as bindable properties. Each setter overrides the matching Bloom parameter and
 * notifies bindings. Reset copies those values from the Bloom settings in the DefaultProfile
 * resource.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using MilaBex.UI;
using VRoidStudio.Application;

namespace VRoidStudio.PhotoBooth
{
  internal class BloomParameters : BindableBase
  {
    private Bloom bloom;
    private bool enable;

    public BloomParameters(PostProcessVolume volume)
    {
      // A new Bloom instance goes into the given volume's profile, so the effect lives in that
      // profile and not in DefaultProfile.
      bloom = ScriptableObject.CreateInstance<Bloom>();
      volume.profile.settings.Add(bloom);
      bloom.enabled.Override(Enable);

      Reset();
    }

    public bool Enable
    {
      get => enable;
      set
      {
        enable = value;
        bloom.enabled.Override(Enable);
        OnPropertyChanged();
      }
    }

    public void Reset()
    {
      var defaultBloom = Resources.Load<PostProcessProfile>("DefaultProfile");
      defaultBloom.TryGetSettings(out Bloom defaultValBloom);

      // Goes through the setters, so each copied value also raises a change notification.
      Intensity = defaultValBloom.intensity.value;
      SoftKnee = defaultValBloom.softKnee.value;
      Color = ScreenColor.FromUnityColor(defaultValBloom.color.value);
    }

    public float Intensity
    {
      get => bloom.intensity.value;
      set
      {
        bloom.intensity.Override(value);
        OnPropertyChanged();
      }
    }

    public float SoftKnee
    {
      get => bloom.softKnee.value;
      set
      {
        bloom.softKnee.Override(value);
        OnPropertyChanged();
      }
    }

    public ScreenColor Color
    {
      get => ScreenColor.FromUnityColor(bloom.color.value);
      set
      {
        bloom.color.Override(value.Color);
        OnPropertyChanged();
      }
    }
  }
}
