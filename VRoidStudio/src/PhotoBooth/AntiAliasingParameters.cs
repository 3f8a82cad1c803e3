/*
 * Switches the photo booth camera between the project's own MSAA level and a raised one. Enable
 * turns the camera's MSAA, dynamic resolution and HDR flags on or off together. When enabled it
 * picks 8 samples if High is set and 4 otherwise; when disabled it restores the level read at
 * construction. High and Low ignore writes while disabled.
 */
using UnityEngine;
using VRoidStudio.Application;

namespace VRoidStudio.PhotoBooth
{
  internal class AntiAliasingParameters : BindableBase
  {
    private readonly Camera _photoBoothCamera;
    private readonly int _defaultAntiAliasing;
    private bool enable;
    private bool high;
    private bool low;

    public AntiAliasingParameters(Camera photoBoothCamera)
    {
      // Read before anything changes it, so turning the feature off can put back the project's own
      // setting.
      _defaultAntiAliasing = QualitySettings.antiAliasing;

      _photoBoothCamera = photoBoothCamera;
      // Runs the setter, which touches the camera, so the camera must be assigned first; starting
      // disabled clears the three camera flags.
      Enable = false;
    }

    //アンチエイリアス設定を変更する
    private void ChangeQuality(int value)
    {
      // Writes Unity's global quality setting, not a per-camera value.
      QualitySettings.antiAliasing = value;
    }

    //有効
    public bool Enable
    {
      get => enable;
      set
      {
        enable = value;
        _photoBoothCamera.allowMSAA = enable;
        _photoBoothCamera.allowDynamicResolution = enable;
        _photoBoothCamera.allowHDR = enable;

        if (!enable)
        {
          ChangeQuality(_defaultAntiAliasing);
        }
        else
        {
          if (High)
          {
            ChangeQuality(8);
          }
          else
          {
            ChangeQuality(4);
          }
        }

        OnPropertyChanged();
      }
    }

    //高
    public bool High
    {
      get => high;
      set
      {
        if (!Enable)
        {
          //Press禁止
          return;
        }

        high = value;
        OnPropertyChanged();
        if (value)
        {
          ChangeQuality(8);
        }
      }
    }

    //低
    public bool Low
    {
      get => low;
      set
      {
        if (!Enable)
        {
          //Press禁止
          return;
        }

        low = value;
        OnPropertyChanged();
        if (value)
        {
          ChangeQuality(4);
        }
      }
    }
  }
}
