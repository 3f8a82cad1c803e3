/*
 * Adds a new ColorGrading settings object to the given volume's profile and exposes its values as
 * bindable properties that raise change notifications. The constructor first creates and registers
 * the settings. It then calls Reset to copy in values from the DefaultProfile resource. Finally it
 * applies the enabled flag, which is still false at that point, so color grading starts off.
 * Temperature is negated in both its getter and its setter.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using VRoidStudio.Application;
using MilaBex.UI;

namespace VRoidStudio.PhotoBooth
{
  internal class ColorGradingParameters : BindableBase
  {
    public ColorGradingParameters(PostProcessVolume volume)
    {
      colorGrading = ScriptableObject.CreateInstance<ColorGrading>();
      volume.profile.settings.Add(colorGrading);
      // Reset writes through the property setters into colorGrading, so it must run after
      // colorGrading is created.
      Reset();
      colorGrading.enabled.Override(Enable);
    }

    public void Reset()
    {
      ColorGrading defaultSetting;
      // The profile is loaded on every Reset, and the values below are taken from its ColorGrading
      // entry.
      var profile = Resources.Load<PostProcessProfile>("DefaultProfile");
      profile.TryGetSettings<ColorGrading>(out defaultSetting);
      Temperature = defaultSetting.temperature;
      Tint = defaultSetting.tint;
      HueShift = defaultSetting.hueShift;
      Saturation = defaultSetting.saturation;
      Contrast = defaultSetting.contrast;
      ColorFilter = ScreenColor.FromUnityColor(defaultSetting.colorFilter);
    }

    public bool Enable
    {
      get { return enable; }
      set
      {
        enable = value;
        OnPropertyChanged("Enable");
        // Override sets the value and also marks the parameter as overridden, so the volume
        // applies it.
        colorGrading.enabled.Override(Enable);
      }
    }

    public float Temperature
    {
      // The UI value and the effect value have opposite signs. Setting 20 stores -20 in the
      // effect, and the getter reads 20 back.
      get { return -colorGrading.temperature; }
      set { colorGrading.temperature.Override(-value); OnPropertyChanged("Temperature"); }
    }

    public float Tint
    {
      get { return colorGrading.tint; }
      set { colorGrading.tint.Override(value); OnPropertyChanged("Tint"); }
    }

    public float HueShift
    {
      get { return colorGrading.hueShift; }
      set { colorGrading.hueShift.Override(value); OnPropertyChanged("HueShift"); }
    }

    public float Saturation
    {
      get { return colorGrading.saturation; }
      set { colorGrading.saturation.Override(value); OnPropertyChanged("Saturation"); }
    }

    public float Contrast
    {
      get { return colorGrading.contrast; }
      set { colorGrading.contrast.Override(value); OnPropertyChanged("Contrast"); }
    }

    public ScreenColor ColorFilter
    {
      get { return ScreenColor.FromUnityColor(colorGrading.colorFilter); }
      set { colorGrading.colorFilter.Override(value.Color); OnPropertyChanged("ColorFilter"); }
    }

    private ColorGrading colorGrading;
    private bool enable;
  }
}
