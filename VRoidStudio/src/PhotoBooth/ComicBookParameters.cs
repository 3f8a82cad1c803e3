/*
 * Adds ComicBook and Kuwahara components to the volume's GameObject and maps bindable properties
 * onto their fields. These are components, not profile settings. Enable gates both effects.
 * Kuwahara runs only while Enable is true and Oil is positive. Reset applies fixed defaults rather
 * than values from an asset.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Colorful;
using VRoidStudio.Application;
using MilaBex.UI;

namespace VRoidStudio.PhotoBooth
{
  internal class ComicBookParameters : BindableBase
  {
    public ComicBookParameters(PostProcessVolume volume)
    {
      comicBook = volume.gameObject.AddComponent<ComicBook>();
      kuwahara = volume.gameObject.AddComponent<Kuwahara>();
      // The enable field is still false here, so both components start disabled.
      comicBook.enabled = Enable;
      kuwahara.enabled = Enable;
      // Reset sets Oil to 0, which keeps Kuwahara disabled even after Enable turns on.
      Reset();
    }

    public void Reset()
    {
      Amount = 0.5f;
      StripAngle = 0.6f;
      StripDensity = 180;
      StripThickness = 0.5f;
      StripLimitsMin = 0.5f;
      StripLimitsMax = 0.68f;
      // The defaults are grey levels that go from a dark fill, through a mid-grey inner strip, to
      // a light outer strip.
      FillColor = ScreenColor.FromUnityColor(new Color(0.1f, 0.1f, 0.1f));
      StripInnerColor = ScreenColor.FromUnityColor(new Color(0.3f, 0.3f, 0.3f));
      StripOuterColor = ScreenColor.FromUnityColor(new Color(0.8f, 0.8f, 0.8f));
      Oil = 0;
    }

    public bool Enable
    {
      get { return enable; }
      set
      {
        // Only a real change does anything, so setting the same value again raises no
        // notification.
        if (enable != value)
        {
          enable = value;
          comicBook.enabled = enable;
          OnPropertyChanged("Enable");
          if (enable)
          {
            // Turning the effect on restores Kuwahara only when a positive radius is set. With Oil
            // 3 it turns on, and with Oil 0 it stays off.
            if (Oil > 0)
            {
              kuwahara.enabled = enable;
            }
          }
          else
          {
            kuwahara.enabled = false;
          }
        }
      }
    }

    /// <summary>
    /// Any zero or negative radius disables Kuwahara and any positive one enables it, but only
    /// while Enable is true.
    /// </summary>
    public int Oil
    {
      get { return kuwahara.Radius; }
      set
      {
          if (value <= 0)
          {
              kuwahara.enabled = false;
          }
          else
          {
              kuwahara.enabled = enable;
          }
          // The radius is stored even when it is zero or negative, so Oil reads back exactly the
          // value that was set.
          kuwahara.Radius = value;
          OnPropertyChanged("Oil");
      }
    }

    public float Amount
    {
      get { return comicBook.Amount; }
      set { comicBook.Amount = value; OnPropertyChanged("Amount"); }
    }

    public float StripAngle
    {
      get { return comicBook.StripAngle; }
      set { comicBook.StripAngle = value; OnPropertyChanged("StripAngle"); }
    }

    public float StripDensity
    {
      get { return comicBook.StripDensity; }
      set { comicBook.StripDensity = value; OnPropertyChanged("StripDensity"); }
    }

    public float StripThickness
    {
      get { return comicBook.StripThickness; }
      set { comicBook.StripThickness = value; OnPropertyChanged("StripThickness"); }
    }

    public float StripLimitsMin
    {
      get { return comicBook.StripLimits.x; }
      // StripLimits is a Vector2 that is replaced whole, keeping the other component. Min and max
      // are not checked against each other. Reset yields (0.5, 0.68).
      set { comicBook.StripLimits = new Vector2(value, comicBook.StripLimits.y); OnPropertyChanged("StripLimitsMin"); }
    }

    public float StripLimitsMax
    {
      get { return comicBook.StripLimits.y; }
      set { comicBook.StripLimits = new Vector2(comicBook.StripLimits.x, value); OnPropertyChanged("StripLimitsMax"); }
    }

    public ScreenColor FillColor
    {
      get { return ScreenColor.FromUnityColor(comicBook.FillColor); }
      set { comicBook.FillColor = value.Color; OnPropertyChanged("FillColor"); }
    }

    public ScreenColor StripInnerColor
    {
      get { return ScreenColor.FromUnityColor(comicBook.StripInnerColor); }
      set { comicBook.StripInnerColor = value.Color; OnPropertyChanged("StripInnerColor");}
    }

    public ScreenColor StripOuterColor
    {
      get { return ScreenColor.FromUnityColor(comicBook.StripOuterColor); }
      set { comicBook.StripOuterColor = value.Color; OnPropertyChanged("StripOuterColor"); }
    }
    
    private ComicBook comicBook;
    private Kuwahara kuwahara;
    private bool enable;
  }
}
