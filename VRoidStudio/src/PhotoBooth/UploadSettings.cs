/*
 * Holds the bindable state for the upload screen: the selected upload target, the two captured
 * images, and the two capture-mode flags. Most other properties are computed from these fields.
 * Each setter raises notifications for the computed properties that depend on it, so bindings
 * refresh without tracking dependencies themselves. Image setters take ownership of textures and
 * destroy the one they replace.
 */
using System;
using VRoidStudio.Application;
using UnityEngine;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace VRoidStudio.PhotoBooth
{
  /// <summary>
  /// アップロード設定
  /// </summary>
  internal class UploadSettings : BindableBase
  {
    /// <summary>
    /// This is the source for the character name, the model name and the age-limit properties
    /// below.
    /// </summary>
    private MilaBex.Studio.HubUploadScreen.HubUploadType _hubUploadType;
    private Texture2D fullBodyImage;
    private Texture2D portraitImage;
    private bool isEnableFullBodyImageCapturing;
    private bool isEnablePortraitImageCapturing;

    public bool IsInitialized
    {
      get
      {
        return isInitialized;
      }
      set
      {
        isInitialized = value;
        OnPropertyChanged("IsInitialized");
      }
    }

    public MilaBex.Studio.HubUploadScreen.HubUploadType HubUploadType
    {
      get
      {
        return _hubUploadType;
      }
      set
      {
        _hubUploadType = value;
        OnPropertyChanged("HubUploadType");
        // The target and age-limit properties are computed from HubUploadType, so they are
        // re-notified together with it.
        OnPropertyChanged("TargetCharacterName");
        OnPropertyChanged("TargetModelName");
        OnPropertyChanged("HasTargetModelName");
        OnPropertyChanged("BrowsingAgeLimit");
      }
    }

    public bool UploadIsVisible
    {
      // Upload is offered only once both the full-body and portrait images exist.
      get { return FullBodyImage != null && PortraitImage != null; }
    }

    public string TargetCharacterName
    {
      get { return HubUploadType.CharacterName; }
    }

    public string TargetModelName
    {
      get { return HubUploadType.CharacterModelName; }
    }

    public bool HasTargetModelName
    {
      // This is false for both a null and an empty model name.
      get { return !string.IsNullOrEmpty(TargetModelName); }
    }

    public string BrowsingAgeLimit
    {
      // R18 is checked first, so a target with both flags set shows the R18 label. With neither
      // flag set, it shows Normal.
      get { return HubUploadType.AgeLimit.is_r18 ? Messages.Current.VRoidHub.AgeLimit.R18 : (HubUploadType.AgeLimit.is_r15 ? Messages.Current.VRoidHub.AgeLimit.R15 : Messages.Current.VRoidHub.AgeLimit.Normal); }
    }

    /// <summary>
    /// 全身画像
    /// </summary>
    public Texture2D FullBodyImage {
      get { return fullBodyImage; }
      set
      {
        // The setter owns its texture. The previous one is destroyed on every replacement,
        // including when the new value is null.
        if (fullBodyImage != null)
        {
          UnityEngine.Object.Destroy(fullBodyImage);
        }
        fullBodyImage = value;
        OnPropertyChanged("FullBodyImage");
        OnPropertyChanged("UploadIsVisible");
      }
    }
    /// <summary>
    /// バストアップ画像
    /// </summary>
    public Texture2D PortraitImage {
      get { return portraitImage; }
      set
      {
        if (portraitImage != null)
        {
          UnityEngine.Object.Destroy(portraitImage);
        }
        portraitImage = value;
        OnPropertyChanged("PortraitImage");
        OnPropertyChanged("UploadIsVisible");
      }
    }

    public bool IsEnableFullBodyImageCapturing
    {
      get { return isEnableFullBodyImageCapturing; }
      set
      {
        isEnableFullBodyImageCapturing = value;
        OnPropertyChanged("IsEnableFullBodyImageCapturing");
        // The capture flags also decide the message and whether it is visible, so those properties
        // are re-notified too.
        OnPropertyChanged("CapturingMessageIsVisible");
        OnPropertyChanged("CapturingMessage");
      }
    }

    public bool IsEnablePortraitImageCapturing
    {
      get { return isEnablePortraitImageCapturing; }
      set
      {
        isEnablePortraitImageCapturing = value;
        OnPropertyChanged("IsEnablePortraitImageCapturing");
        OnPropertyChanged("CapturingMessageIsVisible");
        OnPropertyChanged("CapturingMessage");
      }
    }

    public bool CapturingMessageIsVisible
    {
      get { return isEnableFullBodyImageCapturing || isEnablePortraitImageCapturing; }
    }

    public string CapturingMessage
    {
      get
      {
        // Full-body is checked first, so the full-body message wins when both modes are on. The
        // WithProgress variant is used while that image is still null.
        if (isEnableFullBodyImageCapturing)
        {
          if (FullBodyImage == null)
          {
            return Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel
              .FullBodyImageCapturingWithProgress;
          }
          else
          {
            return Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel
              .FullBodyImageCapturing;
          }
        }
        else if (isEnablePortraitImageCapturing)
        {
          if (PortraitImage == null)
          {
            return Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel
              .PortraitImageCapturingWithProgress;
          }
          else
          {
            return Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel
              .PortraitImageCapturing;
          }
        }
        // An empty string is returned when neither capture mode is on.
        return "";
      }
    }

    /// <summary>
    /// This starts true, so the screen counts as initialized until it is set otherwise.
    /// </summary>
    private bool isInitialized = true;
  }
}
